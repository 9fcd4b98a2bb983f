/*
 * A timer adds a random step to a running total on each tick while the checked Run button is on,
 * and ValueUpdate shows it on two counters, the gauge and one text control.
 */
using System;
using System.Windows.Forms;

using MiscLib.DataValueGauge.Controls;


namespace MiscLib.DataValue.Controls
{
    public partial class DataValue_TestControl : UserControl
    {
        private readonly Random Rnd = new Random();
        private double TestValue;

        public DataValue_TestControl()
        {
            InitializeComponent();
            TestValue = 0;
        }

        private void Tmr_Test_Tick(object sender, EventArgs e)
        {
            // Rnd.Next(0, 1000) returns 0 to 999, so each step is 0.000 to 0.999.
            TestValue += (double)Rnd.Next(0, 1000) / 1000;
            ValueUpdate(TestValue);
        }

        private void Tsb_TestClear_Click(object sender, EventArgs e)
        {
            TestValue = 0.0;
            ValueUpdate(TestValue);
        }

        private void Tsb_TestRun_Click(object sender, EventArgs e)
        {
            // The timer follows the button's checked state, which CheckOnClick toggles on each
            // click.
            Tmr_Test.Enabled = Tsb_TestRun.Checked;
        }

        private void ValueUpdate(double NewValue)
        {
            Dvc_Test1.Value = NewValue;
            Dvc_Test3.Value = NewValue;
            // The gauge takes a float, so the total is narrowed here.
            Dvg_Test.Value = (float)NewValue;
            Dvt_Test1.Value = NewValue;
        }
    }
}
