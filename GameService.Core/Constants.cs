/*
 * Holds fixed key strings for session and cookie entries, plus properties that assemble billing
 * request addresses from Config values. The address properties take Config.GraphApiUrl and append
 * a path and query carrying Config.ClientId as api_key and a fixed lang of "vi". Config is read
 * again on every access. NewsType numbers the news categories.
 */
namespace GameService.Core
{
    public class Constants
    {
        public const string SESSION_ADMIN_NAME = "ses_adminName";
        public const string SESSION_ADMIN_ID = "ses_adminId";
        public const string SESSION_ADMIN_ISADMIN = "ses_adminIsAdmin";
        public const string SESSION_ADMIN_FULLNAME = "ses_adminFullName";
        public const string SESSION_ADMIN_PERMISSION = "ses_adminPermission";
        /// <summary>
        /// Cookie names are fixed literals. Changing one means the cookies already held by browsers
        /// under the old name are no longer found.
        /// </summary>
        public const string COOKIE_USER_ID = "TruyKich_5A48058D-A58A-4608-843E-D7BF7ED97A65";
        public const string COOKIE_USER_GO_ID = "TruyKich_8CC020D9-7064-4AAA-94CA-1445F589E7E1";
        public const string COOKIE_USER_GO_NAME = "TruyKich_C7483290-B59A-415F-99D0-FA100168116F";
        public const string COOKIE_USER_PUBLIC_NAME = "TruyKich_BDC216CC-B24F-4788-9900-9FCE7BCE923A";
        public const string COOKIE_USER_ACCESSTOKEN = "TruyKich_4BB27807-B003-451C-B6F2-4C926E527063";
        public const string COOKIE_USER_CLAN_ID = "TruyKich_f0366e167544060c398017931710f0c6";
        public const string COOKIE_USER_CUDIEM_REGISTER_ID = "TruyKich_6399dc10484b62549d55cf460e43f411";
        public const string SESSION_TRACKING_DOMAIN = "SESSION_TRACKING_DOMAIN";
        public const string SESSION_TRACKING_URL_REFERRER = "SESSION_TRACKING_UrlReferrer";
        public const string SESSION_TRACKING_KEY = "SESSION_TRACKING_KEY";
        public const string SESSION_TRACKING_IS_DOWNLOAD = "SESSION_TRACKING_IS_DOWNLOAD";
        public const string SESSION_TRACKING_IS_VIEW = "SESSION_TRACKING_IS_VIEW";
        public const string SESSION_UTM_SOURCE = "SESSION_UTM_SOURCE";
        public const string SESSION_UTM_URL_REFERRER = "SESSION_UTM_URL_REFERRER";
        public const string SESSION_UTM_URL_DESTINATION = "SESSION_UTM_URL_DESTINATION";
        public const string SESSION_UTM_MEDIUM = "SESSION_UTM_MEDIUM";
        public const string SESSION_UTM_CAMPAIGN = "SESSION_UTM_CAMPAIGN";
        public const string SESSION_REGREFERER = "SESSION_REGREFERER";
        public const string MIRALIO_USER_ID = "MIRALIO_USER_ID";
        public const string MIRALIO_USER_NAME = "MIRALIO_USER_NAME";
        public const string MIRALIO_ACCESS_TOKEN = "MIRALIO_ACCESS_TOKEN";
        public const string MIRALIO_VCOIN_PAYMENT = "MIRALIO_VCOIN_PAYMENT";
        /// <summary>
        /// Plain concatenation, so GraphApiUrl must end with "/" or the path is glued onto its last
        /// segment. If GraphApiUrl is null, concatenation treats it as empty and a relative path is
        /// returned. ClientId is inserted without URL encoding, and a null ClientId gives an empty
        /// api_key. UrlDeduct, UrlUserActiveTelco and UrlUserGetBalance follow the same pattern
        /// with other paths.
        /// </summary>
        public static string UrlGetCardtype
        {
            get
            {
                return Config.GraphApiUrl + string.Format("billingapi/server/get_card_type.aspx?api_key={0}&lang={1}", Config.ClientId, "vi");
            }
        }
        public static string UrlDeduct
        {
            get
            {
                return Config.GraphApiUrl + string.Format("billingapi/server/from_scoin.aspx?api_key={0}&lang={1}", Config.ClientId, "vi");
            }
        }
        public static string UrlUserActiveTelco
        {
            get
            {
                return Config.GraphApiUrl + string.Format("billingapi/server/from_card2scoin.aspx?api_key={0}&lang={1}", Config.ClientId, "vi");
            }
        }
        public static string UrlUserGetBalance
        {
            get
            {
                return Config.GraphApiUrl + string.Format("billingapi/server/get_balance.aspx?api_key={0}&lang={1}", Config.ClientId, "vi");
            }
        }

        /// <summary>
        /// The first member is explicitly 1, so SuKien is implicitly 2, and 0 is not a named value.
        /// Stored or transmitted numbers depend on this order, so new members should be added at
        /// the end.
        /// </summary>
        public enum NewsType
        {
            TinTuc = 1,
            SuKien,
        }
    }
}
