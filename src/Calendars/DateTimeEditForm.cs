/*
 * Dialog for picking a date and time to the second: callers set EditDT, show the form, and read
 * EditDT back when it returns OK.
 */
using System;
using System.Windows.Forms;

namespace MiscLib.Calendars
{
    public partial class DateTimeEditForm : Form
    {
        public DateTime EditDT
        {
            get
            {
                return Dtp_DateTime.Value;
            }
            set
            {
                // Clamped into MinDate..MaxDate first, because a DateTimePicker throws when Value
                // is set outside that range.
                DateTime newValue = value;
                if(newValue < Dtp_DateTime.MinDate)
                    newValue = Dtp_DateTime.MinDate;
                if(newValue > Dtp_DateTime.MaxDate)
                    newValue = Dtp_DateTime.MaxDate;
                Dtp_DateTime.Value = newValue;
            }
        }

        public DateTimeEditForm()
        {
            InitializeComponent();
        }

        private void Btn_OK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
