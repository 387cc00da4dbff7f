/*
 * Reads the signed-in user's row from the Users table of the trading database, keyed by the
 * session's "UserID" value, and builds a User from it. Every read of the property opens a new
 * connection and queries again; nothing is cached. The returned User carries the same UserInfo
 * whose connection string was used.
 */
using System;
using System.Web;
using Npgsql;

namespace FT
{
    /// <summary>
    /// The user of the current session
    /// </summary>
    public class SessionManager
    {
        /// <summary>
        /// The user whose DealerId is Session["UserID"]; null when there is none
        /// </summary>
        public static User GetLoggedinUser
        {
            get
            {
                UserInfo objUserInfo = new UserInfo();
                using (NpgsqlConnection objConn = new NpgsqlConnection(objUserInfo.OMConString))
                using (NpgsqlCommand objCmd = new NpgsqlCommand("SELECT \"DealerId\", \"GroupId\", \"UserCode\", \"GroupCode\", \"ManagerVersion\" FROM \"Users\" WHERE \"DealerId\" = @UserId", objConn))
                {
                    // Convert.ToString turns a missing session value into an empty string, so the
                    // query still runs rather than failing on null.
                    objCmd.Parameters.AddWithValue("UserId", Convert.ToString(HttpContext.Current.Session["UserID"]));
                    objConn.Open();
                    using (NpgsqlDataReader objReader = objCmd.ExecuteReader())
                    {
                        // Only the first matching row is read; any further rows with the same
                        // DealerId are ignored.
                        if (!objReader.Read())
                            return null;
                        return new User
                        {
                            DealerId = objReader.GetString(0),
                            GroupId = objReader.GetString(1),
                            UserCode = objReader.GetString(2),
                            GroupCode = objReader.GetString(3),
                            ManagerVersion = objReader.GetString(4),
                            UserInfo = objUserInfo
                        };
                    }
                }
            }
        }
    }
}
