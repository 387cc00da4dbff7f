using System;
using System.Configuration;
using System.IO;
using System.Web.Hosting;

namespace FT.GenericBL
{
    /// <summary>
    /// Writes the exceptions that the pages catch to the error log file
    /// </summary>
    public class ErrorLog
    {
        /// <summary>
        /// Appends time, page, method and message, and the stack trace when strStackTraceStatus is ON
        /// </summary>
        public static void WriteLog(string strPageName, string strMethodName, string strStackTraceStatus, Exception ex)
        {
            string strPath = HostingEnvironment.MapPath(ConfigurationManager.AppSettings["ErrorLogPath"]);
            string strLog = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " | " + strPageName + " | " + strMethodName + " | " + ex.Message;
            if (strStackTraceStatus == "ON")
                strLog += Environment.NewLine + ex.StackTrace;
            File.AppendAllText(strPath, strLog + Environment.NewLine);
        }
    }
}
