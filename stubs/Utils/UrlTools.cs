// Replacement for the maker's Utils library (no registry serves it): the HTTP, cookie,
// conversion and log helpers that the business layer calls, and no more.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;

namespace Utils
{
    public class UrlTools
    {
        public static string Request(string url, string method = "GET", Dictionary<string, string> data = null)
        {
            string body = null;
            if (method != "GET" && data != null)
                body = string.Join("&", data.Select(p => p.Key + "=" + HttpUtility.UrlEncode(p.Value)));
            return Send(url, method, body, "application/x-www-form-urlencoded");
        }

        public static string CallUrl(string url)
        {
            return Request(url);
        }

        public static string RequestJson(string url, string method, string data)
        {
            return Send(url, method, data, "application/json");
        }

        public static T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        private static string Send(string url, string method, string body, string contentType)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            if (body != null)
            {
                var bytes = Encoding.UTF8.GetBytes(body);
                request.ContentType = contentType;
                request.ContentLength = bytes.Length;
                using (var stream = request.GetRequestStream()) stream.Write(bytes, 0, bytes.Length);
            }
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd();
        }
    }

    public class CookieHelper
    {
        public static string GetCookie(string name)
        {
            var cookie = HttpContext.Current.Request.Cookies[name];
            return cookie == null ? string.Empty : cookie.Value;
        }
    }

    public class ConvertUtility
    {
        public static int ToInt32(object value)
        {
            int result;
            return int.TryParse(Convert.ToString(value), out result) ? result : 0;
        }
    }
}

namespace Utils.Logs
{
    public class Logger
    {
        public static void Error(Exception ex)
        {
            Console.Error.WriteLine("ERROR " + ex.GetType().Name + ": " + ex.Message);
        }

        public static void Info(string message)
        {
            Console.Error.WriteLine("INFO " + message);
        }
    }
}
