/*
 * Draws a horizontal bar split into named segments whose widths are proportional to each value's
 * share of the running total. Add inserts or replaces a value by name and keeps the total in step.
 * Clear empties both the list and the total. OnPaint lays the segments out left to right inside
 * the border and padding, and hands each one to ValueDraw to fill and label. Changing Palette
 * repaints, but Add and Clear do not, so a redraw has to be requested after changing the data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace MiscLib.DataChart
{
    public class DataLinearPieControl : System.Windows.Forms.Control
    {
        private int _BorderWidth = 1;
        private Color _BorderColor = Color.Black;
        private ChartColorPalette _Palette = ChartColorPalette.BrightPastel;
        /// <summary>
        /// Created on the first call to Add or Clear; while it is null, OnPaint draws only the
        /// border.
        /// </summary>
        private List<DataLinearPieControlPair> _ListValue = null;
        /// <summary>
        /// Running total of every Value in _ListValue. Add adjusts it on each insert or replace,
        /// and OnPaint divides by it.
        /// </summary>
        private double _ValueSum = 0;
        private IContainer components = null;

        [DefaultValue(ChartColorPalette.BrightPastel)]
        [Editor("System.Windows.Forms.Design.DataVisualization.Charting.ColorPaletteEditor, System." +
           "Windows.Forms.DataVisualization.Design, Version=4.0.0.0, Culture=neutral, PublicKe" +
           "yToken=31bf3856ad364e35", "System.Drawing.Design.UITypeEditor, System.Drawing, Vers" +
               "ion=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public ChartColorPalette Palette {
            get {
                return _Palette;
            }
            set {
                _Palette = value;
                Invalidate();
            }
        }

        public DataLinearPieControl()
        {
            InitializeComponent();
        }

        public void Clear()
        {
            if (_ListValue == null) this._ListValue = new List<DataLinearPieControlPair>();
            this._ListValue.Clear();
            this._ValueSum = 0;
        }

        public void Add(String NN, Double VV)
        {
            if (_ListValue == null) this._ListValue = new List<DataLinearPieControlPair>();
            // Names act as keys. Add("a", 2) followed by Add("a", 5) leaves one entry of 5, and
            // the sum moves from 2 to 5.
            DataLinearPieControlPair _Element = this._ListValue.Find(x => x.Name == NN);
            if (_Element == null)
            {
                _Element = new DataLinearPieControlPair() { Name = NN, Value = VV };
                this._ListValue.Add(_Element);
            }
            else
            {
                // Takes the old value out of the total before the new one is added below, so a
                // replaced entry is counted once.
                this._ValueSum -= _Element.Value;
            }

            _Element.Value = VV;
            this._ValueSum += VV;
        }

        private void ValueDraw(System.Drawing.Graphics G, RectangleF RectF, int ID, String TT)
        {
            // Colours are taken by list index, so the order of insertion decides each segment's
            // colour; past the palette's end they start over.
            Color[] _Colors = Colors.GetColorsFromPalette(_Palette);

            using var _Brush = new System.Drawing.SolidBrush(_Colors[ID % _Colors.Length]);
            using var _Format = new StringFormat(StringFormat.GenericDefault) { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            G.FillRectangle(_Brush, RectF);
            G.DrawString(TT, this.Font, Brushes.Black, RectF, _Format);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            System.Drawing.Graphics _G = e.Graphics;

            /* Draw the border */
            using (var _Pen = new System.Drawing.Pen(this._BorderColor, this._BorderWidth))
                _G.DrawRectangle(_Pen, 0, 0, Width - 1, Height - 1);

            // Inner area inside padding and both border edges. With Width 100, no padding and a
            // border of 1, the width is 98.
            RectangleF _RectF = new RectangleF(Padding.Left + _BorderWidth, Padding.Top + _BorderWidth, Width - Padding.Left - Padding.Right - 2 * _BorderWidth, Height - Padding.Top - Padding.Bottom - 2 * _BorderWidth);

            if (this._ListValue != null)
            {
                float _X = Padding.Left + _BorderWidth;
                int ID = 0;
                foreach(DataLinearPieControlPair _Element in this._ListValue)
                {
                    // Each width is proportional to the value's share of the sum. Values 1 and 3
                    // in a width of 200 give 50 and 150. A zero sum gives zero widths.
                    float _W = _ValueSum == 0 ? 0 : (float)((_Element.Value / _ValueSum) * _RectF.Width);
                    // Each segment starts where the previous one ended, because _X is advanced by
                    // its width below.
                    RectangleF _RR = new RectangleF(_X, Padding.Top + _BorderWidth, _W, _RectF.Height);
                    ValueDraw(_G, _RR, ID, _Element.Name);
                    _X += _RR.Width;
                    ID++;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }

    /// <summary>
    /// One named entry of the bar. Name is the lookup key in Add and the text drawn in the segment.
    /// </summary>
    public class DataLinearPieControlPair
    {
        public String Name { get; set; }
        public Double Value { get; set; }
    }
}
