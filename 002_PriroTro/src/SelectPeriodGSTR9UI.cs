using System;
using System.Windows.Forms;

namespace PriroTro
{
    /// <summary>
    /// Asks for the financial year and the two GSTR-9 HSN options, raises UserInputEntered while
    /// still modal, then closes. It opens on the previous financial year.
    /// </summary>
    public partial class SelectPeriodGSTR9UI : Form
    {
        public event EventHandler<UserInputEventArgs> UserInputEntered;

        public SelectPeriodGSTR9UI()
        {
            InitializeComponent();
            int year = DateTime.Today.Month >= 4 ? DateTime.Today.Year : DateTime.Today.Year - 1;
            dateTimePicker_fromDate.Value = new DateTime(year - 1, 4, 1);
            dateTimePicker_toDate.Value = new DateTime(year, 3, 31);
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            UserInputParameters userInputParameters = new UserInputParameters();
            userInputParameters.Period = new Period(dateTimePicker_fromDate.Value.Date, dateTimePicker_toDate.Value.Date);
            userInputParameters.GSTR9Parameters = new GSTR9Parameters
            {
                CalcGSTonHSNWiseTotalTaxable = checkBox_calcGSTonHSNWiseTotalTaxable.Checked,
                AdjustCNDNinHSNSummary = checkBox_adjustCNDNinHSNSummary.Checked
            };
            UserInputEntered?.Invoke(this, new UserInputEventArgs(userInputParameters));
            Close();
        }
    }
}
