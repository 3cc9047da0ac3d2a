// Stand-in for the game's content API (Config.GameNewsAPI, under /api): categories, courses,
// game settings, news and media, taken from data.json by the query, with no fixed answers.
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace StandIns
{
    public partial class Server
    {
        private void AddContentRoutes()
        {
            routes["/api/category/listbytype"] = (q, b) => List(Rows("categories").Where(r => Is(r, "GameId", q["gameid"]) && Is(r, "CatType", q["type"])), q);
            routes["/api/category/detail"] = (q, b) => Detail("categories", "CategoryId", q["categoryid"]);
            routes["/api/lms/getcourselist"] = (q, b) => List(Rows("courses").Where(r => Is(r, "GameId", q["gameid"])), q);
            routes["/api/lms/getcourseinfo"] = (q, b) => Detail("courses", "Id", q["id"]);
            routes["/api/game/getlistconfig"] = (q, b) => List(Rows("configs").Where(r => Is(r, "GameId", q["gameid"])), q, "GameId");
            routes["/api/news/listbycate"] = (q, b) => List(News(q), q, "Content");
            routes["/api/news/listbycatecontent"] = (q, b) => List(News(q), q);
            routes["/api/news/listnewsother"] = (q, b) => List(News(q).Where(r => !Is(r, "NewsID", q["newsid"])), q, "Content");
            routes["/api/news/listbycatev2"] = (q, b) => List(News(q).Where(r => AnyOr(r, "Pin", q["pin"]) && AnyOr(r, "Priority", q["priority"])), q, "Content");
            routes["/api/news/detail"] = (q, b) => Detail("news", "NewsID", q["id"]);
            routes["/api/media/getlistbanner"] = (q, b) => List(Rows("banners").Where(r => Is(r, "GameId", q["gameid"]) && Is(r, "Location", q["location"]) && ((string)r["ShowOnUrl"] == "" || Is(r, "ShowOnUrl", q["url"]))), q);
            routes["/api/media/getlistimage"] = (q, b) => List(Media("wallpapers", q), q);
            routes["/api/media/getlistvideo"] = (q, b) => List(Media("videos", q), q);
        }

        private IEnumerable<JObject> News(NameValueCollection q)
        {
            return Rows("news").Where(r => Is(r, "CategoryId", q["categoryid"]));
        }

        private IEnumerable<JObject> Media(string kind, NameValueCollection q)
        {
            return Rows(kind).Where(r => Is(r, "GameId", q["gameid"]) && Is(r, "CategoryId", q["categoryid"]));
        }

        private static bool Is(JObject row, string field, string value)
        {
            return (string)row[field] == value;
        }

        // -1 means any value.
        private static bool AnyOr(JObject row, string field, string value)
        {
            return value == "-1" || Is(row, field, value);
        }

        // The records that match, newest first where they carry a date, numbered, cut to the page.
        private static object List(IEnumerable<JObject> rows, NameValueCollection q, params string[] leftOut)
        {
            var all = rows.OrderByDescending(r => (DateTime?)(r["PublishDate"] ?? r["CreatedDate"])).Select(r => (JObject)r.DeepClone()).ToList();
            for (var i = 0; i < all.Count; i++)
            {
                all[i]["RowNumber"] = i + 1;
                foreach (var field in leftOut) all[i].Remove(field);
            }
            var page = Int(q, "pageindex", 1);
            var size = Int(q, "pagesize", all.Count);
            return new { Items = all.Skip((page - 1) * size).Take(size), TotalRecord = all.Count, CurrentPage = page, PageSize = size };
        }

        private object Detail(string kind, string key, string value)
        {
            var row = Rows(kind).FirstOrDefault(r => Is(r, key, value));
            return new { Items = row, TotalRecord = row == null ? 0 : 1, CurrentPage = 1, PageSize = 1 };
        }
    }
}
