/*
 * Runs the game service's sign-in, top-up and teaser sign-up code inside the hosted web app
 * through WebHost, then asserts on the JSON-decoded results. Each job reads its inputs from the
 * args array rather than captured variables. Top-up checks rebuild the expected MD5 hashes in the
 * test domain and compare them with the app's output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using GameService.Business;
using GameService.Models.GameEvent;
using Xunit;

namespace GameService.Tests
{
    public class WebPageTests
    {
        /// <summary>
        /// One app domain shared by these tests; test parallelization is off for the assembly.
        /// </summary>
        private static readonly WebHost Host = WebHost.Shared;

        /// <summary>
        /// Uppercase hex of the UTF-8 bytes with dashes stripped, so "AB-CD" becomes "ABCD".
        /// </summary>
        private static string Md5(string text)
        {
            using (var md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
        }

        [Fact]
        public void SignInPageUrls()
        {
            // a[0] is the redirect URL; a[1], when not null, is added as an "agencyid" request
            // cookie before the login URL is built.
            Func<string[], object> loginUrl = a =>
            {
                if (a[1] != null) HttpContext.Current.Request.Cookies.Add(new HttpCookie("agencyid", a[1]));
                return new GraphService().LoginUrl(a[0]);
            };
            var expected = "http://127.0.0.1:5080/oauth/authorize?client_id=gameclient&redirect_uri=http%3a%2f%2f127.0.0.1%2fnews%3fid%3d1&agencyid=";
            Assert.Equal(expected + "7", Host.Run<string>(loginUrl, "http://127.0.0.1/news?id=1", "7"));
            // With no cookie, or a cookie of "0", the expected agency id is 3.
            Assert.Equal(expected + "3", Host.Run<string>(loginUrl, "http://127.0.0.1/news?id=1", null));
            Assert.Equal(expected + "3", Host.Run<string>(loginUrl, "http://127.0.0.1/news?id=1", "0"));

            var register = Host.Run<string>(a => new GraphService().RegisterUrl("http://127.0.0.1/"));
            Assert.EndsWith("&agencyid=3&action=register", register);

            // DoLogout's effect is read from the same request's Response, so the status and
            // redirect are returned from inside the job.
            var logout = Host.Run<string[]>(a =>
            {
                new GraphService().DoLogout("http://127.0.0.1/");
                return new[] { HttpContext.Current.Response.StatusCode.ToString(), HttpContext.Current.Response.RedirectLocation };
            });
            Assert.Equal("302", logout[0]);
            Assert.Equal("http://127.0.0.1:5080/oauth/authorize?client_id=gameclient&redirect_uri=http%3a%2f%2f127.0.0.1%2f&agencyid=3&action=logout", logout[1]);
        }

        [Fact]
        public void TopUp()
        {
            // Values follow the order of names; the hash covers "topupsecret" plus the values
            // joined with no separator, in that order.
            var fields = "player1|555|1|app|20000|tx1|2".Split('|');
            var names = new[] { "accountid", "billingtransid", "responsecode", "serviceappid", "totalpayment", "transid", "typetopup" };
            var hash = Md5("topupsecret" + string.Concat(fields));
            // Builds "gopc_accountid=player1&...&gopc_typetopup=2&gopc_SecureHash=<hash>" from any
            // field array f.
            Func<string[], string> query = f => string.Join("&", names.Select((n, i) => "gopc_" + n + "=" + f[i])) + "&gopc_SecureHash=" + hash;

            var paid = Host.RunRequest<TopupResult>(query(fields), a => new GraphService().getTopUpResult(HttpContext.Current.Request));
            Assert.Equal(new long[] { 1, 20000, 555 }, new long[] { paid.ResponseCode, paid.Money, paid.BillingTransId });
            // Changing totalpayment after hashing leaves a stale hash, and the result is expected
            // to be all zeros.
            fields[4] = "90000";
            var forged = Host.RunRequest<TopupResult>(query(fields), a => new GraphService().getTopUpResult(HttpContext.Current.Request));
            Assert.Equal(new long[] { 0, 0, 0 }, new long[] { forged.ResponseCode, forged.Money, forged.BillingTransId });

            var url = Host.Run<string>(a => new GraphService().TopupUrl("1001", "127.0.0.1", "http://127.0.0.1/back"));
            var q = HttpUtility.ParseQueryString(new Uri(url).Query);
            Assert.Matches("^[0-9]{14}$", q["transdate"]);
            Assert.Equal("http://127.0.0.1/back", q["return_url"]);
            // The secure hash is rebuilt from the same pieces, using the transdate and transid
            // read back from the URL.
            Assert.Equal(Md5("topupsecret" + "1001" + "127.0.0.1" + "0" + "http://127.0.0.1/back" + "gameclient" + "gamesecret" + q["transdate"] + q["transid"]), q["securehash"]);
            // An empty first argument is expected to give an empty URL.
            Assert.Equal("", Host.Run<string>(a => new GraphService().TopupUrl("", "127.0.0.1", "http://127.0.0.1/back")));
        }

        [Fact]
        public void TeaserSignUps()
        {
            // A separate WebHost gets a new temp folder with an empty App_Data, so the list starts
            // empty here.
            var site = new WebHost();
            Assert.Empty(site.Run<List<InputMobileModel>>(a => TeaserBO.GetList()));

            // Holds both quote characters so they are checked for a round trip through insert and
            // lookup.
            var quoted = "a\"b'c@example.com";
            Assert.Equal(1, site.Run<int>(a => TeaserBO.InsertRound(new InputMobileModel { em = "first@example.com", date = "2026-12-01" })));
            Assert.Equal(1, site.Run<int>(a => TeaserBO.InsertRound(new InputMobileModel { em = a[0], date = "2026-12-02" }), quoted));

            Assert.Equal(new[] { "first@example.com", quoted }, site.Run<List<InputMobileModel>>(a => TeaserBO.GetList()).Select(m => m.em));
            Assert.Equal("2026-12-01", site.Run<InputMobileModel>(a => TeaserBO.GetInfo("first@example.com")).date);
            Assert.Equal("2026-12-02", site.Run<InputMobileModel>(a => TeaserBO.GetInfo(a[0]), quoted).date);
            Assert.Null(site.Run<InputMobileModel>(a => TeaserBO.GetInfo("nobody@example.com")));

            // Twenty inserts from parallel threads into one host; each must report 1, making 22
            // rows with the earlier two.
            var signUps = Enumerable.Range(0, 20).AsParallel().Select(i => site.Run<int>(a => TeaserBO.InsertRound(new InputMobileModel { em = a[0], date = "2026-12-03" }), i + "@example.com")).ToList();
            Assert.Equal(Enumerable.Repeat(1, 20), signUps);
            Assert.Equal(22, site.Run<List<InputMobileModel>>(a => TeaserBO.GetList()).Count);
        }
    }
}
