// Stand-in for the sign-in service (getsalt_url, login_url, get_accesstoken_url under /oauth/).
// Not rebuilt: accounts come from data.json, a login issues a one-time code, and that code buys
// one access token, which the billing part then accepts.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace StandIns
{
    public partial class Server
    {
        private readonly Dictionary<string, JObject> codes = new Dictionary<string, JObject>();
        private readonly Dictionary<string, JObject> tokens = new Dictionary<string, JObject>();

        private void AddSignInRoutes()
        {
            routes["/oauth/getsalt"] = (q, b) => new { _code = "1", _data = Fresh() };
            routes["/oauth/login"] = (q, b) =>
            {
                var account = Rows("accounts").FirstOrDefault(r => Is(r, "User", q["username"]) && Is(r, "Password", q["password"]));
                if (account == null) return new { _code = "-1", _message = "Wrong user name or password" };
                var code = Fresh();
                codes[code] = account;
                return new { _code = "1", _data = new { Code = code, Expires = DateTime.Now.AddMinutes(5).ToString("s"), User = account["User"], UserId = account["UserId"] } };
            };
            routes["/oauth/accesstoken"] = (q, b) =>
            {
                JObject account;
                if (!codes.TryGetValue(q["code"] ?? "", out account)) return new { _message = "Code unknown or used" };
                codes.Remove(q["code"]);
                var token = Fresh();
                tokens[token] = account;
                return new { access_token = token, User = account["User"], UserId = account["UserId"], expires = DateTime.Now.AddHours(1).ToString("s") };
            };
        }

        private static string Fresh()
        {
            return Guid.NewGuid().ToString("N");
        }
    }
}
