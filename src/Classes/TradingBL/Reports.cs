using System;
using System.Data;
using System.IO;
using FT.GenericBL;
using Npgsql;

namespace FT.TradingBL
{
    /// <summary>
    /// Reports of the trading database
    /// </summary>
    public class Reports
    {
        #region Methods

        /// <summary>
        /// nMarketSegmentId, nPeriodicity and PeriodicityName of the user's segments
        /// </summary>
        public static DataTable GetSegmentForMarginReport(string strConn, string strUserId, string strGroupId)
        {
            NpgsqlCommand objCmd = new NpgsqlCommand("SELECT \"nMarketSegmentId\", \"nPeriodicity\", \"PeriodicityName\" FROM \"MarginSegments\" " +
                "WHERE \"DealerId\" = @UserId AND \"GroupId\" = @GroupId ORDER BY \"nPeriodicity\"");
            objCmd.Parameters.AddWithValue("UserId", strUserId);
            objCmd.Parameters.AddWithValue("GroupId", strGroupId);
            return GetDataTable(strConn, objCmd);
        }

        /// <summary>
        /// The margin report rows of the user for the segment and report type
        /// </summary>
        public static DataTable GetMarginReport(string strConn, string strUserId, string strGroupId, long intMarketSegmentId, int intReportType)
        {
            NpgsqlCommand objCmd = new NpgsqlCommand("SELECT \"Segment\", \"Product type\", \"Opening Balance\", \"Pay In\", \"Pay Out\", \"Collateral\", " +
                "\"Utilized Margin\", \"Margin Utilized\", \"Exposure Margin\", \"Booked P & L\", \"MTM P & L\", \"Available Margin\" FROM \"MarginReport\" " +
                "WHERE \"DealerId\" = @UserId AND \"GroupId\" = @GroupId AND \"MarketSegmentId\" = @MarketSegmentId AND \"ReportType\" = @ReportType " +
                "ORDER BY \"Segment\", \"Product type\"");
            objCmd.Parameters.AddWithValue("UserId", strUserId);
            objCmd.Parameters.AddWithValue("GroupId", strGroupId);
            objCmd.Parameters.AddWithValue("MarketSegmentId", intMarketSegmentId);
            objCmd.Parameters.AddWithValue("ReportType", intReportType);
            return GetDataTable(strConn, objCmd);
        }

        /// <summary>
        /// Writes the margin request for the RMS query server as a new file into its queue folder
        /// </summary>
        /// <returns>Y when the request is queued, else N</returns>
        public static string GenerateRMSQSReqForMarginReport(string strConn, string strUserId, string strGroupId, string strDealerCode,
            string strGroupCode, string strQueuePath, string strManagerVersion, int intReportType, int intMessageCode, long intPeriodicity, int intLast)
        {
            try
            {
                string strRequest = string.Join("|", strUserId, strGroupId, strDealerCode, strGroupCode, strQueuePath,
                    strManagerVersion, intReportType, intMessageCode, intPeriodicity, intLast);
                File.WriteAllText(Path.Combine(strQueuePath, "MarginReport_" + Guid.NewGuid().ToString("N") + ".req"), strRequest + Environment.NewLine);
                return "Y";
            }
            catch (Exception ex)
            {
                ErrorLog.WriteLog("Reports", "GenerateRMSQSReqForMarginReport", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
                return "N";
            }
        }

        /// <summary>
        /// Fills a table with the rows of the command
        /// </summary>
        private static DataTable GetDataTable(string strConn, NpgsqlCommand objCmd)
        {
            DataTable dtResult = new DataTable();
            using (objCmd.Connection = new NpgsqlConnection(strConn))
            using (NpgsqlDataAdapter objAdapter = new NpgsqlDataAdapter(objCmd))
            {
                objAdapter.Fill(dtResult);
            }
            return dtResult;
        }

        #endregion Methods
    }
}
