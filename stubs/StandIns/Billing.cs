// Stand-in for the billing service (GraphApiUrl's billingapi/server/, and the game-balance URLs
// under /payment/). Not rebuilt: each account has one balance, 0 at first, which only SetBalance,
// a test's own call, sets; spending takes from it, card top-up and betting answer unpaid. A token
// that the sign-in part did not issue is refused.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Newtonsoft.Json.Linq;

namespace StandIns
{
    public partial class Server
    {
        private readonly Dictionary<string, int> balances = new Dictionary<string, int>();

        public void SetBalance(string user, int amount)
        {
            lock (routes) balances[user] = amount;
        }

        private void AddBillingRoutes()
        {
            routes["/billingapi/server/get_card_type.aspx"] = (q, b) => Scoin(q, a => new { status = true, data = data["cardtypes"] });
            routes["/billingapi/server/get_balance.aspx"] = (q, b) => Scoin(q, a => new { status = true, data = new { TotalScoin = Balance(a), ScoinPayment = Balance(a), ScoinGame = Balance(a) } });
            routes["/billingapi/server/from_scoin.aspx"] = (q, b) => Scoin(q, a =>
            {
                var amount = Int(q, "amount");
                if (!Take(a, amount)) return new { status = false, error_code = 2, message = "Balance too low" };
                return new { status = true, data = new { amount, currency = "scoin", time = DateTime.Now.ToString("s"), transaction_id = Fresh(), type = "deduct" } };
            });
            routes["/billingapi/server/from_card2scoin.aspx"] = (q, b) => Scoin(q, a => new { status = false, error_code = 3, message = "Card not accepted" });
            routes["/payment/getbalance"] = (q, b) => Game(q, a => "1");
            routes["/payment/buyitem"] = (q, b) => Game(q, a => Take(a, Int(q, "itemprice")) ? "1" : "-2");
            routes["/payment/inputmoneybetting"] = (q, b) => Game(q, a => "-3");
        }

        private object Scoin(NameValueCollection q, Func<JObject, object> reply)
        {
            var account = Account(q);
            return account == null ? new { status = false, error_code = 1, message = "Access token refused" } : reply(account);
        }

        private object Game(NameValueCollection q, Func<JObject, string> responseStatus)
        {
            var account = Account(q);
            if (account == null) return new { _code = "-1", _message = "Access token refused" };
            var status = responseStatus(account);
            var balance = Balance(account).ToString();
            return new { _code = status, _data = new { GameBalance = balance, TotalGameBalance = balance, ResponseStatus = status, Vcoin = balance, VcoinBalance = balance } };
        }

        private JObject Account(NameValueCollection q)
        {
            JObject account;
            tokens.TryGetValue(q["access_token"] ?? "", out account);
            return account;
        }

        private int Balance(JObject account)
        {
            int balance;
            return balances.TryGetValue((string)account["User"], out balance) ? balance : 0;
        }

        private bool Take(JObject account, int amount)
        {
            if (amount < 0 || amount > Balance(account)) return false;
            balances[(string)account["User"]] = Balance(account) - amount;
            return true;
        }
    }
}
