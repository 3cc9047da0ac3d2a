/*
 * Sends a GET to the news API at a relative path, with a query string built from a dictionary, and
 * parses the JSON reply into a typed ApiResponse. Several business classes return that response
 * directly. Any failure is logged and comes back as an empty ApiResponse.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using GameService.Core;
using GameService.Models;
using Utils;
using Utils.Logs;

namespace GameService.Business
{
    public class BaseBO
    {
        public static ApiResponse<T> GetData<T>(string url, Dictionary<string, string> param)
        {
            try
            {
                var sbParam = new StringBuilder();

                foreach (var keyValue in param)
                {
                    // Values go into the query as given, with no URL encoding.
                    sbParam.AppendFormat("&{0}={1}", keyValue.Key, keyValue.Value);
                }

                var paramLink = sbParam.ToString();
                // Drops the ampersand before the first pair, so {a=1, b=2} becomes "a=1&b=2". An
                // empty dictionary leaves the query empty, and the URL then ends in "?".
                if (!string.IsNullOrEmpty(paramLink))
                    paramLink = paramLink.Remove(0, 1);

                url = string.Format("{0}/{1}?{2}", Config.GameNewsAPI, url, paramLink);

                var response = UrlTools.Request(url, "GET", null);
                var result = UrlTools.FromJson<ApiResponse<T>>(response);

                return result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return new ApiResponse<T>();
            }
        }
    }
}
