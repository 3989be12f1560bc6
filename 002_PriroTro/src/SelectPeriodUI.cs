using System;
using System.Windows.Forms;

namespace PriroTro
{
    /// <summary>
    /// Asks for a period and raises UserInputEntered while still modal, then closes. It opens on
    /// the previous calendar month.
    /// </summary>
    public partial class SelectPeriodUI : Form
    {
        public event EventHandler<UserInputEventArgs> UserInputEntered;

        public SelectPeriodUI()
        {
            InitializeComponent();
            DateTime firstOfMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dateTimePicker_fromDate.Value = firstOfMonth.AddMonths(-1);
            dateTimePicker_toDate.Value = firstOfMonth.AddDays(-1);
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            UserInputParameters userInputParameters = new UserInputParameters();
            userInputParameters.Period = new Period(dateTimePicker_fromDate.Value.Date, dateTimePicker_toDate.Value.Date);
            UserInputEntered?.Invoke(this, new UserInputEventArgs(userInputParameters));
            Close();
        }
    }
}
