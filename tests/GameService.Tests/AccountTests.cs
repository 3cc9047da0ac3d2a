using System.Collections.Generic;
using System.Linq;
using GameService.Business;
using GameService.Models;
using Newtonsoft.Json.Linq;
using Utils;
using Xunit;

namespace GameService.Tests
{
    public class AccountTests
    {
        private static readonly WebHost Host = WebHost.Shared;

        /// <summary>
        /// Fails the test at once if the account is refused, so later asserts never run without a
        /// token.
        /// </summary>
        private static string SignIn(string user, string password)
        {
            var result = Host.Run<AuthenResult>(a => new GraphService().Authenticate(a[0], a[1]), user, password);
            Assert.True(result.IsAuthen);
            return result.AccessToken;
        }

        [Fact]
        public void SignInAndCodeExchange()
        {
            var token = SignIn("player1", "secret1");
            Assert.True(Host.Run<DataInfo<ScoinInfo>>(a => GraphScoinBO.GetBalance(a[0]), token).status);
            Assert.False(Host.Run<DataInfo<ScoinInfo>>(a => GraphScoinBO.GetBalance(a[0]), "not-issued").status);
            Assert.False(Host.Run<AuthenResult>(a => new GraphService().Authenticate("player1", "wrong")).IsAuthen);

            var login = UrlTools.Request(string.Format(WebHost.Setting("login_url"), "gameclient"), "POST", new Dictionary<string, string> { { "username", "player2" }, { "password", "secret2" } });
            var code = (string)JObject.Parse(login)["_data"]["Code"];
            var first = Host.Run<AuthenResult>(a => new GraphService().GetAuthenResult(a[0]), code);
            Assert.Equal(1002, first.AccountId);
            Assert.Equal("player2", first.AccountName);
            Assert.Null(Host.Run<AuthenResult>(a => new GraphService().GetAuthenResult(a[0]), code));
        }

        [Fact]
        public void Scoin()
        {
            var token = SignIn("player1", "secret1");
            Assert.Equal(new[] { "Telco A", "Telco B" }, Host.Run<DataInfo<List<CardNameInfo>>>(a => GraphScoinBO.GetDataCard(a[0]), token).data.Select(c => c.card_name));
            Assert.Equal(0, Host.Run<DataInfo<ScoinInfo>>(a => GraphScoinBO.GetBalance(a[0]), token).data.TotalScoin);

            WebHost.StandIns.SetBalance("player1", 100);
            // With 100 set, deducting 30 leaves 70, which the next read confirms.
            var deducted = Host.Run<DataInfo<PaymentCardInfo>>(a => GraphScoinBO.DeductScoin(30, a[0]), token);
            Assert.True(deducted.status);
            Assert.Equal(30, deducted.data.amount);
            Assert.Equal(70, Host.Run<DataInfo<ScoinInfo>>(a => GraphScoinBO.GetBalance(a[0]), token).data.TotalScoin);
            // 500 is more than the 70 left, so the deduction is refused. The card top-up is
            // refused too, and the final read still shows 70.
            Assert.False(Host.Run<DataInfo<PaymentCardInfo>>(a => GraphScoinBO.DeductScoin(500, a[0]), token).status);
            Assert.False(Host.Run<DataInfo<PaymentCardInfo>>(a => GraphScoinBO.ActiveTelco(1, "123456789", "987654321", a[0]), token).status);
            Assert.Equal(70, Host.Run<DataInfo<ScoinInfo>>(a => GraphScoinBO.GetBalance(a[0]), token).data.TotalScoin);
        }

        [Fact]
        public void GameBalance()
        {
            var token = SignIn("player2", "secret2");
            WebHost.StandIns.SetBalance("player2", 50);
            // The balance comes back as a string, so 50 is compared as "50".
            Assert.Equal("50", Host.Run<DataBalanceResult>(a => new GraphService().GetBalance(a[0]), token).GameBalance);

            // A price of 20 out of 50 is taken and leaves 30. A price of 100 is above 30, so that
            // purchase answers -2 and the balance stays 30. Betting answers -3 and the balance is
            // still 30.
            var bought = Host.Run<DataBuyItemResult>(a => new GraphService().BuyItem(a[0], 1, 7, 20, "127.0.0.1", "item"), token);
            Assert.Equal(new[] { "1", "30" }, new[] { bought.ResponseStatus, bought.GameBalance });
            var tooDear = Host.Run<DataBuyItemResult>(a => new GraphService().BuyItem(a[0], 2, 7, 100, "127.0.0.1", "item"), token);
            Assert.Equal(new[] { "-2", "30" }, new[] { tooDear.ResponseStatus, tooDear.GameBalance });
            var betting = Host.Run<DataInputMoneyBetting>(a => new GraphService().InputMoneyBetting(a[0], 3, "127.0.0.1", 10, "bet"), token);
            Assert.Equal(new[] { "-3", "30" }, new[] { betting.ResponseStatus, betting.GameBalance });
        }

        [Fact]
        public void ProfileLog()
        {
            // Run needs a result, so the lambda returns null after posting the profile.
            Host.Run<object>(a =>
            {
                UserBO.LogUserInfo(new UserInEventUpdateProfileInfo { AccountId = 1001, AccountName = "player1", Mobile = "0912345678" });
                return null;
            });
            var posted = WebHost.StandIns.Profiles.Last();
            Assert.Equal(1001, (long)posted["AccountId"]);
            Assert.Equal("0912345678", (string)posted["Mobile"]);
        }
    }
}
