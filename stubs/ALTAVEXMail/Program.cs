// Stand-in for the programs the reporting app starts (ALTAVEXMail.exe, PKSGSTMatch.exe): it only records how it
// was started, appending "working directory|arguments" to <exe name>.log beside itself.
using System;
using System.IO;
using System.Reflection;

static class Program
{
    static void Main(string[] args)
    {
        File.AppendAllText(Path.ChangeExtension(Assembly.GetEntryAssembly().Location, ".log"),
            Environment.CurrentDirectory + "|" + string.Join(" ", args) + Environment.NewLine);
    }
}
