/*
 * Pairs a display string with an IntervalSelect_Type value; ToString returns only the text, so
 * anything that formats the item as a string shows the text.
 */
namespace MiscLib.IntervalSelect
{
    public class IntervalSelect_Type_Item
    {
        public string Text
        {
            get;
            set;
        }

        public IntervalSelect_Type Value
        {
            get;
            set;
        }

        public IntervalSelect_Type_Item(string TT, IntervalSelect_Type IT)
        {
            Text = TT;
            Value = IT;
        }

        public override string ToString()
        {
            return Text;
        }
    }
    

}
