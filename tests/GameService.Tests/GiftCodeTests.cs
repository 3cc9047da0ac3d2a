/*
 * Fills the giftcode table of the site and event databases, then checks which code GameGiftCodeBO
 * hands to each mobile number.
 */
using GameService.Business;
using Npgsql;
using Xunit;

namespace GameService.Tests
{
    public class GiftCodeTests
    {
        private static readonly WebHost Host = WebHost.Shared;

        /// <summary>
        /// Deletes every row first, so each run starts with only the codes given.
        /// </summary>
        private static void PutCodes(string connectionSetting, params string[] codes)
        {
            using (var connection = new NpgsqlConnection(WebHost.Setting(connectionSetting)))
            {
                connection.Open();
                new NpgsqlCommand("delete from giftcode", connection).ExecuteNonQuery();
                foreach (var code in codes)
                {
                    var insert = new NpgsqlCommand("insert into giftcode (code) values (@code)", connection);
                    insert.Parameters.AddWithValue("code", code);
                    insert.ExecuteNonQuery();
                }
            }
        }

        private static string Receive(string mobile, string procedure = "giftcode_receive")
        {
            return Host.Run<string>(a => GameGiftCodeBO.Receiver(a[0], a[1]), mobile, procedure);
        }

        [Fact]
        public void GiftCodes()
        {
            PutCodes("ConnectString", "SITE-1", "SITE-2");
            PutCodes("ConnectStringToEvent", "EVENT-1");

            // A repeated mobile gets its own code again, a new mobile takes the next code, and
            // once both are handed out the answer is empty.
            Assert.Equal("SITE-1", Receive("0911000001"));
            Assert.Equal("SITE-1", Receive("0911000001"));
            Assert.Equal("SITE-2", Receive("0911000002"));
            Assert.Equal("", Receive("0911000003"));
            // A procedure that does not exist also yields an empty string.
            Assert.Equal("", Receive("0911000004", "no_such_procedure"));
            // The event database gives EVENT-1 even to a number that already got SITE-1.
            Assert.Equal("EVENT-1", Host.Run<string>(a => GameGiftCodeBO.ReceiverInEvent("0911000001", "giftcode_receive")));
        }
    }
}
