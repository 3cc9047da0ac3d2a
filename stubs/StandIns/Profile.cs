// Stand-in for the profile API (updateprofile_url): keeps each posted profile, for a test to read.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace StandIns
{
    public partial class Server
    {
        public readonly List<JObject> Profiles = new List<JObject>();

        private void AddProfileRoutes()
        {
            routes["/spa/users/updateprofile"] = (q, b) =>
            {
                Profiles.Add(JObject.Parse(b));
                return new { status = true };
            };
        }
    }
}
