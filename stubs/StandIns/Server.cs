// Stand-in for the servers that the business layer calls and that can't be had here, one
// HttpListener on 127.0.0.1 serving the records of data.json: the game's content API
// (ContentApi.cs), sign-in (SignIn.cs), billing (Billing.cs) and the profile API (Profile.cs).
// A path it doesn't know answers 404, as a web server does.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StandIns
{
    public partial class Server : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly JObject data;
        private readonly Dictionary<string, Func<NameValueCollection, string, object>> routes = new Dictionary<string, Func<NameValueCollection, string, object>>();

        public Server(int port)
        {
            data = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json")));
            AddContentRoutes();
            AddSignInRoutes();
            AddBillingRoutes();
            AddProfileRoutes();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 5080;
            using (new Server(port))
            {
                Console.WriteLine("Stand-ins listening on http://127.0.0.1:" + port + "/");
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                var request = context.Request;
                var query = new NameValueCollection(request.QueryString);
                var body = new StreamReader(request.InputStream).ReadToEnd();
                if ((request.ContentType ?? "").StartsWith("application/x-www-form-urlencoded"))
                    query.Add(HttpUtility.ParseQueryString(body));
                Func<NameValueCollection, string, object> route;
                object reply = null;
                // One lock guards the stand-ins' state, which a test's own calls also change.
                lock (routes)
                    if (routes.TryGetValue(request.Url.AbsolutePath.ToLowerInvariant(), out route))
                        reply = route(query, body);
                var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply));
                context.Response.StatusCode = reply == null ? 404 : 200;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private IEnumerable<JObject> Rows(string kind)
        {
            return data[kind].Children<JObject>();
        }

        private static int Int(NameValueCollection query, string name, int fallback = 0)
        {
            int value;
            return int.TryParse(query[name], out value) ? value : fallback;
        }
    }
}
