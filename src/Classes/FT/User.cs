namespace FT
{
    /// <summary>
    /// The logged in user of the trading system
    /// </summary>
    public class User
    {
        #region Properties
        public string DealerId { get; set; }
        public string GroupId { get; set; }
        public string UserCode { get; set; }
        public string GroupCode { get; set; }
        public string ManagerVersion { get; set; }
        public UserInfo UserInfo { get; set; }
        #endregion Properties
    }
}
