/*
 * Implements a date-range control in which a one-second timer keeps the start and stop pickers in
 * step with the chosen interval type: a rolling window ending now for Latest, or the current hour,
 * day, month or year. The pickers and the two combo boxes are the shared state; the tick handler
 * reads the combos and writes the pickers. Prev and Next switch to the user-defined type, which
 * the tick leaves alone, then shift the range by its own length. Changing the interval combo and
 * clicking either button raise Event_ManualChange; timer updates do not.
 */
using System;
using System.Windows.Forms;

namespace MiscLib.IntervalSelect
{
    public partial class IntervalSelect : UserControl
    {
        #region Public Properties
        public DateTime IntervalStart
        {
            get { return Dtp_Start.Value; }
            // A value set here is kept only while the type is UserDefined; every other type
            // recomputes the range on the next tick.
            set { Dtp_Start.Value = value; }
        }

        public DateTime IntervalStop
        {
            get { return Dtp_Stop.Value; }
            set { Dtp_Stop.Value = value; }
        }

        /// <summary>
        /// The getter assumes an item is selected. The setter selects the type's item; the range
        /// follows on the next tick, as when the user picks it.
        /// </summary>
        public Interval.Interval_Types IntervalType
        {
            get { return ((Interval.Interval_Types_Item)Cmb_Type.SelectedItem).Value; }
            set
            {
                switch (value)
                {
                    // Latest is chosen by text: the combo matches "Latest" against each item's
                    // ToString, and "Latest day" resets the span even if another span was chosen
                    // before.
                    case (Interval.Interval_Types.Latest):
                        Cmb_Type.Text = "Latest";
                        Cmb_Interval.Text = "Latest day";
                        // Stop moves to now at once; start is filled in by the interval combo's
                        // handler when its selection changes, or by the next tick.
                        Dtp_Stop.Value = DateTime.Now;
                        break;
                    case Interval.Interval_Types.UserDefined:
                    case Interval.Interval_Types.Hour:
                    case Interval.Interval_Types.Day:
                    case Interval.Interval_Types.Month:
                    case Interval.Interval_Types.Year:
                        // The other types are found by value; the inner break leaves only the
                        // foreach, and a value with no item selects nothing.
                        foreach (Interval.Interval_Types_Item item in Cmb_Type.Items)
                            if (item.Value == value)
                            {
                                Cmb_Type.SelectedItem = item;
                                break;
                            }
                        break;
                }
            }
        }
        #endregion

        #region Public Events
        /// <summary>
        /// Raised without arguments; the new range is read through IntervalStart and IntervalStop.
        /// </summary>
        public event Delegate_IntervalSelect_ManualChange Event_ManualChange;
        #endregion

        #region Event_ManualChange Caller
        private void OnManualChange()
        {
            // With no subscribers, as during construction, raising is skipped.
            if (Event_ManualChange != null)
                Event_ManualChange();
        }
        #endregion

        #region Constructor
        public IntervalSelect()
        {
            InitializeComponent();
            #region Cmb_Type combobox initialization
            Cmb_Type.Items.Add(new Interval.Interval_Types_Item("User Defined",Interval.Interval_Types.UserDefined));
            Cmb_Type.Items.Add(new Interval.Interval_Types_Item("Latest", Interval.Interval_Types.Latest));
            Cmb_Type.Items.Add(new Interval.Interval_Types_Item("Hour", Interval.Interval_Types.Hour));
            Cmb_Type.Items.Add(new Interval.Interval_Types_Item("Day", Interval.Interval_Types.Day));
            Cmb_Type.Items.Add(new Interval.Interval_Types_Item("Month", Interval.Interval_Types.Month));
            Cmb_Type.Items.Add(new Interval.Interval_Types_Item("Year", Interval.Interval_Types.Year));
            #endregion

            #region Cmb_Interval combobox initialization
            Cmb_Interval.Items.Clear();
            Cmb_Interval.Items.Add("Latest 1h");
            Cmb_Interval.Items.Add("Latest 2h");
            Cmb_Interval.Items.Add("Latest 4h");
            Cmb_Interval.Items.Add("Latest 6h");
            Cmb_Interval.Items.Add("Latest 12h");
            Cmb_Interval.Items.Add("Latest day");
            Cmb_Interval.Items.Add("Latest 2 days");
            Cmb_Interval.Items.Add("Latest 4 days");
            Cmb_Interval.Items.Add("Latest 7 days");
            Cmb_Interval.Items.Add("Latest 2 weeks");
            Cmb_Interval.Items.Add("Latest 4 weeks");
            Cmb_Interval.Items.Add("Latest month");
            Cmb_Interval.Items.Add("Latest 2 month");
            #endregion

            // Must follow both combo boxes' Items.Add calls because the setter selects among
            // existing items.
            IntervalType = Interval.Interval_Types.Latest;

            #region Default timer initialization
            // Ticks every 1000 ms, so a Latest window slides forward once a second.
            Tmr_Main.Interval = 1000;
            Tmr_Main.Enabled = true;
            // Called directly so the pickers hold a computed range at once rather than after the
            // first second.
            Tmr_Last_Tick(this, null);
            #endregion
        }

        #endregion

        #region Main
        private void Tmr_Last_Tick(object sender, EventArgs e)
        {
            DateTime Now = DateTime.Now;
            int Month;
            int Year;
            // Assumes Cmb_Type has a selection, which the IntervalType call in the constructor
            // provides before the first tick.
            switch (((Interval.Interval_Types_Item)Cmb_Type.SelectedItem).Value)
            {
                case Interval.Interval_Types.Latest:
                    // Spans are matched by the combo's text; any text not listed, including an
                    // empty one, falls to the default of 7 days.
                    switch (Cmb_Interval.Text)
                    {
                        case "User defined":
                            break;
                        case "Latest 1h":
                            // Stop is set first because start is computed from the picker's new
                            // stop value; at 14:30, "Latest 2h" gives 12:30 to 14:30.
                            Dtp_Stop.Value = DateTime.Now;
                            Dtp_Start.Value = Dtp_Stop.Value.Subtract(new TimeSpan(0, 1, 0, 0));
                            break;
                        case "Latest 2h":
                            Dtp_Stop.Value = DateTime.Now;
                            Dtp_Start.Value = Dtp_Stop.Value.Subtract(new TimeSpan(0, 2, 0, 0));
                            break;
                        case "Latest 4h":
                            Dtp_Stop.Value = DateTime.Now;
                            Dtp_Start.Value = Dtp_Stop.Value.Subtract(new TimeSpan(0, 4, 0, 0));
                            break;
                        case "Latest 6h":
                            Dtp_Stop.Value = DateTime.Now;
                            Dtp_Start.Value = Dtp_Stop.Value.Subtract(new TimeSpan(0, 6, 0, 0));
                            break;
                        case "Latest 12h":
                            Dtp_Stop.Value = DateTime.Now;
                            Dtp_Start.Value = Dtp_Stop.Value.Subtract(new TimeSpan(0, 12, 0, 0));
                            break;
                        case "Latest day":
                            Dtp_Stop.Value = DateTime.Now;
                            Dtp_Start.Value = Dtp_Stop.Value.Subtract(new TimeSpan(1, 0, 0, 0));
                            break;
                        case "Latest 2 days":
                            Dtp_Stop.Value = DateTime.Now;
                            Dtp_Start.Value = Dtp_Stop.Value.Subtract(new TimeSpan(2, 0, 0, 0));
                            break;
                        case "Latest 4 days":
                            Dtp_Stop.Value = DateTime.Now;
                            Dtp_Start.Value = Dtp_Stop.Value.Subtract(new TimeSpan(4, 0, 0, 0));
                            break;
                        case "Latest 7 days":
                            Dtp_Stop.Value = DateTime.Now;
                            Dtp_Start.Value = Dtp_Stop.Value.Subtract(new TimeSpan(7, 0, 0, 0));
                            break;
                        case "Latest 2 weeks":
                            Dtp_Stop.Value = DateTime.Now;
                            Dtp_Start.Value = Dtp_Stop.Value.Subtract(new TimeSpan(14, 0, 0, 0));
                            break;
                        case "Latest 4 weeks":
                            Dtp_Stop.Value = DateTime.Now;
                            Dtp_Start.Value = Dtp_Stop.Value.Subtract(new TimeSpan(28, 0, 0, 0));
                            break;
                        case "Latest month":
                            Dtp_Stop.Value = DateTime.Now;
                            // A month here is a fixed 30 days, and "Latest 2 month" is 60 days,
                            // not calendar months.
                            Dtp_Start.Value = Dtp_Stop.Value.Subtract(new TimeSpan(30, 0, 0, 0));
                            break;
                        case "Latest 2 month":
                            Dtp_Stop.Value = DateTime.Now;
                            Dtp_Start.Value = Dtp_Stop.Value.Subtract(new TimeSpan(60, 0, 0, 0));
                            break;
                        default:
                            Dtp_Stop.Value = DateTime.Now;
                            Dtp_Start.Value = Dtp_Stop.Value.Subtract(new TimeSpan(7, 0, 0, 0));
                            break;
                    }
                    break;
                case Interval.Interval_Types.Hour:
                    // Start is now truncated to the hour and stop is one hour later: 14:37:05
                    // gives 14:00:00 to 15:00:00.
                    Dtp_Start.Value = new DateTime(Now.Year, Now.Month, Now.Day, Now.Hour, 0, 0);
                    Dtp_Stop.Value = Dtp_Start.Value.Add(new TimeSpan(0, 1, 0, 0));
                    break;
                case Interval.Interval_Types.Day:
                    Dtp_Start.Value = new DateTime(Now.Year, Now.Month, Now.Day, 0, 0, 0);
                    // Day ranges run from midnight to the next midnight.
                    Dtp_Stop.Value = Dtp_Start.Value.Add(new TimeSpan(1, 0, 0, 0));
                    break;
                case Interval.Interval_Types.Month:
                    Dtp_Start.Value = new DateTime(Now.Year, Now.Month, 1, 0, 0, 0);
                    Year = Now.Year;                    
                    // Stop is the first of the following month; month 12 wraps to month 1 of the
                    // next year, so a December range ends on January 1.
                    Month = Now.Month + 1;
                    if (Month > 12)
                    {
                        Month = 1;
                        Year++;
                    }
                    Dtp_Stop.Value = new DateTime(Year, Month, 1, 0, 0, 0);
                    break;
                case Interval.Interval_Types.Year:
                    Dtp_Start.Value = new DateTime(Now.Year, 1, 1, 0, 0, 0);
                    Year = Now.Year+1;
                    // The year range runs from January 1 of this year to January 1 of the next.
                    Dtp_Stop.Value = new DateTime(Year, 1, 1, 0, 0, 0);
                    break;
            }
        }
        #endregion

        #region Other context events
        private void Btn_Prev_Click(object sender, EventArgs e)
        {
            // Switching to UserDefined first stops the tick from overwriting the shifted range,
            // because the tick has no UserDefined case.
            IntervalType = Interval.Interval_Types.UserDefined;
            // The range moves back by its own length: 10:00 to 11:00 becomes 09:00 to 10:00.
            TimeSpan TS = (Dtp_Stop.Value - Dtp_Start.Value);
            Dtp_Stop.Value = Dtp_Stop.Value.Subtract(TS);
            Dtp_Start.Value = Dtp_Start.Value.Subtract(TS);
            OnManualChange();
        }
        #endregion

        #region Other context events
        private void Btn_Next_Click(object sender, EventArgs e)
        {
            IntervalType = Interval.Interval_Types.UserDefined;
            // The shift is by elapsed time, not calendar units: a January 1 to February 1 range
            // (31 days) moves to February 1 to March 4 in a non-leap year.
            TimeSpan TS = (Dtp_Stop.Value - Dtp_Start.Value);
            Dtp_Stop.Value = Dtp_Stop.Value.Add(TS);
            Dtp_Start.Value = Dtp_Start.Value.Add(TS);
            OnManualChange();
        }
        #endregion

        #region Other context events
        private void Dtp_Stop_ValueChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region Other context events
        private void Dtp_Start_ValueChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region Other context events
        private void Cmb_Type_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (((Interval.Interval_Types_Item)Cmb_Type.SelectedItem).Value)
            {
                case Interval.Interval_Types.UserDefined:
                case Interval.Interval_Types.Hour:
                case Interval.Interval_Types.Day:
                case Interval.Interval_Types.Month:
                case Interval.Interval_Types.Year:
                    // Column 1 holds Cmb_Interval, so width 0 hides the span list for every type
                    // except Latest, and 120 restores its designer width.
                    Tlp_Main.ColumnStyles[1].Width = 0;
                    break;
                case Interval.Interval_Types.Latest:
                    Tlp_Main.ColumnStyles[1].Width = 120;
                    break;
            }
        }
        #endregion

        #region Other context events
        private void Cmb_Interval_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The range follows the new choice before handlers read it.
            Tmr_Last_Tick(this, null);
            // Raised on every selection change, including one made by the IntervalType setter, not
            // only on user picks.
            OnManualChange();
        }
        #endregion
    }
}
