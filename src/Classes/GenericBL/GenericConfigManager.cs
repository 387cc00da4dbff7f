using System.Configuration;

namespace FT.GenericBL
{
    /// <summary>
    /// Settings shared by the site's pages
    /// </summary>
    public class GenericConfigManager
    {
        /// <summary>
        /// ON to write the stack trace into the error log
        /// </summary>
        public static string EXCEPTION_STACKTRACE_STATUS
        {
            get { return ConfigurationManager.AppSettings["EXCEPTION_STACKTRACE_STATUS"]; }
        }
    }
}
