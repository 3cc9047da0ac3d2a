/*
 * Works with an account and billing service whose endpoints are set in AppSettings. It covers
 * password login ending in an access token, exchanging an authorization code for a token, balance
 * lookup, item purchase and betting top-up. It also builds the URLs for the login, register,
 * logout and top-up pages. Every remote call goes through Request, which sends a GET or a
 * form-encoded POST and returns the raw body; each caller then deserializes it with Json.NET, and
 * most callers log exceptions and return null or empty. URL templates are composite format strings
 * filled by position, so argument order must match each template. Top-up links are signed, and the
 * redirect back is checked, with an MD5 hash over a shared secret.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Utils;
using Utils.Logs;

namespace GameService.Business
{
    /// <summary>
    /// Holds the outcome of a top-up redirect. Account and ServiceAppId are always copied from the
    /// query, while ResponseCode, Money and BillingTransId stay 0 unless the signature checks out.
    /// </summary>
    public class TopupResult
    {
        public string Account { get; set; }
        public int ServerId { get; set; }
        public int Money { get; set; }
        public long BillingTransId { get; set; }
        public string ServiceAppId { get; set; }
        public int ResponseCode { get; set; }
    }

    /// <summary>
    /// Holds a login outcome for callers. Authenticate fills only IsAuthen, AccessToken and
    /// PublicName, while GetAuthenResult also sets AccountName and AccountId.
    /// </summary>
    public class AuthenResult
    {
        public bool IsAuthen { get; set; }
        public string AccessToken { get; set; }
        public string PublicName { get; set; }
        public long AccountId { get; set; }
        public string AccountName { get; set; }
    }

    public class GetSaltResult
    {
        public string _code { get; set; }
        public string _data { get; set; }
        public string _message { get; set; }
    }

    /// <summary>
    /// Reply of the login endpoint. _code is parsed as an integer and a positive value counts as
    /// success; _data.Code is then exchanged for a token.
    /// </summary>
    class LoginResult
    {
        public string _code { get; set; }
        public string _message { get; set; }
        public LoginData _data;
    }
    class LoginData
    {
        public string Code { get; set; }
        public string Expires { get; set; }
        public string User { get; set; }
        public string UserId { get; set; }
    }


    /// <summary>
    /// Reply of the token endpoint. UserId arrives as a string, and GetAuthenResult parses it to
    /// long.
    /// </summary>
    class GetAccessTokenResult
    {
        public string access_token { get; set; }
        public string code { get; set; }
        public string expires { get; set; }
        public string User { get; set; }
        public string UserId { get; set; }
    }

    #region buy
    /// <summary>
    /// Common envelope for the balance, buy and betting replies. Callers read only _data and ignore
    /// _code and _message.
    /// </summary>
    public class BaseApiResult
    {
        public string _code { get; set; }
        public string _message { get; set; }
    }

    public class DataBalanceResult
    {
        public string GameBalance { get; set; }
        public string ResponseStatus { get; set; }
        public string TotalGameBalance { get; set; }
        public string Vcoin { get; set; }
        public string VcoinBalance { get; set; }
    }

    public class GetBalanceReult : BaseApiResult
    {
        public DataBalanceResult _data { get; set; }
    }

    public class DataBuyItemResult
    {
        public string ResponseStatus { get; set; }
        public string GameBalance { get; set; }
        public string TotalGameBalance { get; set; }
        public string Vcoin { get; set; }
        public string VcoinBalance { get; set; }
    }

    public class GetBuyItemReult : BaseApiResult
    {
        public DataBuyItemResult _data { get; set; }
    }
    #endregion

    public class DataInputMoneyBetting
    {
        public string ResponseStatus { get; set; }
        public string GameBalance { get; set; }
        public string TotalGameBalance { get; set; }
        public string Vcoin { get; set; }
        public string VcoinBalance { get; set; }
    }

    public class InputMoneyBetting : BaseApiResult
    {
        public DataInputMoneyBetting _data { get; set; }
    }

    public class GraphService: IGraphService
    {
        /// <summary>
        /// Runs three remote steps in order: fetch the salt, log in, then exchange the login code
        /// for a token. A null login result, a non-positive _code or an empty token each give
        /// IsAuthen false.
        /// </summary>
        public AuthenResult Authenticate(string username, string password)
        {
            try
            {
                var salt = GetSalt(username);

                var loginResult = Login(username, password, salt);
                if (loginResult != null)
                {
                    // int.Parse throws on a missing or non-numeric _code, and the catch below then
                    // reports the login as failed.
                    if (int.Parse(loginResult._code) > 0)
                    {
                        var accesstoken = GetAccessToken(loginResult._data.Code);

                        return new AuthenResult
                        {
                            IsAuthen = !string.IsNullOrEmpty(accesstoken),
                            AccessToken = accesstoken,
                            PublicName = loginResult._data.User
                        };
                    }
                }

                return new AuthenResult { IsAuthen = false };
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return new AuthenResult { IsAuthen = false };
            }
        }
        public DataBalanceResult GetBalance(string token)
        {
            try
            {
                // The token fills placeholder {0} of the get_balance_url template. A reply without
                // _data returns null, just as a failed call does.
                var url = string.Format(ConfigurationManager.AppSettings["get_balance_url"], token);
                var strJson = Request(url);
                var result = JsonConvert.DeserializeObject<GetBalanceReult>(strJson);
                return result._data;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
        public DataBuyItemResult BuyItem(string token, long transId, long itemcode, long itemprice, string accountIP, string description)
        {
            try
            {
                // Fourteen digits, from year down to second, in the server's local time.
                var transdate = DateTime.Now.ToString("yyyyMMddHHmmss");
                var url = string.Format(ConfigurationManager.AppSettings["get_buyitem_url"], token);
                var formBody = new Dictionary<string, string>
                {
                    { "itemcode",itemcode.ToString() },
                    { "itemprice",itemprice.ToString() },
                    { "serviceAppId",ConfigurationManager.AppSettings["serviceAppIdBuy"] },
                    { "serviceKey",ConfigurationManager.AppSettings["serviceKeyBuy"] },
                    { "transId",transId.ToString() },
                    { "accountIP",accountIP },
                    { "transdate",transdate }
                };

                // Logs the request fields with serviceKey filtered out, so the key stays out of
                // this log line. The full body, including the key, is still posted.
                var strFormBody = JsonConvert.SerializeObject(formBody.Where(p => p.Key != "serviceKey").ToDictionary(p => p.Key, p => p.Value));
                Logger.Info(strFormBody);
                var strJson = Request(url, "POST", formBody);
                var result = JsonConvert.DeserializeObject<GetBuyItemReult>(strJson);
                return result._data;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        public DataInputMoneyBetting InputMoneyBetting(string token, long transId, string accountIP, int moneyPartner, string description)
        {
            try
            {
                // Uses the Inc app id and key, which are a separate pair from the Buy pair used by
                // BuyItem.
                var url = string.Format(ConfigurationManager.AppSettings["get_InputMoneyBetting_url"], token);
                var formBody = new Dictionary<string, string>();
                formBody.Add("transId", transId.ToString());
                // accountIP and description must not be null, because calling ToString on null
                // throws; the method then logs and returns null.
                formBody.Add("accountIP", accountIP.ToString());
                formBody.Add("description", description.ToString());
                formBody.Add("serviceAppId", ConfigurationManager.AppSettings["serviceAppIdInc"]);
                formBody.Add("serviceKey", ConfigurationManager.AppSettings["serviceKeyInc"]);
                formBody.Add("moneyPartner", moneyPartner.ToString());
                var strJson = Request(url, "POST", formBody);
                var result = JsonConvert.DeserializeObject<InputMoneyBetting>(strJson);
                return result._data;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        public AuthenResult GetAuthenResult(string code)
        {
            try
            {
                // Placeholders in order are client id, authorization code, client secret and
                // redirect URL, and they must match the get_accesstoken_url template.
                var url = string.Format(ConfigurationManager.AppSettings["get_accesstoken_url"], ConfigurationManager.AppSettings["client_id"], code, ConfigurationManager.AppSettings["Client_secret"], ConfigurationManager.AppSettings["author_url_redirect"]);
                var strJson = Request(url);

                Logger.Info(string.Format("[GraphService] Code: {0}, GetAuthenResult json length :{1}", code, strJson == null ? 0 : strJson.Length));

                var result = JsonConvert.DeserializeObject<GetAccessTokenResult>(strJson);
                // Any reply that parses counts as authenticated. A missing or non-numeric UserId
                // makes long.Parse throw, so the caller gets null.
                return new AuthenResult { AccessToken = result.access_token, PublicName = result.User, IsAuthen = true, AccountName = result.User, AccountId = long.Parse(result.UserId) };
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }


        public void DoLogout()
        {
            // The action is appended to the template before formatting, so author_url must already
            // hold a query string. Redirect ends the current response here.
            var url = string.Format(ConfigurationManager.AppSettings["author_url"] + "&action=logout", ConfigurationManager.AppSettings["client_id"], ConfigurationManager.AppSettings["author_url_redirect"], ConfigurationManager.AppSettings["AgencyId"]);
            HttpContext.Current.Response.Redirect(url);
        }
        public void DoLogout(string redirect_Url)
        {
            // Unlike the parameterless overload, this one URL-encodes the redirect.
            var url = string.Format(ConfigurationManager.AppSettings["author_url"] + "&action=logout", ConfigurationManager.AppSettings["client_id"], HttpUtility.UrlEncode(redirect_Url), ConfigurationManager.AppSettings["AgencyId"]);
            HttpContext.Current.Response.Redirect(url);
        }
        public void DoFastRegister()
        {
            var url = string.Format(ConfigurationManager.AppSettings["author_url"] + "&action=fastregister", ConfigurationManager.AppSettings["client_id"], ConfigurationManager.AppSettings["author_url_redirect"], ConfigurationManager.AppSettings["AgencyId"]);
            HttpContext.Current.Response.Redirect(url);
        }

        public string RegisterUrl(string url = "")
        {
            // The agency id comes from the agencyid cookie. If the cookie is missing or converts
            // to 0, the AgencyId setting is used instead.
            string agencyCookie = CookieHelper.GetCookie("agencyid");
            int AgencyId = 0;
            if (!string.IsNullOrEmpty(agencyCookie))
            {
                AgencyId = ConvertUtility.ToInt32(agencyCookie);
            }
            if (AgencyId == 0)
            {
                AgencyId = ConvertUtility.ToInt32(ConfigurationManager.AppSettings["AgencyId"]);
            }


            // The default empty url encodes to an empty redirect placeholder.
            return string.Format(ConfigurationManager.AppSettings["author_url"] + "&action=register", ConfigurationManager.AppSettings["client_id"], HttpUtility.UrlEncode(url), AgencyId);
        }
        public string LoginUrl()
        {
            return string.Format(ConfigurationManager.AppSettings["author_url"], ConfigurationManager.AppSettings["client_id"], HttpUtility.UrlEncode(ConfigurationManager.AppSettings["author_url_redirect"]), ConfigurationManager.AppSettings["AgencyId"]);
        }
        /// <summary>
        /// Uses the same agency lookup as RegisterUrl, and the caller's url becomes the encoded
        /// redirect.
        /// </summary>
        public string LoginUrl(string url)
        {

            string agencyCookie = CookieHelper.GetCookie("agencyid");
            int AgencyId = 0;
            if (!string.IsNullOrEmpty(agencyCookie))
            {
                AgencyId = ConvertUtility.ToInt32(agencyCookie);
            }
            if (AgencyId == 0)
            {
                AgencyId = ConvertUtility.ToInt32(ConfigurationManager.AppSettings["AgencyId"]);
            }

            return string.Format(ConfigurationManager.AppSettings["author_url"],
                             ConfigurationManager.AppSettings["client_id"],
                             HttpUtility.UrlEncode(url), AgencyId.ToString());
        }
        private string GetAccessToken(string code)
        {
            try
            {
                // The code may carry extra comma-separated parts, and only the first non-empty one
                // is sent. An empty or all-comma code leaves no entries, so indexing throws and
                // the method returns an empty token.
                string[] codesplit = code.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                code = codesplit[0];
                // Uses the redirect_uri setting, whereas GetAuthenResult uses author_url_redirect.
                var url = string.Format(ConfigurationManager.AppSettings["get_accesstoken_url"],
                                            ConfigurationManager.AppSettings["client_id"],
                                            code,
                                            ConfigurationManager.AppSettings["Client_secret"],
                                            ConfigurationManager.AppSettings["redirect_uri"]);
                var strJson = Request(url);

                var result = JsonConvert.DeserializeObject<GetAccessTokenResult>(strJson);
                return result.access_token;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return string.Empty;
            }
        }

        private LoginResult Login(string username, string password, string salt)
        {
            try
            {
                // The login_url template takes only the client id; the credentials go in the POST
                // form body.
                var strJson = Request(string.Format(ConfigurationManager.AppSettings["login_url"], ConfigurationManager.AppSettings["client_id"]), "POST", new Dictionary<string, string>
                {
                    {"username",username },
                    {"password",password }
                });
                LoginResult result = JsonConvert.DeserializeObject<LoginResult>(strJson);
                return result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }

        }

        private string GetSalt(string username)
        {
            try
            {
                // Posts the username as a form field and returns the reply's _data. Any failure
                // yields an empty string.
                var strJson = Request(string.Format(ConfigurationManager.AppSettings["getsalt_url"], ConfigurationManager.AppSettings["client_id"]), "POST",
                new Dictionary<string, string> { { "username", username } });
                var result = JsonConvert.DeserializeObject<GetSaltResult>(strJson);
                return result._data;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the whole response body as text. Every error is rethrown to the caller,
        /// including non-success HTTP statuses, which GetResponse raises as WebException.
        /// </summary>
        public string Request(string url, string method = "GET", Dictionary<string, string> formBody = null)
        {
            try
            {
                //Http Request
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = method;
                UTF8Encoding utf8Encoding = new UTF8Encoding();
                // A GET ignores formBody. Values are URL-encoded but keys are not, and the leading
                // & is trimmed, so {a="x y", b="1"} gives "a=x+y&b=1".
                if (!"GET".Equals(method) && formBody != null)//为非GET方法设置body
                {
                    var strBody = formBody.Aggregate(string.Empty, (current, keyValuePair) => current + string.Format("&{0}={1}", keyValuePair.Key, HttpUtility.UrlEncode(keyValuePair.Value)));
                    strBody = strBody.TrimStart('&');
                    var formContent = utf8Encoding.GetBytes(strBody);
                    request.ContentType = "application/x-www-form-urlencoded";
                    // ContentLength is the byte count of the UTF-8 body, which can be larger than
                    // the character count for non-ASCII text.
                    request.ContentLength = formContent.Length;
                    //发送请求
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(formContent, 0, formContent.Length);
                    }
                }

                //获取响应
                var result = request.GetResponse() as HttpWebResponse;
                // The reader decodes as UTF-8 unless a byte-order mark says otherwise.
                using (StreamReader streamReader = new StreamReader(result.GetResponseStream()))
                {
                    return streamReader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string TopupUrl(string uid, string accIP, string returnUrl)
        {
            // An empty uid gives an empty URL. The transaction id is a fresh GUID written as 32
            // hex digits with the dashes removed.
            if (string.IsNullOrEmpty(uid)) return string.Empty;

            var transId = Guid.NewGuid().ToString().Replace("-", "");
            var transdate = DateTime.Now.ToString("yyyyMMddHHmmss");
            // The hash input is secure_secret, uid, accIP, a literal 0, returnUrl, client_id,
            // client_secret, transdate and transId, joined in that order with no separators. The
            // same 0 is also passed as placeholder {6}, and returnUrl is hashed raw but sent
            // encoded.
            var secureHash = Warface.Utils.Encrypt.MD5(ConfigurationManager.AppSettings["secure_secret"] + uid + accIP + "0" + returnUrl + ConfigurationManager.AppSettings["client_id"] + ConfigurationManager.AppSettings["client_secret"] + transdate + transId).ToUpper();
            // Placeholders {0} to {9} are transId, accIP, client id, client secret, transdate, an
            // empty value, 0, uid, the encoded returnUrl and the hash.
            return string.Format(ConfigurationManager.AppSettings["topup_url"], transId, accIP, ConfigurationManager.AppSettings["client_id"], ConfigurationManager.AppSettings["client_secret"], transdate, "", 0, uid, HttpUtility.UrlEncode(returnUrl), secureHash);
        }

        public TopupResult getTopUpResult(HttpRequest request)
        {
            try
            {
                Logger.Info("billingRedirectUrlResult->" + request.Url.ToString());

                string gopc_accountid = request.QueryString["gopc_accountid"];
                string gopc_billingtransid = request.QueryString["gopc_billingtransid"];
                string gopc_responsecode = request.QueryString["gopc_responsecode"];
                string gopc_serviceappid = request.QueryString["gopc_serviceappid"];
                string gopc_totalpayment = request.QueryString["gopc_totalpayment"];
                string gopc_transid = request.QueryString["gopc_transid"];
                string gopc_typetopup = request.QueryString["gopc_typetopup"];

                TopupResult top = new TopupResult() { Account = gopc_accountid, ServiceAppId = gopc_serviceappid };

                string securehash = request.QueryString["gopc_SecureHash"];

                // All seven gopc_ values and the hash must be non-empty. Otherwise only Account
                // and ServiceAppId are returned, and the numeric fields stay 0.
                if (!string.IsNullOrEmpty(gopc_accountid) && !string.IsNullOrEmpty(gopc_billingtransid) && !string.IsNullOrEmpty(gopc_responsecode)
                      && !string.IsNullOrEmpty(gopc_serviceappid) && !string.IsNullOrEmpty(gopc_totalpayment) && !string.IsNullOrEmpty(gopc_transid)
                      && !string.IsNullOrEmpty(gopc_typetopup) && !string.IsNullOrEmpty(securehash))
                {

                    // The hash input is secure_secret followed by the seven values in this fixed
                    // order, with no separators. Changing the order on either side breaks every
                    // match.
                    string hashcode = Warface.Utils.Encrypt.MD5(ConfigurationManager.AppSettings["secure_secret"] + gopc_accountid + gopc_billingtransid + gopc_responsecode + gopc_serviceappid + gopc_totalpayment + gopc_transid + gopc_typetopup).ToUpper();

                    // string.Equals is ordinal and case-sensitive, so the received hash must be
                    // upper case to match the ToUpper result.
                    if (string.Equals(hashcode, securehash))
                    {
                        int responsecode;
                        int totalpayment = 0;
                        long billingtransid = 0;
                        // Numbers that don't parse become 0 rather than failing; for example, a
                        // gopc_totalpayment of "abc" gives Money 0.
                        int.TryParse(gopc_responsecode, out responsecode);
                        int.TryParse(gopc_totalpayment, out totalpayment);
                        long.TryParse(gopc_billingtransid, out billingtransid);
                        top.ResponseCode = responsecode;
                        top.Money = totalpayment;
                        top.BillingTransId = billingtransid;
                    }
                }
                return top;
            }
            catch (Exception ex)
            {
                // Only an unexpected exception, such as a null request, returns null. A bad
                // signature still returns the partial result.
                Logger.Error(ex);
                return null;
            }
        }

    }
}
