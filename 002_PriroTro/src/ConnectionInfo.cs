/*
 * Keeps two shared, mutable folder path strings that start empty until assigned.
 */
namespace PriroTro
{
    public static class ConnectionInfo
    {
        public static string MainFolderPath = "";
        public static string FirmDataFolderPath = "";
    }
}
