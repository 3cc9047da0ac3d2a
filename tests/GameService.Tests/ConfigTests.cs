/*
 * Checks four configuration values read inside the shared web host.
 */
using GameService.Core;
using Xunit;

namespace GameService.Tests
{
    public class ConfigTests
    {
        [Fact]
        public void SettingsComeFromWebConfig()
        {
            var values = WebHost.Shared.Run<string[]>(a => new[] { Config.AvatarUrl(12345678), Constants.UrlUserGetBalance, Config.GameId.ToString(), Config.EnableDataCaching.ToString() });
            // The avatar path nests the id 12345678 under its first two and its first five digits;
            // whatever follows ?r= is left unchecked.
            Assert.StartsWith("https://media.gamecdn.example/avatar/account/12/12345/12345678/12345678.png.100.100.cache?r=", values[0]);
            Assert.Equal("http://127.0.0.1:5080/billingapi/server/get_balance.aspx?api_key=gameclient&lang=vi", values[1]);
            Assert.Equal(new[] { "1", "False" }, new[] { values[2], values[3] });
        }
    }
}
