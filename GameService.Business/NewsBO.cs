/*
 * Fetches news lists and single articles from a remote news service and returns them wrapped in
 * ApiResponse. The first three list methods build a full query URL on Config.GameNewsAPI, send a
 * GET through UrlTools.Request and deserialize the JSON reply. If anything throws, they log the
 * exception and return a default-constructed response instead. GetDetail and
 * GetListByCateAndPiority instead pass a relative path and a parameter dictionary to
 * BaseBO.GetData and catch nothing themselves. No state is kept between calls.
 */
using GameService.Models;
using System.Collections.Generic;
using Newtonsoft.Json;
using System;
using GameService.Core;
using Utils.Logs;
using Utils;

namespace GameService.Business
{
    public class NewsBO
    {
        public static ApiResponse<List<NewsListModel>> GetListByCategoryId(int categoryid, int pageindex = 1, int pagesize = 10)
        {
            try
            {
                // Placeholders follow the argument order, so categoryid 5 with the defaults gives
                // ".../news/listbycate?categoryid=5&pageindex=1&pagesize=10".
                string url = string.Format("{0}/news/listbycate?categoryid={1}&pageindex={2}&pagesize={3}", Config.GameNewsAPI, categoryid, pageindex, pagesize);

                var strResponse = Utils.UrlTools.Request(url, "GET");

                var response = UrlTools.FromJson<ApiResponse<List<NewsListModel>>>(strResponse);

                return response;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                // Callers get an object rather than an exception, so a failed request shows up
                // only in the log.
                return new ApiResponse<List<NewsListModel>>();
            }
        }

        public static ApiResponse<List<NewsListModel>> GetListOtherByCategoryId(int categoryid, int newsid, int pageindex = 1, int pagesize = 10)
        {
            try
            {
                // newsid is the fifth argument and fills {4} at the end of the query, although it
                // is the second parameter of the method.
                string url = string.Format("{0}/news/listnewsother?categoryid={1}&pageindex={2}&pagesize={3}&newsid={4}", Config.GameNewsAPI, categoryid, pageindex, pagesize, newsid);

                var strResponse = Utils.UrlTools.Request(url, "GET");

                var response = UrlTools.FromJson<ApiResponse<List<NewsListModel>>>(strResponse);

                return response;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return new ApiResponse<List<NewsListModel>>();
            }
        }

        public static ApiResponse<List<NewsListModel>> GetListByCategoryIdContent(int categoryid, int pageindex = 1, int pagesize = 10)
        {
            try
            {
                // Same request shape as GetListByCategoryId, but sent to the listbycatecontent
                // endpoint.
                string url = string.Format("{0}/news/listbycatecontent?categoryid={1}&pageindex={2}&pagesize={3}", Config.GameNewsAPI, categoryid, pageindex, pagesize);

                var strResponse = Utils.UrlTools.Request(url, "GET");

                var response = UrlTools.FromJson<ApiResponse<List<NewsListModel>>>(strResponse);

                return response;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return new ApiResponse<List<NewsListModel>>();
            }
        }

        public static ApiResponse<NewsListModel> GetDetail(int newsid)
        {
            // The id goes as a string in the parameter dictionary; how failures surface depends on
            // BaseBO.GetData, since this method has no try block.
            var response = BaseBO.GetData<NewsListModel>("news/detail", new Dictionary<string, string>
            {
                { "id", newsid.ToString()}
            });

            return response;
        }

        /// <summary>
        /// The default page size here is 6, not 10. When pin and priority are left at their
        /// defaults, they are sent literally as "-1".
        /// </summary>
        public static ApiResponse<List<NewsListModel>> GetListByCateAndPiority(int cateid, int pageindex = 1, int pagesize = 6, int pin = -1, int priority = -1)
        {
            var apiResponse = BaseBO.GetData<List<NewsListModel>>("news/listbycatev2", new Dictionary<string, string> {
                { "categoryid", cateid.ToString()},
                { "pageindex", pageindex.ToString()},
                { "pagesize", pagesize.ToString()},
                { "pin", pin.ToString()},
                { "priority", priority.ToString()}
            });
            return apiResponse;
        }
    }
}
