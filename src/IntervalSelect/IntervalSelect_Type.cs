namespace MiscLib.IntervalSelect
{
    /// <summary>
    /// Data Interval Types
    /// </summary>
    public enum IntervalSelect_Type
    {
        // ReSharper disable InconsistentNaming

        /// <summary>
        /// No interval - All
        /// </summary>
        All = -1,

        /// <summary>
        /// User defined interval, the User now the Dates and Time.
        /// </summary>
        UserDefined,

        /// <summary>
        /// Time base, last/latest hours from time serie latest record.
        /// </summary>
        Latest,

        /// <summary>
        /// Date Time picker, one Hour
        /// </summary>
        Hour,

        /// <summary>
        /// Date Time picker, one Day
        /// </summary>
        Day,

        /// <summary>
        /// Date Time picker, one Month
        /// </summary>
        Month,

        /// <summary>
        /// Date Time picker, one Year
        /// </summary>
        Year
    }

    // ReSharper restore InconsistentNaming
}
