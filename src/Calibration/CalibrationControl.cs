/*
 * Displays a CalibrationData object as a grid, a multi-series line chart and a row of status
 * labels, and refreshes all three whenever that object raises Event_DataUpdate. The Calibration
 * setter moves the subscription from the previous object to the new one, so only the assigned
 * object drives the view. The handler may arrive on a worker thread and redirects itself to the UI
 * thread before touching controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace MiscLib.Calibration
{
    public partial class CalibrationControl : UserControl
    {
        #region "Private Fields"
        private int _Channel = 0;
        private CalibrationData _Calibration;
        #endregion

        #region "Public Properties"
        public int Channel
        {
            get
            {
                return _Channel;
            }
            set
            {
                _Channel = value;
                // The caption shows the channel number, e.g. 3 gives "Calib Data #3".
                Grb_CalibTable.Text = String.Format("Calib Data #{0}", value);
            }
        }

        public CalibrationData Calibration
        {
            get
            {
                return _Calibration;
            }
            set
            {
                // Unsubscribing first stops a replaced object from still refreshing this control;
                // assigning null just detaches.
                if (_Calibration != null)
                {
                    _Calibration.Event_DataUpdate -= Handler_DataUpdate;
                }
                _Calibration = value;
                if (value != null)
                {
                    value.Event_DataUpdate += Handler_DataUpdate;
                }
            }
        }

        #endregion

        #region "Event Handlers"
        public void Handler_DataUpdate()
        {
            // Events raised off the UI thread are re-posted with BeginInvoke, which returns
            // without waiting; the repeated call runs on the UI thread, where InvokeRequired is
            // false.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Delegate_Calibration_DataUpdate(Handler_DataUpdate));
                return;
            }

            // Данные
            Dgv_CalibData.DataSource = null;
            // Clearing the source just above drops the current binding. Without it, assigning the
            // same list instance again would leave the grid showing stale rows.
            Dgv_CalibData.DataSource = Calibration.ListCalItem;
            // Update repaints the areas already invalidated right away rather than on the next
            // paint message.
            Dgv_CalibData.Update();
            Crt_CalibData.DataSource = Calibration.ListCalItem;
            Crt_CalibData.Update();

            // Параметры калибровки
            Tssl_CalibSetupK.Text = String.Format("K={0:E3}", Calibration.CalibK);
            // Like K above, E3 writes three decimals in scientific notation: 0.00123 shows as
            // Q=1.230E-003.
            Tssl_CalibSetupQ.Text = String.Format("Q={0:E3}", Calibration.CalibQ);
            Tssl_ErrorCalibMax.Text = String.Format("ErrorCalibMax={0:0.00}%", Calibration.ErrorCalibMax);
            // OrangeRed while ErrorCalibOverMax is set, otherwise back to the default control
            // colour; an error of 1.5 shows as 1.50%.
            Tssl_ErrorCalibMax.BackColor= Calibration.ErrorCalibOverMax ? Color.OrangeRed : SystemColors.Control;
            Tssl_ErrorCompMax.Text = String.Format("ErrorCompMax={0:0.00}%", Calibration.ErrorCompMax);
            Tssl_ErrorCompMax.BackColor = Calibration.ErrorCompOverMax ? Color.OrangeRed : SystemColors.Control;
            Tssl_Range.Text = String.Format("Range={0} ({1}..{2})", Calibration.Range, Calibration.RangeMin, Calibration.RangeMax);
            Tssl_ErrorMax.Text = String.Format("ErrorMax={0}", Calibration.ErrorMax);
        }
        #endregion


        public CalibrationControl()
        {
            InitializeComponent();

            // Drops the designer's single series so the five below are the only ones; each takes
            // AD as X and the item property of the same name as Y.
            Crt_CalibData.Series.Clear();

            Series SeriesValueCalib = new Series
            {
                Name = "ValueCalib",
                ChartType = SeriesChartType.Line,
                XValueMember = "AD",
                YValueMembers = "ValueCalib",
            };
            Crt_CalibData.Series.Add(SeriesValueCalib);

            Series SeriesValueComp = new Series
            {
                Name = "ValueComp",
                ChartType = SeriesChartType.Line,
                XValueMember = "AD",
                YValueMembers = "ValueComp",
            };
            Crt_CalibData.Series.Add(SeriesValueComp);

            Series SeriesValueTrue = new Series
            {
                Name = "ValueTrue",
                ChartType = SeriesChartType.Line,
                XValueMember = "AD",
                YValueMembers = "ValueTrue",
            };
            Crt_CalibData.Series.Add(SeriesValueTrue);

            // Error series use the secondary Y axis, giving them a scale separate from the three
            // value series.
            Series SeriesErrorCalib = new Series
            {
                Name = "ErrorCalib",
                YAxisType = AxisType.Secondary,
                ChartType = SeriesChartType.Line,
                XValueMember = "AD",
                YValueMembers = "ErrorCalib",
            };
            Crt_CalibData.Series.Add(SeriesErrorCalib);

            Series SeriesErrorComp = new Series
            {
                Name = "ErrorComp",                
                YAxisType = AxisType.Secondary,
                ChartType = SeriesChartType.Line,
                XValueMember = "AD",
                YValueMembers = "ErrorComp",
            };
            Crt_CalibData.Series.Add(SeriesErrorComp);
        }
    }
}
