/*
 * Test harness that fills the assigned CalibrationData with random points, one per Test Step click
 * or one every Tmr_Test tick while Test Run is checked, and shows the result in an embedded
 * CalibrationControl.
 */
using System;
using System.Windows.Forms;

namespace MiscLib.Calibration
{
    public partial class CalibrationTestControl : UserControl
    {
        private CalibrationData _CalibData;
        private readonly Random Rnd = new Random();
        public CalibrationData Calibration
        {
            get
            {
                return _CalibData;
            }
            set
            {
                _CalibData = value;
                // Handing the same object to the view subscribes it, so the view follows this
                // object's updates.
                CalibrationDataView.Calibration = value;
            }
        }
        private void TestStep()
        {
            // The upper bound of Next is exclusive: AD is 0..999, TrueValue 0.000..0.999,
            // ValueScale -1.00..0.99.
            int AD = Rnd.Next(0, 1000);
            double TrueValue = Rnd.Next(0, 1000) / 1000.0;
            double ValueScale = Rnd.Next(-100, 100) / 100.0;
            Calibration.ItemAdd(AD, TrueValue, ValueScale);
        }

        public CalibrationTestControl()
        {
            InitializeComponent();
        }

        private void Tmr_Test_Tick(object sender, EventArgs e)
        {
            TestStep();
        }

        private void Tsb_TestClear_Click(object sender, EventArgs e)
        {
            Calibration.Clear();
        }

        private void Tsb_TestRun_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already toggled Checked before Click runs, so the timer follows the
            // button state.
            Tmr_Test.Enabled = Tsb_TestRun.Checked;
        }

        private void Tsb_TestStep_Click(object sender, EventArgs e)
        {
            TestStep();
        }
    }
}
