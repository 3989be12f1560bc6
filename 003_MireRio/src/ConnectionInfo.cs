/*
 * Holds two shared, settable static folder paths, each starting as an empty string.
 */
#region NameSpaces


#endregion

namespace MireRio
{
    public static class ConnectionInfo
    {
        public static string MainFolderPath = "";
        public static string FirmDataFolderPath = "";
    }
}
