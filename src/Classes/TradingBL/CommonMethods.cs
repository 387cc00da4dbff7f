namespace FT.TradingBL
{
    /// <summary>
    /// Formatting shared by the trading pages
    /// </summary>
    public class CommonMethods
    {
        /// <summary>
        /// The value with intDecimals decimals and thousands separators
        /// </summary>
        public static string FormatNumber(double dValue, int intDecimals)
        {
            return dValue.ToString("N" + intDecimals);
        }
    }
}
