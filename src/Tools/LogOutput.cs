/*
 * Writes log entries to files at PublicAttribute.logPath. The static Log path appends a block of
 * time, type, script name, line number and text to the file at that path, creating the file on
 * first use. The instance Handler, which has the signature of a Unity log callback, writes errors,
 * exceptions and asserts to timestamped files inside the folder at that path.
 */
using System.IO;
using UnityEngine;

namespace Tools
{
    /// <summary>
    /// 日志输出到文件
    /// </summary>
    public class LogOutput
    {

        private void Handler(string logString, string stackTrace, LogType type)
        {
            // Only Error, Exception and Assert entries are written; every other type is ignored.
            if (type == LogType.Error || type == LogType.Exception || type == LogType.Assert)
            {
                // The name has one-second resolution, so entries in the same second share a file
                // and each new second starts a new one.
                string logPath = PublicAttribute.logPath + "\\" + @System.DateTime.Now.ToString("yyyy_MM_dd HH_mm_ss") + ".log";
                // If the folder does not exist, nothing is written and the folder is not created.
                if (Directory.Exists(PublicAttribute.logPath) == true)
                {
                    File.AppendAllText(logPath, "[time]:" + @System.DateTime.Now.ToString() + "\r\n");
                    File.AppendAllText(logPath, "[type]:" + type.ToString() + "\r\n");
                    File.AppendAllText(logPath, "[exception message]:" + logString + "\r\n");
                    File.AppendAllText(logPath, "[stack trace]:" + stackTrace + "\r\n");
                }
            }
        }

        public static void Log(string log, string name, string num)
        {
            // The log text goes into the "[stack trace]" field, with name and num filling the
            // script name and line number fields.
            Handler(LogType.Log, name, num, log);
        }

        private static void Handler(LogType type, string fileName, string lineNumber, string stackTrace)
        {
            //如果不存在则，新建文件
            if (!File.Exists(PublicAttribute.logPath))
            {
                // After creating the file the method calls itself once. The file now exists, so
                // that second call goes straight to the appends.
                File.Create(PublicAttribute.logPath).Dispose();
                Handler(type, fileName, lineNumber, stackTrace);
                return;
            }

            // Each field is a separate append that reopens the file, and every entry begins with a
            // blank separator.
            File.AppendAllText(PublicAttribute.logPath, "\r\n\n");
            File.AppendAllText(PublicAttribute.logPath, "[time]:" + @System.DateTime.Now.ToString() + "\r\n");
            File.AppendAllText(PublicAttribute.logPath, "[type]:" + type.ToString() + "\r\n");
            File.AppendAllText(PublicAttribute.logPath, "[script name]:" + fileName + "\r\n");
            File.AppendAllText(PublicAttribute.logPath, "[line number]:" + lineNumber + "\r\n");
            File.AppendAllText(PublicAttribute.logPath, "[stack trace]:" + stackTrace + "\r\n");
        }
    }
}
