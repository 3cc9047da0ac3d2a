/*
 * Sends a user's profile-update model as JSON, serialized by Newtonsoft, in a POST to the URL set
 * in the updateprofile_url app setting, and ignores the reply.
 */
using Newtonsoft.Json;
using GameService.Models;
using System.Web;
using Utils;

namespace GameService.Business
{
    /// <summary>
    /// UserBO
    /// </summary>
    public class UserBO
    {
        public static void LogUserInfo(UserInEventUpdateProfileInfo model)
        {
            var requestUrl = System.Configuration.ConfigurationManager.AppSettings["updateprofile_url"];

            UrlTools.RequestJson(requestUrl, method: "POST", data : JsonConvert.SerializeObject(model));
        }

  
    }
}
