using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MiscLib.Components.StatusStripItems
{
    /// <summary>
    /// Separator for a StatusStrip: a vertical line between the labels beside it, at the width the
    /// designer gives it.
    /// </summary>
    public class StatusStripSeparator : ToolStripStatusLabel
    {
        public StatusStripSeparator()
        {
            AutoSize = false;
        }

        public StatusStripSeparator(IContainer container) : this()
        {
            container.Add(this);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int x = Width / 2;
            e.Graphics.DrawLine(SystemPens.ControlDark, x, 3, x, Height - 4);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, x + 1, 3, x + 1, Height - 4);
        }
    }
}
