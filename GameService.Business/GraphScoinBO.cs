/*
 * Calls the Scoin payment endpoints with a user's access token to list card types, deduct Scoin,
 * redeem a telco card and read the balance. Each reply is JSON wrapped in DataInfo, so status,
 * error_code and message travel with the typed data. Two calls put the token in the query string
 * of a URL from Constants, and the other two post it as form fields. None of the methods catches
 * exceptions, so network and parse errors reach the caller.
 */
using GameService.Core;
using Newtonsoft.Json;
using System.Collections.Generic;
using Utils;
using Utils.Logs;

namespace GameService.Business
{
    /// <summary>
    /// This is the envelope for every Scoin reply. The property names match the JSON keys, so
    /// renaming one stops that value from binding.
    /// </summary>
    public class DataInfo<T>
    {
        public bool status { get; set; }
        public int error_code { get; set; }
        public string message { get; set; }
        public T data { get; set; }
    }
    public class ScoinInfo
    {
        public int TotalScoin { get; set; }
        public int ScoinPayment { get; set; }
        public int ScoinGame { get; set; }
    }
    public class CardNameInfo
    {
        public int card_type { get; set; }
        public string card_name { get; set; }
    }
    /// <summary>
    /// Holds the details of a Scoin movement, as returned by DeductScoin and ActiveTelco.
    /// </summary>
    public class PaymentCardInfo
    {
        public int amount { get; set; }
        public string currency { get; set; }
        public string time { get; set; }
        public string transaction_id { get; set; }
        public string type { get; set; }
    }
    public class GraphScoinBO
    {
        public static DataInfo<List<CardNameInfo>> GetDataCard(string accesstoken)
        {
            // Constants.UrlGetCardtype must already contain a query string, because the token is
            // appended with "&" rather than "?".
            string url = Constants.UrlGetCardtype + "&access_token=" + accesstoken;
            var response = UrlTools.CallUrl(url);
            var result = UrlTools.FromJson<DataInfo<List<CardNameInfo>>>(response);
            return result;
        }


        public static DataInfo<PaymentCardInfo> DeductScoin(int amount, string accesstoken)
        {
            string url = Constants.UrlDeduct + string.Format("&access_token={0}&amount={1}", accesstoken, amount);
            var response = UrlTools.CallUrl(url);
            var result = UrlTools.FromJson<DataInfo<PaymentCardInfo>>(response);
            return result;
        }

        public static DataInfo<PaymentCardInfo> ActiveTelco(int cardtype, string cardcode, string cardserial, string accesstoken)
        {
            Dictionary<string, string> formBody = new Dictionary<string, string>();
            formBody.Add("access_token", accesstoken);
            formBody.Add("card_type", cardtype.ToString());
            formBody.Add("card_serial", cardserial);
            formBody.Add("card_code", cardcode);
            var response = UrlTools.Request(Constants.UrlUserActiveTelco, "POST", formBody);
            var result = UrlTools.FromJson<DataInfo<PaymentCardInfo>>(response);
            return result;
        }

        public static DataInfo<ScoinInfo> GetBalance(string accesstoken)
        {
            Dictionary<string, string> formBody = new Dictionary<string, string>();
            formBody.Add("access_token", accesstoken);

            var response = UrlTools.Request(Constants.UrlUserGetBalance, "POST", formBody);
            var result = UrlTools.FromJson<DataInfo<ScoinInfo>>(response);
            return result;
        }
    }
}
