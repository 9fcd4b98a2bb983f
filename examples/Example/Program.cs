using System;
using System.Windows.Forms;
using MiscLib.Calibration;

namespace Example
{
    /// <summary>
    /// A calibration test panel: Test Step adds a random point, Test Run adds one every four
    /// seconds, Test Clear starts again; the grid, chart and status line follow the fit.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            var form = new Form { Text = "MiscLib calibration", Width = 640, Height = 480 };
            form.Controls.Add(new CalibrationTestControl { Dock = DockStyle.Fill, Calibration = new CalibrationData() });
            Application.Run(form);
        }
    }
}
