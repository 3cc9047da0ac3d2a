using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.Xml.Linq;
using Newtonsoft.Json;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GameService.Tests
{
    /// <summary>
    /// The web app's part: an ASP.NET application domain over a new folder holding example/Web.config,
    /// App_Data and bin/ with the built assemblies. A job runs there inside a request and its result
    /// comes back as JSON, to be asserted in the test's own domain.
    /// </summary>
    public class WebHost
    {
        public static readonly WebHost Shared = new WebHost();

        /// <summary>
        /// stubs/StandIns, on the port that example/Web.config names.
        /// </summary>
        public static readonly StandIns.Server StandIns = new StandIns.Server(new Uri(Setting("GameNewsAPI")).Port);

        private readonly Remote remote;

        public WebHost()
        {
            var baseDir = AppDomain.CurrentDomain.BaseDirectory;
            var appDir = Path.Combine(Path.GetTempPath(), "gameservice-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(appDir, "App_Data"));
            Directory.CreateDirectory(Path.Combine(appDir, "bin"));
            File.Copy(Path.Combine(baseDir, "Web.config"), Path.Combine(appDir, "Web.config"));
            foreach (var file in Directory.GetFiles(baseDir, "*.dll"))
                File.Copy(file, Path.Combine(appDir, "bin", Path.GetFileName(file)));
            remote = (Remote)ApplicationHost.CreateApplicationHost(typeof(Remote), "/", appDir);
        }

        /// <summary>
        /// The job may not capture variables (its delegate crosses domains): it gets args instead.
        /// </summary>
        public T Run<T>(Func<string[], object> job, params string[] args)
        {
            return RunRequest<T>("", job, args);
        }

        public T RunRequest<T>(string query, Func<string[], object> job, params string[] args)
        {
            return JsonConvert.DeserializeObject<T>(remote.Run(query, job, args));
        }

        public static string Setting(string key)
        {
            var webConfig = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Web.config"));
            return webConfig.Descendants("add").Single(e => (string)e.Attribute("key") == key).Attribute("value").Value;
        }

        public class Remote : MarshalByRefObject
        {
            public string Run(string query, Func<string[], object> job, string[] args)
            {
                HttpContext.Current = new HttpContext(new SimpleWorkerRequest("default.aspx", query, new StringWriter()));
                try
                {
                    return JsonConvert.SerializeObject(job(args));
                }
                finally
                {
                    HttpContext.Current = null;
                }
            }

            public override object InitializeLifetimeService()
            {
                return null;
            }
        }
    }
}
