/*
 * Static fields hold values shared across the program without instances: two setting strings, and
 * user, period, table, file path and sheet values that start empty, null or -1 until code assigns
 * them.
 */
namespace RenraVia
{
    public class CommonClass
    {
        public static string SoftwareType = "";
        public static string Module = "";
    }
    public static class Data
    {
        public static string UserGSTIN = "";
        public static string UserStateCode = "";
        public static string Month = "";
        public static string Year = "";
        /// <summary>
        /// Unlike the other strings, this one starts with a non-empty default.
        /// </summary>
        public static string GetALTAVEXPurchaseBy = "BILLDATE";
        public static System.Data.DataTable ExcelDataTable = null;
        public static System.Data.DataTable JSONDataTable = null;
        public static string ExcelFilePath = "";
        public static string JSONFilePath = "";
        public static string ExcelSheetName = "";
        /// <summary>
        /// Starts negative, so no header row is set until one is assigned.
        /// </summary>
        public static int ExcelHeaderRowNo = -1;
	}
}
