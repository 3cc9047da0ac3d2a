/*
 * Fetches the configuration list for the game set in Config from the news API and parses it as an
 * ApiResponse. On any exception it logs the error and returns an empty response instead of
 * throwing.
 */
using GameService.Core;
using GameService.Models;
using System;
using System.Collections.Generic;
using Utils.Logs;

namespace GameService.Business
{
    public class GameBO
    {
        public static ApiResponse<List<GameConfigModel>> GetListConfig()
        {
            try
            {
                string url = string.Format("{0}/game/getlistconfig?gameid={1}", Config.GameNewsAPI, Config.GameId);
                var response = Utils.UrlTools.Request(url, "GET", null);
                var result = Utils.UrlTools.FromJson<ApiResponse<List<GameConfigModel>>>(response);
                return result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return new ApiResponse<List<GameConfigModel>>();
            }
        }
    }
}
