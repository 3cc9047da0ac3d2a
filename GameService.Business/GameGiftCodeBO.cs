/*
 * Runs a stored procedure named by the caller, with the mobile number as its only parameter, and
 * returns its scalar result as text. Receiver uses the main database and ReceiverInEvent uses the
 * event database. Failures are logged and come back as an empty string.
 */
using System;
using System.Data.SqlClient;
using System.Security.Cryptography;
using GameService.Core;
using GameService.Models;
using H3.Core;
using Utils.Logs;

namespace GameService.Business
{
    public class GameGiftCodeBO
    {
        public static string Receiver(string mobile,string storename)
        {
            try
            {
                var param = new[]
                            {
                                new SqlParameter("@Mobile",  mobile)
                            };
                // If ExecuteScalar hands back null, ToString throws, and the catch turns that into
                // an empty string as well.
                return DataHelper.ExecuteScalar(Config.ConnectString, storename, param).ToString();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return string.Empty;
            }
        }

        public static string ReceiverInEvent(string mobile, string storename)
        {
            try
            {
                var param = new[]
                            {
                                new SqlParameter("@Mobile",  mobile)
                            };
                return DataHelper.ExecuteScalar(Config.ConnectStringToEvent, storename, param).ToString();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return string.Empty;
            }
        }
    }
}
