/*
 * Drives three custom DataGridView column types on a form that is really shown: a checkbox column
 * whose cells can be disabled, a progress bar column and a password column. Show builds the form
 * and binds two jobs. The tests then simulate clicks or render the grid to a bitmap and count
 * pixels.
 */
using System.Drawing;
using System.Windows.Forms;
using MiscLib.DataGridView;
using Xunit;

namespace MiscLib.Tests
{
    public class GridColumnTests
    {
        public class Job
        {
            public bool Done { get; set; }
            public int Progress { get; set; }
            public string Secret { get; set; }
        }

        /// <summary>
        /// Simulates a click at a cell's centre by calling the protected mouse and click handlers
        /// in the order a real left click raises them.
        /// </summary>
        private class ClickGrid : System.Windows.Forms.DataGridView
        {
            public void ClickCell(int column, int row)
            {
                Rectangle cell = GetCellDisplayRectangle(column, row, false);
                var args = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
                OnMouseDown(args);
                OnMouseUp(args);
                OnMouseClick(args);
                OnClick(args);
            }
        }

        private static (Form form, ClickGrid grid, SortableBindingList<Job> jobs) Show()
        {
            var jobs = new SortableBindingList<Job>
            {
                new Job { Done = false, Progress = 25, Secret = "abc" },
                new Job { Done = false, Progress = 75, Secret = "de" },
            };
            // AutoGenerateColumns is off, so only the three custom columns exist, bound by
            // DataPropertyName. The new-row line is off, so row indexes match list indexes.
            var grid = new ClickGrid { Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false };
            grid.Columns.Add(new DataGridViewDisableCheckBoxColumn { DataPropertyName = "Done", Name = "Done" });
            grid.Columns.Add(new DataGridViewProgressBarColumn { DataPropertyName = "Progress", Name = "Progress", Width = 200 });
            grid.Columns.Add(new DataGridViewPasswordColumn { DataPropertyName = "Secret", Name = "Secret" });
            var form = new Form { ClientSize = new Size(500, 200) };
            form.Controls.Add(grid);
            grid.DataSource = jobs;
            form.Show();
            // Processing pending messages lets layout finish, so cell display rectangles are valid
            // before clicking or drawing.
            Application.DoEvents();
            return (form, grid, jobs);
        }

        [Fact]
        public void DisabledCheckBoxCellIgnoresAClick()
        {
            var (form, grid, jobs) = Show();
            using (form)
            {
                Assert.IsType<DataGridViewDisableCheckBoxCell>(grid[0, 0]);
                ((DataGridViewDisableCheckBoxCell)grid[0, 1]).Enabled = false;

                // The click toggles the enabled cell in row 0, and EndEdit commits the new value
                // to the bound Job.
                grid.ClickCell(0, 0);
                grid.EndEdit();
                Assert.True(jobs[0].Done);

                // The same click on the disabled cell in row 1 leaves its value false.
                grid.ClickCell(0, 1);
                grid.EndEdit();
                Assert.False(jobs[1].Done);
                // Clone copies the Enabled flag.
                Assert.False(((DataGridViewDisableCheckBoxCell)((DataGridViewDisableCheckBoxCell)grid[0, 1]).Clone()).Enabled);
                // The password column masks the value: abc is displayed as ***.
                Assert.Equal("***", grid[2, 0].FormattedValue);
            }
        }

        [Fact]
        public void ProgressCellPaintsABarProportionalToItsValue()
        {
            var (form, grid, jobs) = Show();
            using (form)
            using (var bitmap = new Bitmap(grid.Width, grid.Height))
            {
                grid.DrawToBitmap(bitmap, new Rectangle(Point.Empty, grid.Size));
                // Counts LightSkyBlue pixels along a row 4 pixels above the bottom of the progress
                // cell, which gives the drawn width of the bar.
                int Bar(int row)
                {
                    Rectangle cell = grid.GetCellDisplayRectangle(1, row, false);
                    int count = 0;
                    for (int x = cell.Left; x < cell.Right; x++)
                        if (bitmap.GetPixel(x, cell.Bottom - 4).ToArgb() == Color.LightSkyBlue.ToArgb()) count++;
                    return count;
                }
                int quarter = Bar(0), threeQuarters = Bar(1);
                // With a column width of 200, a value of 25 gives a bar of about 50 pixels; the
                // range leaves room for borders and padding.
                Assert.InRange(quarter, 45, 52);
                // A value of 75 must give about three times the width of 25, within 3 pixels, so
                // the bar scales linearly.
                Assert.InRange(threeQuarters, 3 * quarter - 3, 3 * quarter + 3);
                bitmap.Save("/tmp/grid.png");
            }
        }
    }
}
