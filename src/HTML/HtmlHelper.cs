using System.Data;
using System.Net;

namespace MiscLib.HTML
{
    public static class HtmlHelper
    {
        /// <summary>
        /// Writes one header row of column names, then one row per DataRow with every column in
        /// order, names and values HTML-encoded. Zero rows gives only the header.
        /// </summary>
        public static string ConvertDataTableToHTML(DataTable dt)
        {
            string html = "<TABLE ID=\"T01\">";

            //add header row
            html += "<TR>";
            for (int i = 0; i < dt.Columns.Count; i++)
                html += "<TH><B>" + WebUtility.HtmlEncode(dt.Columns[i].ColumnName) + "</B></TH>";
            html += "</TR>";

            //add rows
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                html += "<TR>";
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    // Each value is formatted with ToString and HTML-encoded, so DBNull gives an
                    // empty cell.
                    html += string.Format("<TD>{0}</TD>", WebUtility.HtmlEncode(dt.Rows[i][j].ToString()));
                }
                html += "</TR>";
            }
            html += "</TABLE>";
            return html;
        }
    }
}
