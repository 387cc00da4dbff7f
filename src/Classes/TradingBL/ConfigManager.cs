using System.Configuration;

namespace FT.TradingBL
{
    /// <summary>
    /// Settings of the trading pages
    /// </summary>
    public class ConfigManager
    {
        /// <summary>
        /// Caption of the segment list
        /// </summary>
        public static string EXCHANGE_CAPTION
        {
            get { return ConfigurationManager.AppSettings["EXCHANGE_CAPTION"]; }
        }

        /// <summary>
        /// ON shows Utilized Margin; OFF shows Margin Utilized and Exposure Margin
        /// </summary>
        public static string MARGINREPORT_DEFAULT_TEMPLATE_FLAG
        {
            get { return ConfigurationManager.AppSettings["MARGINREPORT_DEFAULT_TEMPLATE_FLAG"]; }
        }
    }
}
