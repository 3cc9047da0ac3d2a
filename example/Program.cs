using System;
using System.IO;
using System.Web.Hosting;
using GameService.Business;

namespace Example
{
    /// <summary>
    /// Does the web host's part, an ASP.NET application domain over this folder (Web.config, bin/),
    /// then makes the calls a news page would.
    /// </summary>
    public class Program : MarshalByRefObject
    {
        public static void Main()
        {
            var appDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
            var page = (Program)ApplicationHost.CreateApplicationHost(typeof(Program), "/", appDir);
            page.ShowNews(1);
        }

        public void ShowNews(int categoryid)
        {
            var news = NewsBO.GetListByCategoryId(categoryid);
            Console.WriteLine("Category {0}: {1} news", categoryid, news.TotalRecord);
            foreach (var item in news.Items)
                Console.WriteLine("{0:yyyy-MM-dd}  {1}", item.PublishDate, item.Title);
            var detail = NewsBO.GetDetail(news.Items[0].NewsID).Items;
            Console.WriteLine();
            Console.WriteLine(detail.Title);
            Console.WriteLine(detail.Content);
        }
    }
}
