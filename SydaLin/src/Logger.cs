using System;
using System.IO;

namespace SydaLin
{
    /// <summary>
    /// Log exceptions into a file
    /// </summary>
    public class Logger
    {
        static Logger()
        {
            // Opens in append mode, so earlier runs' entries are kept; failure here makes every
            // later Logger call throw a TypeInitializationException.
            FileStream fs = new FileStream(AppConfig.ApplicationDataDirectory + "\\ErrorLog.txt", FileMode.Append, FileAccess.Write);
            writer = new StreamWriter(fs);
        }

        /// <summary>
        /// The stream writer needs to shutdown properly! This should happen automatically
        /// at process end
        /// </summary>
        static StreamWriter writer;

        public static void LogException(Exception ex)
        {
            // A blank line after each exception separates multi-line stack traces.
            writer.WriteLine(ex.ToString());
            writer.WriteLine();
            // Flushing after each entry keeps the file current even if the process dies.
            writer.Flush();
        }

        public static void Log(string str)
        {
            writer.WriteLine(str);
            writer.Flush();
        }
    }
}
