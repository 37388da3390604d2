// Stand-in for CabLib's cabinet extraction: it hands on to Debian's cabextract.
using System;
using System.Diagnostics;
using System.IO;

namespace CabLib
{
    public class Extract
    {
        /// <summary>
        /// Extracts every file of the cabinet into targetFolder; throws when cabextract fails.
        /// Backslashes in the paths are turned into the system's separator for cabextract.
        /// </summary>
        public void ExtractFile(string cabFile, string targetFolder)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo("cabextract",
                "-q -d \"" + ToSystemPath(targetFolder) + "\" \"" + ToSystemPath(cabFile) + "\"");
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardError = true;
            using (Process process = Process.Start(startInfo))
            {
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new IOException("Could not extract " + cabFile + ": " + error.Trim());
            }
        }

        private static string ToSystemPath(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}
