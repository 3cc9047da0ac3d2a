/*
 * Exposes the application's settings as static read-only properties and builds avatar image
 * addresses. Each getter reads its key from ConfigurationManager.AppSettings on every access and
 * keeps no copy of its own. String getters return null when the key is absent. Most integer
 * getters use int.Parse directly, so a missing key throws ArgumentNullException and a non-numeric
 * value throws FormatException. COOKIE_EXPIRES and EnableDataCaching check for a missing key first
 * and fall back to a default. PrefixGlobalCache is the one property that does not read
 * configuration.
 */
using System;
using System.Configuration;

namespace GameService.Core
{
    public class Config
    {
        /// <summary>
        /// Builds the avatar address from the account id alone, and no settings are read. Three
        /// folder levels come from integer division: id / 1000000, then id / 1000, then the id
        /// itself. The file name is the id followed by a fixed suffix. Because long division
        /// truncates toward zero, a negative id gives negative folder numbers rather than failing.
        /// </summary>
        public static string AvatarUrl(long id)
        {
            string str = "https://media.gamecdn.example/avatar/account/";
            str += Convert.ToString(id / 1000000L) + "/" + Convert.ToString(id / 1000L) + "/" + Convert.ToString(id) + "/";
            str += Convert.ToString(id) + ".png.100.100.cache";
            // Appends the current local DateTime.Now.Ticks as the r query value, so the result
            // depends on the clock. Two calls made at different ticks return different strings for
            // the same id, so callers should not compare results for equality or use them as
            // dictionary keys.
            return str + "?r=" + DateTime.Now.Ticks.ToString();
        }
        public static string GameNewsAPI
        {
            get
            {
                return ConfigurationManager.AppSettings["GameNewsAPI"];
            }
        }
        public static string PaymentMethod
        {
            get
            {
                return ConfigurationManager.AppSettings["PaymentMethod"];
            }
        }
        public static int ClientIdGame
        {
            get
            {
                // int.Parse with the current culture. A missing ClientIdGame key passes null and
                // throws ArgumentNullException, and an empty or non-numeric value throws
                // FormatException. The same holds for ServiceId, ServiceIdShop, ServiceId_iOS,
                // GameId, IsPublish and IsChange.
                return int.Parse(ConfigurationManager.AppSettings["ClientIdGame"]);
            }
        }
        public static int ServiceId
        {
            get
            {
                return int.Parse(ConfigurationManager.AppSettings["ServiceId"]);
            }
        }
        public static int ServiceIdShop
        {
            get
            {
                return int.Parse(ConfigurationManager.AppSettings["ServiceIdShop"]);
            }
        }
        public static int ServiceId_iOS
        {
            get
            {
                return int.Parse(ConfigurationManager.AppSettings["ServiceId_iOS"]);
            }
        }
        public static string MobileContact
        {
            get
            {
                return ConfigurationManager.AppSettings["MobileContact"];
            }
        }
        public static string EmailContact
        {
            get
            {
                return ConfigurationManager.AppSettings["EmailContact"];
            }
        }
        public static string EmailSendContact
        {
            get
            {
                return ConfigurationManager.AppSettings["EmailSendContact"];
            }
        }
        public static string UserDev
        {
            get
            {
                return ConfigurationManager.AppSettings["UserDev"];
            }
        }
        public static int GameId
        {
            get
            {
                return int.Parse(ConfigurationManager.AppSettings["GameId"]);
            }
        }
        public static string GameName
        {
            get
            {
                return ConfigurationManager.AppSettings["GameName"];
            }
        }
        public static string WebSiteName
        {
            get
            {
                return ConfigurationManager.AppSettings["WebSiteName"];
            }
        }
        public static string WebTitle
        {
            get
            {
                return ConfigurationManager.AppSettings["WebTitle"];
            }
        }
        public static string WebDescription
        {
            get
            {
                return ConfigurationManager.AppSettings["WebDescription"];
            }
        }
        public static string WebKeywords
        {
            get
            {
                return ConfigurationManager.AppSettings["WebKeywords"];
            }
        }
        public static string WebImage
        {
            get
            {
                return ConfigurationManager.AppSettings["WebImage"];
            }
        }
        public static string WebSiteUrl
        {
            get
            {
                return ConfigurationManager.AppSettings["WebSiteUrl"];
            }
        }
        /// <summary>
        /// Returned as an int rather than a bool, so callers compare it against numbers themselves.
        /// A missing key throws instead of defaulting.
        /// </summary>
        public static int IsPublish
        {
            get
            {
                return int.Parse(ConfigurationManager.AppSettings["IsPublish"]);
            }
        }
        public static int IsChange
        {
            get
            {
                return int.Parse(ConfigurationManager.AppSettings["IsChange"]);
            }
        }
        /// <summary>
        /// Returned as the raw string with no parsing, so any interpretation (and the null case) is
        /// left to the caller.
        /// </summary>
        public static string IPEnabled
        {
            get
            {
                return ConfigurationManager.AppSettings["IPEnabled"];
            }
        }
        public static string UrlWhiteList
        {
            get
            {
                return ConfigurationManager.AppSettings["UrlWhiteList"];
            }
        }
        public static string WebUnder
        {
            get
            {
                return ConfigurationManager.AppSettings["WebUnder"];
            }
        }
        public static int COOKIE_EXPIRES
        {
            get
            {
                // Unlike the other integer getters, a missing COOKIE_EXPIRES key yields 0 instead
                // of throwing. A key that is present but empty or non-numeric still makes
                // int.Parse throw FormatException.
                return ConfigurationManager.AppSettings["COOKIE_EXPIRES"] != null ? int.Parse(ConfigurationManager.AppSettings["COOKIE_EXPIRES"]) : 0;
            }
        }
        public static string MediaPathUrl
        {
            get
            {
                return ConfigurationManager.AppSettings["MediaPathUrl"];
            }
        }
        public static string JsUrl
        {
            get
            {
                return ConfigurationManager.AppSettings["JsUrl"];
            }
        }
        public static string Tiktok
        {
            get
            {
                return ConfigurationManager.AppSettings["Tiktok"];
            }
        }
        public static string redirect_login_url
        {
            get
            {
                return ConfigurationManager.AppSettings["redirect_login_url"];
            }
        }
        public static string time1
        {
            get
            {
                return ConfigurationManager.AppSettings["time1"];
            }
        }
        public static string time2
        {
            get
            {
                return ConfigurationManager.AppSettings["time2"];
            }
        }
        public static string time3
        {
            get
            {
                return ConfigurationManager.AppSettings["time3"];
            }
        }
        public static string getTotalItem
        {
            get
            {
                // The property name starts lower-case but the key it reads is "GetTotalItem". The
                // same applies to listDual and listDualValue, which read "ListDual" and
                // "ListDualValue". Renaming a key in the config file must match these exact
                // spellings.
                return ConfigurationManager.AppSettings["GetTotalItem"];
            }
        }
        public static string listDual
        {
            get
            {
                return ConfigurationManager.AppSettings["ListDual"];
            }
        }
        public static string listDualValue
        {
            get
            {
                return ConfigurationManager.AppSettings["ListDualValue"];
            }
        }
        public static string MediaVersion
        {
            get
            {
                return ConfigurationManager.AppSettings["MediaVersion"];
            }
        }
        public static string ItuneUrl
        {
            get
            {
                return ConfigurationManager.AppSettings["ItuneUrl"];
            }
        }
        public static string GooglePlayUrl
        {
            get
            {
                return ConfigurationManager.AppSettings["GooglePlayUrl"];
            }
        }
        public static string ItuneCDN
        {
            get
            {
                return ConfigurationManager.AppSettings["ItuneCDN"];
            }
        }
        public static string GooglePlayCDN
        {
            get
            {
                return ConfigurationManager.AppSettings["GooglePlayCDN"];
            }
        }
        public static string GraphApiUrl
        {
            get
            {
                return ConfigurationManager.AppSettings["GraphApiUrl"];
            }
        }
        public static string ClientId
        {
            get
            {
                // Reads the key "client_id", not "ClientId". Constants uses this value as the
                // api_key query parameter of the billing addresses.
                return ConfigurationManager.AppSettings["client_id"];
            }
        }
        public static string AgencyId
        {
            get
            {
                return ConfigurationManager.AppSettings["AgencyId"];
            }
        }
        public static string ConnectString
        {
            get
            {
                return ConfigurationManager.AppSettings["ConnectString"];
            }
        }
        public static string ConnectStringToEvent
        {
            get
            {
                return ConfigurationManager.AppSettings["ConnectStringToEvent"];
            }
        }
        public static string FacebookAppId
        {
            get
            {
                return ConfigurationManager.AppSettings["FacebookAppId"];
            }
        }
        public static string FanpageId
        {
            get
            {
                return ConfigurationManager.AppSettings["FanpageId"];
            }
        }
        public static string CacheType
        {
            get
            {
                return ConfigurationManager.AppSettings["CacheType"];
            }
        }
        public static bool EnableDataCaching
        {
            get
            {
                // Defaults to false when the key is missing, and the && short-circuit keeps
                // bool.Parse from seeing null. A present value must be "true" or "false" in any
                // letter case, or bool.Parse throws FormatException.
                return ConfigurationManager.AppSettings["EnableDataCaching"] != null && bool.Parse(ConfigurationManager.AppSettings["EnableDataCaching"]);
            }
        }
        public static string PrefixGlobalCache
        {
            get
            {
                // A fixed literal rather than a setting, so it is the same in every deployment
                // regardless of the config file.
                return "_dev";
            }
        }
        public static string service_id
        {
            get
            {
                return ConfigurationManager.AppSettings["service_id"];
            }
        }
        public static string client_login_url
        {
            get
            {
                return ConfigurationManager.AppSettings["client_login_url"];
            }
        }
        public static string client_register_url
        {
            get
            {
                return ConfigurationManager.AppSettings["client_register_url"];
            }
        }
        public static string secure_secret
        {
            get
            {
                return ConfigurationManager.AppSettings["secure_secret"];
            }
        }
        /// <summary>
        /// Returned as text, so the caller must convert it to a number and handle a missing key or
        /// an unparsable value.
        /// </summary>
        public static string ImageMaxLengthUpload
        {
            get
            {
                return ConfigurationManager.AppSettings["ImageMaxLengthUpload"];
            }
        }
    }
}
