/*
 * Shows a non-negative number as a row of picture boxes, one per digit, with black digit images
 * for the integer part and red ones for the decimal part. Setting IntegerDigit or DecimalDigit
 * rebuilds that part's boxes and lays out both parts again from left to right. Setting Value
 * formats the number to a fixed width and picks each box's image by prefix plus character, while
 * NaN puts every box back on its space-keyed image. Set the digit counts before Value, because new
 * boxes start on the space-keyed image and the count setters do not redraw the last value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace MiscLib.DataValue
{
    public class DataValueCounterControl : UserControl
    {
        /// <summary>
        /// Stored even when DigitUpdate declines to draw it because it is out of range.
        /// </summary>
        double MyValue = 0;
        int MyIntegerDigit;
        int MyDecimalDigit;

        /// <summary>
        /// Kept in left-to-right order, so index 0 is the most significant integer digit, and in
        /// the decimal array index 0 is the first digit after the point.
        /// </summary>
        PictureBox[] PicIntegerDigit;
        PictureBox[] PicDecimalDigit;

        private IContainer components;
        private ImageList Iml_DigitBlack;
        private ImageList Iml_DigitRed;

        //PictureBox個数の生成（整数部）
        void PicIntegerCreate(int Value)
        {
            // Old boxes are disposed before the array is replaced; each new box is 18 by 21 pixels
            // and keeps the space-keyed image until DigitUpdate runs.
            if (PicIntegerDigit != null) foreach (PictureBox pic in PicIntegerDigit) pic.Dispose();
            PicIntegerDigit = new PictureBox[Value];
            for (int inc = 0; inc < Value; inc++)
            {
                PicIntegerDigit[inc] = new PictureBox()
                {
                    Name = string.Format("Pic_Integer{0}", inc),
                    Size = new Size(18, 21),
                    Margin = new Padding(0),
                    Image = Iml_DigitBlack.Images["DigitBlack "]
                };
                Controls.Add(PicIntegerDigit[inc]);
            }
        }

        //PictureBox個数の生成（小数部）
        void PicDecimalCreate(int Value)
        {
            if (PicDecimalDigit != null) foreach (PictureBox pic in PicDecimalDigit) pic.Dispose();
            PicDecimalDigit = new PictureBox[Value];
            for (int inc = 0; inc < Value; inc++)
            {
                PicDecimalDigit[inc] = new PictureBox()
                {
                    Name = string.Format("Pic_Decimal{0}", inc),
                    Size = new Size(18, 21),
                    Margin = new Padding(0),
                    Image = Iml_DigitRed.Images["DigitRed "]
                };
                Controls.Add(PicDecimalDigit[inc]);
            }
        }

        void PicPlaceComp()
        {
            // Boxes sit edge to edge from x = 2, integer part first; with three integer boxes of
            // width 18 they land at x 2, 20 and 38, and the first decimal box at 56.
            int InitialXPoint = 2;

            if (PicIntegerDigit != null)
            {
                foreach (PictureBox pic in PicIntegerDigit)
                {
                    pic.Location = new Point(InitialXPoint, 2);
                    InitialXPoint += pic.Width;
                }
            }

            if (PicDecimalDigit != null)
            {
                foreach (PictureBox pic in PicDecimalDigit)
                {
                    pic.Location = new Point(InitialXPoint, 2);
                    InitialXPoint += pic.Width;
                }
            }
        }

        void PicturesCountUpdate()
        {
            int Cnt = 0;
            foreach (Control control in this.Controls)
            {
                if (control is PictureBox)
                {
                    Cnt++;
                }
            }
        }
        //取得・設定したい値の整数部の桁数
        public int IntegerDigit
        {
            get
            {
                return MyIntegerDigit;
            }

            set
            {
                MyIntegerDigit = value;
                // Re-placing after the rebuild matters because the decimal boxes shift whenever
                // the integer part changes width.
                PicIntegerCreate(value);
                PicPlaceComp();
            }
        }

        //取得・設定したい値の小数部の桁数
        public int DecimalDigit
        {
            get
            {
                return MyDecimalDigit;
            }

            set
            {
                MyDecimalDigit = value;
                // The decimal count also sets the rounding precision that DigitUpdate uses for its
                // range check.
                PicDecimalCreate(value);
                PicPlaceComp();
            }
        }

        //取得・設定したい値
        public double Value
        {
            set
            {
                MyValue = value;
                DigitUpdate();
                PicturesCountUpdate();
            }
        }


        public DataValueCounterControl()
        {
            InitializeComponent();
        }

        //数値反映
        void DigitUpdate()
        {
            // NaN is drawn as all space-keyed images rather than digits, black for integer boxes
            // and red for decimal ones.
            if (double.IsNaN(MyValue))
            {
                if (PicIntegerDigit != null)
                {
                    foreach (PictureBox pic in PicIntegerDigit)
                    {
                        pic.Image = Iml_DigitBlack.Images["DigitBlack "];
                    }
                }

                if (PicDecimalDigit != null)
                {
                    foreach (PictureBox pic in PicDecimalDigit)
                    {
                        pic.Image = Iml_DigitRed.Images["DigitRed "];
                    }
                }
            }
            else
            {
                double limit = Math.Pow(10, MyIntegerDigit);

                // Only values from 0 to below 10^IntegerDigit, once rounded to the decimal digits,
                // are drawn. For example, with 3 integer and 2 decimal digits the limit is 1000,
                // so 999.5 is shown while 999.999, 1000 and negative values leave the previous
                // images in place.
                if (MyValue >= 0 && Math.Round(MyValue, MyDecimalDigit, MidpointRounding.AwayFromZero) < limit)
                {
                    // Builds one zero per digit around a point, so 3 integer and 2 decimal digits
                    // give "000.00" and 7.5 becomes "007.50"; the leading zeros give every integer
                    // box its own character.
                    string format = "";
                    int inc = MyIntegerDigit;
                    while (inc-- > 0)
                    {
                        format += "0";
                    }

                    format += ".";

                    inc = MyDecimalDigit;
                    while (inc-- > 0)
                    {
                        format += "0";
                    }

                    // Invariant culture makes the separator a period, which the loop below relies
                    // on to find the decimal part.
                    string valueText = MyValue.ToString(format, CultureInfo.InvariantCulture);
                    int charIndex = 0;
                    int pictureIndex = 0;
                    bool isInteger = true;

                    // Characters fill integer boxes until a period follows, then the period is
                    // skipped and the index restarts at 0 for the decimal boxes; "007.50" yields
                    // black 0, 0, 7 and red 5, 0.
                    while (charIndex < valueText.Length)
                    {
                        if (isInteger)
                        {
                            PicIntegerDigit[pictureIndex].Image = Iml_DigitBlack.Images[string.Format("DigitBlack{0}", valueText[charIndex])];
                        }
                        else
                        {
                            PicDecimalDigit[pictureIndex].Image = Iml_DigitRed.Images[string.Format("DigitRed{0}", valueText[charIndex])];
                        }
                        charIndex++;
                        pictureIndex++;

                        if (isInteger && (charIndex < valueText.Length) && (valueText[charIndex] == '.'))
                        {
                            charIndex++;
                            pictureIndex = 0;
                            isInteger = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The designer's component container is disposed only on an explicit Dispose, after which
        /// the base class frees the control and its child boxes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Loads both image lists from resources and names their eleven images: a space key at
        /// index 0, then one key per digit 0 to 9, matching the prefix-plus-character keys
        /// DigitUpdate builds.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DataValueCounterControl));
            this.Iml_DigitBlack = new ImageList();
            this.Iml_DigitRed = new ImageList();
            this.SuspendLayout();
            // 
            // Iml_DigitBlack
            // 
            this.Iml_DigitBlack.ImageStream = (ImageListStreamer)resources.GetObject("Iml_DigitBlack.ImageStream");
            this.Iml_DigitBlack.TransparentColor = Color.Transparent;
            this.Iml_DigitBlack.Images.SetKeyName(0, "DigitBlack ");
            this.Iml_DigitBlack.Images.SetKeyName(1, "DigitBlack0");
            this.Iml_DigitBlack.Images.SetKeyName(2, "DigitBlack1");
            this.Iml_DigitBlack.Images.SetKeyName(3, "DigitBlack2");
            this.Iml_DigitBlack.Images.SetKeyName(4, "DigitBlack3");
            this.Iml_DigitBlack.Images.SetKeyName(5, "DigitBlack4");
            this.Iml_DigitBlack.Images.SetKeyName(6, "DigitBlack5");
            this.Iml_DigitBlack.Images.SetKeyName(7, "DigitBlack6");
            this.Iml_DigitBlack.Images.SetKeyName(8, "DigitBlack7");
            this.Iml_DigitBlack.Images.SetKeyName(9, "DigitBlack8");
            this.Iml_DigitBlack.Images.SetKeyName(10, "DigitBlack9");
            // 
            // Iml_DigitRed
            // 
            this.Iml_DigitRed.ImageStream = (ImageListStreamer)resources.GetObject("Iml_DigitRed.ImageStream");
            this.Iml_DigitRed.TransparentColor = Color.Transparent;
            this.Iml_DigitRed.Images.SetKeyName(0, "DigitRed ");
            this.Iml_DigitRed.Images.SetKeyName(1, "DigitRed0");
            this.Iml_DigitRed.Images.SetKeyName(2, "DigitRed1");
            this.Iml_DigitRed.Images.SetKeyName(3, "DigitRed2");
            this.Iml_DigitRed.Images.SetKeyName(4, "DigitRed3");
            this.Iml_DigitRed.Images.SetKeyName(5, "DigitRed4");
            this.Iml_DigitRed.Images.SetKeyName(6, "DigitRed5");
            this.Iml_DigitRed.Images.SetKeyName(7, "DigitRed6");
            this.Iml_DigitRed.Images.SetKeyName(8, "DigitRed7");
            this.Iml_DigitRed.Images.SetKeyName(9, "DigitRed8");
            this.Iml_DigitRed.Images.SetKeyName(10, "DigitRed9");
            // 
            // DataValueCounterControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.MinimumSize = new Size(0, 24);
            this.Name = "DataValueCounterControl";
            this.Size = new Size(404, 66);
            this.ResumeLayout(false);
        }
    }
}
