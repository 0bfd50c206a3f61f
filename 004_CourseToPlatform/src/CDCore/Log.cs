/*
 * Appends labelled plain-text records to a per-day file in a logs folder beside the application
 * executable, creating the folder when it is absent. error writes the time, the object's ToString
 * text and the message, and can also show a modal error box; log writes the same three lines with
 * no box.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
namespace CDCore
{
    public class Log
    {
        public static void error(Object obj, String errorMessage, Boolean alert = false)
        {
            String logDir = Path.Combine(Application.StartupPath, "logs");
            if (!Directory.Exists(logDir))
                Directory.CreateDirectory(logDir);
            // The name is the current date in yyyy-MM-dd form, so every call on one calendar day
            // writes to the same file and a new file starts after midnight.
            String logFileName = Path.Combine(logDir, DateTime.Now.ToString("yyyy-MM-dd") + ".log");
            // Append mode creates the file if it is missing and writes after any existing content,
            // so earlier records are kept.
            using (FileStream outStream = new FileStream(logFileName, FileMode.Append))
            {
                StreamWriter outStreamWriter = new StreamWriter(outStream);
                outStreamWriter.WriteLine("出错时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                outStreamWriter.WriteLine("出错类名：" + obj.ToString());
                outStreamWriter.WriteLine("出错信息：" + errorMessage);
                outStreamWriter.Close();
                outStream.Close();
            }
            if (alert)
                MessageBox.Show(errorMessage, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        public static void log(Object obj, String errorMessage)
        {
            String logDir = Path.Combine(Application.StartupPath, "logs");
            if (!Directory.Exists(logDir))
                Directory.CreateDirectory(logDir);
            String logFileName = Path.Combine(logDir, DateTime.Now.ToString("yyyy-MM-dd") + ".log");
            using (FileStream outStream = new FileStream(logFileName, FileMode.Append))
            {
                StreamWriter outStreamWriter = new StreamWriter(outStream);
                outStreamWriter.WriteLine("日志时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                outStreamWriter.WriteLine("日志类名：" + obj.ToString());
                outStreamWriter.WriteLine("日志信息：" + errorMessage);
                outStreamWriter.Close();
                outStream.Close();
            }
        }
    }
}
