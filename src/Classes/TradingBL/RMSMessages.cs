namespace FT.TradingBL
{
    /// <summary>
    /// Message codes of the RMS query server
    /// </summary>
    public enum RMSMessages
    {
        RL_SHOWQUERY_MARGIN_REQUEST = 1
    }
}
