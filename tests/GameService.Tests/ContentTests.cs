using System.Collections.Generic;
using System.Linq;
using GameService.Business;
using GameService.Models;
using Xunit;

namespace GameService.Tests
{
    public class ContentTests
    {
        private static readonly WebHost Host = WebHost.Shared;

        /// <summary>
        /// Reduces a news page to its ids in order, so one assert checks both which items came back
        /// and how they are sorted.
        /// </summary>
        private static int[] NewsIds(ApiResponse<List<NewsListModel>> response)
        {
            return response.Items.Select(n => n.NewsID).ToArray();
        }

        [Fact]
        public void Categories()
        {
            var list = Host.Run<ApiResponse<List<CategoryModel>>>(a => CategoryBO.GetListByGame(1, 2));
            Assert.Equal(new[] { 3, 4 }, list.Items.Select(c => c.CategoryId));
            var info = Host.Run<ApiResponse<CategoryModel>>(a => CategoryBO.GetInfo(2));
            Assert.Equal("Events", info.Items.Name);
        }

        [Fact]
        public void Courses()
        {
            // Page 2 of size 2 over the 4 courses gives row numbers 3 and 4, while TotalRecord
            // still counts all 4.
            var page = Host.Run<ApiResponse<List<CourseListModel>>>(a => CourseBO.GetList(2, 2));
            Assert.Equal(new[] { 3, 1 }, page.Items.Select(c => c.Id));
            Assert.Equal(new long[] { 3, 4 }, page.Items.Select(c => c.ROWNUMBER));
            Assert.Equal(4, page.TotalRecord);
            var course = Host.Run<ApiResponse<CourseModel>>(a => CourseBO.GetCourseInfo(4));
            Assert.Equal("Teams", course.Items.Title);
            // Single fails unless the course has exactly one lesson.
            Assert.Equal("Roles", course.Items.CourseLesson.Single().Title);
        }

        [Fact]
        public void GameSettingsOfTheConfiguredGameOnly()
        {
            var configs = Host.Run<ApiResponse<List<GameConfigModel>>>(a => GameBO.GetListConfig());
            // Only game 1's settings come back. Each is joined as name and value so that one
            // comparison checks both.
            Assert.Equal(new[] { "download:http://127.0.0.1/download", "hotline:0900000000" }, configs.Items.Select(c => c.Name + ":" + c.ContentData));
        }

        [Fact]
        public void NewsLists()
        {
            // Page 1 of size 3 holds the three newest of the four records. This list route drops
            // Content, so no item has any.
            var plain = Host.Run<ApiResponse<List<NewsListModel>>>(a => NewsBO.GetListByCategoryId(1, 1, 3));
            Assert.Equal(new[] { 14, 13, 12 }, NewsIds(plain));
            Assert.Equal(4, plain.TotalRecord);
            Assert.All(plain.Items, n => Assert.Null(n.Content));

            // Page 2 of size 3 over those four holds only the oldest record, and this route keeps
            // its Content.
            var withContent = Host.Run<ApiResponse<List<NewsListModel>>>(a => NewsBO.GetListByCategoryIdContent(1, 2, 3));
            Assert.Equal("<p>Season one opens today.</p>", withContent.Items.Single().Content);

            // News 13 is left out, and the rest keep their newest-first order.
            var other = Host.Run<ApiResponse<List<NewsListModel>>>(a => NewsBO.GetListOtherByCategoryId(1, 13));
            Assert.Equal(new[] { 14, 12, 11 }, NewsIds(other));

            // Pin 1 gives 14 and 11; the extra last argument narrows that to 11 alone.
            var pinned = Host.Run<ApiResponse<List<NewsListModel>>>(a => NewsBO.GetListByCateAndPiority(1, 1, 6, 1));
            Assert.Equal(new[] { 14, 11 }, NewsIds(pinned));
            var pinnedFirstPriority = Host.Run<ApiResponse<List<NewsListModel>>>(a => NewsBO.GetListByCateAndPiority(1, 1, 6, 1, 1));
            Assert.Equal(new[] { 11 }, NewsIds(pinnedFirstPriority));
        }

        [Fact]
        public void NewsDetail()
        {
            var detail = Host.Run<ApiResponse<NewsListModel>>(a => NewsBO.GetDetail(12));
            Assert.Equal("New map", detail.Items.Title);
            Assert.Equal("<p>A new map is out.</p>", detail.Items.Content);
            // An unknown id gives null Items and TotalRecord 0 rather than an error.
            var missing = Host.Run<ApiResponse<NewsListModel>>(a => NewsBO.GetDetail(999));
            Assert.Null(missing.Items);
            Assert.Equal(0, missing.TotalRecord);
        }

        [Fact]
        public void Media()
        {
            var banners = Host.Run<ApiResponse<List<BannerModel>>>(a => MediaBO.GetList(1, "/news"));
            Assert.Equal(new[] { 1, 2 }, banners.Items.Select(b => b.BannerId));
            var homeBanners = Host.Run<ApiResponse<List<BannerModel>>>(a => MediaBO.GetList(1, "/"));
            Assert.Equal(new[] { 1 }, homeBanners.Items.Select(b => b.BannerId));

            // Page 2 of size 2 over three wallpapers holds only the third.
            var wallpapers = Host.Run<ApiResponse<List<WallPaperModel>>>(a => MediaBO.GetListWallPaper(3, 2, 2));
            Assert.Equal(new[] { 3 }, wallpapers.Items.Select(w => w.WallPaperId));
            Assert.Equal(3, wallpapers.TotalRecord);

            var videos = Host.Run<ApiResponse<List<VideoModel>>>(a => MediaBO.GetListVideo(4, 1, 10));
            Assert.Equal("https://www.youtube.com/watch?v=NVzq6v2lzzc&t=5", videos.Items[0].Link);
            // The V2 call gives each link as its video id alone, so the first link above becomes
            // NVzq6v2lzzc.
            var videoIds = Host.Run<ApiResponse<List<VideoModel>>>(a => MediaBO.GetListVideoV2(4, 1, 10));
            Assert.Equal(new[] { "NVzq6v2lzzc", "abcDEF12345", "sharedID123", "featuredID1" }, videoIds.Items.Select(v => v.Link));
        }
    }
}
