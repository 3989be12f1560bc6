/*
 * Two process-wide folder paths, both empty until code assigns them.
 */
namespace TelvoNia
{
    public static class ConnectionInfo
    {
        public static string MainFolderPath = "";
        public static string FirmDataFolderPath = "";
    }
}
