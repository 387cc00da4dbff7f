using Npgsql;

namespace FT.iNetNet
{
    /// <summary>
    /// Methods shared with the other products
    /// </summary>
    public class CommonMethods
    {
        /// <summary>
        /// The SessionId of the user, the key that the calling product's sign-in gave; null when there is none
        /// </summary>
        public static string GetSessionId(string strUserId, string strGroupId, int intType)
        {
            using (NpgsqlConnection objConn = new NpgsqlConnection(new UserInfo().OMConString))
            using (NpgsqlCommand objCmd = new NpgsqlCommand("SELECT \"SessionId\" FROM \"Users\" WHERE \"DealerId\" = @UserId AND \"GroupId\" = @GroupId", objConn))
            {
                objCmd.Parameters.AddWithValue("UserId", strUserId);
                objCmd.Parameters.AddWithValue("GroupId", strGroupId);
                objConn.Open();
                object objSessionId = objCmd.ExecuteScalar();
                return objSessionId == null || objSessionId is System.DBNull ? null : objSessionId.ToString();
            }
        }
    }
}
