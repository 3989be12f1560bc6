namespace TelvoNia
{
    public static class Firm
    {
        /// <summary>
        /// Every string field starts as an empty string, never null, so reads need no null check; all
        /// values are shared process-wide and overwritten on each assignment.
        /// </summary>
        public static string FirmName = string.Empty;
        public static string FirmCode = string.Empty;
        public static string FirmYear = string.Empty;
        public static string FirmGSTIN = string.Empty;
        public static string FirmStateCode = string.Empty;
        public static string FirmAddress1 = string.Empty;
        public static string FirmAddress2 = string.Empty;
        public static string FirmAddress3 = string.Empty;
        public static string SaleSeries = string.Empty;
        public static string PurchaseSeries = string.Empty;
        public static bool FirmEstimate = false;
        public static string FirmStateName = string.Empty;
        public static string FirmPOS = string.Empty;
    }
}
