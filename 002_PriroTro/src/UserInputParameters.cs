namespace PriroTro
{
    public class UserInputParameters
    {
        public Period Period { get; set; }
        /// <summary>
        /// Set only by the GSTR-9 period dialog; null for the other exports.
        /// </summary>
        public GSTR9Parameters GSTR9Parameters { get; set; }
    }

    public class GSTR9Parameters
    {
        public bool CalcGSTonHSNWiseTotalTaxable { get; set; } = true;
        public bool AdjustCNDNinHSNSummary { get; set; }
    }
}
