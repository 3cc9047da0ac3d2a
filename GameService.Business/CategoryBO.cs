/*
 * Fetches categories from the news API: a list for a game and type, with the URL built by hand,
 * and one category's details through BaseBO.GetData.
 */
using GameService.Core;
using GameService.Models;
using System;
using System.Collections.Generic;
using Utils.Logs;

namespace GameService.Business
{
    public class CategoryBO
    {

        public static ApiResponse<List<CategoryModel>> GetListByGame(int gameid, int type = 1)
        {
            try
            {
                // The type is 1 when the caller leaves it out. Both values are integers, so the
                // query needs no escaping.
                string url = string.Format("{0}/category/listbytype?gameid={1}&type={2}", Config.GameNewsAPI, gameid, type);
                var response = Utils.UrlTools.Request(url, "GET", null);
                var result = Utils.UrlTools.FromJson<ApiResponse<List<CategoryModel>>>(response);
                return result;
            }
            catch (Exception ex)
            {
                // Any request or parse failure is logged and turned into an empty ApiResponse
                // rather than thrown.
                Logger.Error(ex);
                return new ApiResponse<List<CategoryModel>>();
            }
        }
        public static ApiResponse<CategoryModel> GetInfo(int categoryid)
        {
            return BaseBO.GetData<CategoryModel>("category/detail", new Dictionary<string, string>() { { "categoryid", categoryid.ToString() } });
        }
    }
}
