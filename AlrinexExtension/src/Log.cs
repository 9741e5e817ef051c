/*
 * Appends numbered, timestamped lines to a log file in the folder of the running executable. The
 * folder is worked out once and cached. Each call formats one entry, advances a shared counter and
 * opens the file in append mode, then closes it again.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Design;

namespace Alrinex.Extension
{
    public class Log
    {
        private static string WorkPath="";
        /// <summary>
        /// Counts entries for the life of the process, starting at 0.
        /// </summary>
        private static int nIdx=0;
        private static string strLogFileName;

        public static string GetWorkPath()
        {
            string strTempPath = Application.ExecutablePath;
            int StringPlace = strTempPath.LastIndexOf('\\');

            // Keeps everything up to and including the last backslash. A path with no backslash,
            // or one ending in a backslash, is returned unchanged.
            if (StringPlace >= 0 && StringPlace < (strTempPath.Length - 1))
            {
                strTempPath = strTempPath.Substring(0, StringPlace + 1);
            }
            return strTempPath;
        }

        internal static void WriteBJYLogFile(string strWrite)
        {
            if (WorkPath == "")
            {
                WorkPath = GetWorkPath();
                if (!Directory.Exists(WorkPath))
                {
                    Directory.CreateDirectory(WorkPath);
                }
            }

            // Any failure while formatting or writing is swallowed, so logging never throws to the
            // caller. The counter is advanced before the write, so a failed write leaves a gap in
            // the numbering.
            try
            {
                // Each entry begins with a new line, for example 3, a tab and ":14h5m9s27'::",
                // then a tab, "TWAIN:" and the text. The time parts are not zero-padded.
                strWrite = System.Environment.NewLine
                    + nIdx.ToString()
                    + "\t:"
                    + String.Format("{0}h{1}m{2}s{3}'::\t"
                                    , DateTime.Now.Hour
                                    , DateTime.Now.Minute
                                    , DateTime.Now.Second
                                    , DateTime.Now.Millisecond)
                    + "TWAIN:"
                    + strWrite;
       
                nIdx++;
 
                strLogFileName = WorkPath + "TWAIN_LOG.log";
                StreamWriter fs = new StreamWriter(strLogFileName, true);
                fs.Write(strWrite);
                fs.Flush();
                fs.Close();
            }
            catch
            {
            }
        }
    }
}
