using System.Web;

namespace FT
{
    /// <summary>
    /// Device checks and page includes
    /// </summary>
    public class Utility
    {
        /// <summary>
        /// True when the browser's User-Agent is a mobile one
        /// </summary>
        public static bool IsMobileDevice()
        {
            return (HttpContext.Current.Request.UserAgent ?? string.Empty).Contains("Mobi");
        }

        /// <summary>
        /// True when the browser's User-Agent is a tablet's
        /// </summary>
        public static bool IsTabletDevice()
        {
            string strAgent = HttpContext.Current.Request.UserAgent ?? string.Empty;
            return strAgent.Contains("iPad") || strAgent.Contains("Tablet")
                || (strAgent.Contains("Android") && !strAgent.Contains("Mobi"));
        }

        /// <summary>
        /// The link tag of the style sheet Styles/strName.css
        /// </summary>
        public static string IncludeCSS(string strName)
        {
            return "<link href=\"Styles/" + strName + ".css\" rel=\"stylesheet\" type=\"text/css\" />";
        }
    }
}
