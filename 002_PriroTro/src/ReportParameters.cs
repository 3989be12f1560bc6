/*
 * Holds six report filter slots, each a ReportParameterType that defaults to NONE, so an unset
 * slot adds no filter.
 */
namespace PriroTro
{
    public class ReportParameters
    {
        public ReportParameterType Parameter0 { get; set; }
        public ReportParameterType Parameter1 { get; set; }
        public ReportParameterType Parameter2 { get; set; }
        public ReportParameterType Parameter3 { get; set; }
        public ReportParameterType Parameter4 { get; set; }
        public ReportParameterType Parameter5 { get; set; }
    }
}
