/*
 * Fetches banners, wallpaper images and videos for the configured game from the news API, each
 * through a hand-built GET URL whose reply is parsed into an ApiResponse. Every method logs any
 * exception and returns an empty ApiResponse instead of throwing. GetListVideoV2 asks for the same
 * list as GetListVideo. It then rewrites each video's Link to the bare video id when the link
 * matches one of the two recognized forms.
 */
using GameService.Models;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using Utils.Logs;

namespace GameService.Business
{
    public class MediaBO
    {
        public static ApiResponse<List<BannerModel>> GetList(int locationid, string showonurl)
        {
            try
            {
                // Only showonurl is URL-encoded, because it is free text placed inside the query.
                // The other placeholders are integers or config values.
                string url = string.Format("{0}/media/getlistbanner?gameid={1}&location={2}&url={3}", Core.Config.GameNewsAPI, Core.Config.GameId, locationid, HttpUtility.UrlEncode(showonurl));
                var response = Utils.UrlTools.Request(url, "GET", null);
                var result = Utils.UrlTools.FromJson<ApiResponse<List<BannerModel>>>(response);
                return result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return new ApiResponse<List<BannerModel>>();
            }
        }

        public static ApiResponse<List<WallPaperModel>> GetListWallPaper(int cateid, int pageindex, int pagesize)
        {
            try
            {
                // pageindex and pagesize are passed through unchecked.
                string url = string.Format("{0}/media/getlistimage?gameid={1}&categoryid={2}&pageindex={3}&pagesize={4}", Core.Config.GameNewsAPI, Core.Config.GameId, cateid, pageindex, pagesize);
                var response = Utils.UrlTools.Request(url, "GET", null);
                var result = Utils.UrlTools.FromJson<ApiResponse<List<WallPaperModel>>>(response);
                return result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return new ApiResponse<List<WallPaperModel>>();
            }
        }


        public static ApiResponse<List<VideoModel>> GetListVideo(int cateid, int pageindex, int pagesize)
        {
            try
            {
                string url = string.Format("{0}/media/getlistvideo?gameid={1}&categoryid={2}&pageindex={3}&pagesize={4}", Core.Config.GameNewsAPI, Core.Config.GameId, cateid, pageindex, pagesize);
                var response = Utils.UrlTools.Request(url, "GET", null);
                var result = Utils.UrlTools.FromJson<ApiResponse<List<VideoModel>>>(response);
                return result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return new ApiResponse<List<VideoModel>>();
            }
        }
        public static ApiResponse<List<VideoModel>> GetListVideoV2(int cateid, int pageindex, int pagesize)
        {
            try
            {
                string url = string.Format("{0}/media/getlistvideo?gameid={1}&categoryid={2}&pageindex={3}&pagesize={4}", Core.Config.GameNewsAPI, Core.Config.GameId, cateid, pageindex, pagesize);
                var response = Utils.UrlTools.Request(url, "GET", null);
                var result = Utils.UrlTools.FromJson<ApiResponse<List<VideoModel>>>(response);
                // A reply with no Items makes the loop throw, and the catch returns an empty
                // response. The same happens if any Link is null, since Regex.Match rejects null
                // input, so one bad item loses the whole list.
                foreach (VideoModel video in result.Items)
                {
                    //https://www.youtube.com/watch?v=NVzq6v2lzzc
                    //https://youtu.be/NVzq6v2lzzc; a link with neither form stays as it is
                    Match match = Regex.Match(video.Link, "(?:[?&]v=|youtu\\.be/)([^?&#]+)");
                    // The Link is edited in place on the objects in the returned list.
                    if (match.Success) video.Link = match.Groups[1].Value;

                }
                return result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return new ApiResponse<List<VideoModel>>();
            }
        }
    }
}
