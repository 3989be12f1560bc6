namespace PriroTro
{
    /// <summary>
    /// The input form for reports that take only the period and the three fixed filters (the GST
    /// summary).
    /// </summary>
    public class UserInputBasicUI : UserInputUI
    {
        public UserInputBasicUI(string reportName, ReportParameters parameters) : base(reportName, parameters)
        {
        }
    }
}
