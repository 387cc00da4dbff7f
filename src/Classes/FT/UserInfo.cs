using System.Configuration;
using System.Web.Hosting;

namespace FT
{
    /// <summary>
    /// The connection and queue settings of a user
    /// </summary>
    public class UserInfo
    {
        #region Properties
        /// <summary>
        /// Connection string of the trading database
        /// </summary>
        public string OMConString
        {
            get { return ConfigurationManager.ConnectionStrings["OMConString"].ConnectionString; }
        }

        /// <summary>
        /// Folder of the RMS query server's queue
        /// </summary>
        public string RMSMsmqpath
        {
            get { return HostingEnvironment.MapPath(ConfigurationManager.AppSettings["RMSMsmqpath"]); }
        }
        #endregion Properties
    }
}
