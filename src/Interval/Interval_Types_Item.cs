/*
 * Pairs a display text with an interval type for combo box items; ToString returns the text, so
 * the list shows it and Text lookups match it.
 */
namespace MiscLib.Interval
{
    public class Interval_Types_Item
    {
        #region Properties
        public string Text { get; set; }
        public Interval_Types Value { get; set; }
        #endregion

        #region Constructors
        public Interval_Types_Item(string TT, Interval_Types IT)
        {
            Text = TT;
            Value = IT;
        }
        #endregion

        #region Other
        public override string ToString()
        {
            return Text;
        }
        #endregion
    }
}
