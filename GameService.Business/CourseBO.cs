/*
 * Reads a page of courses and a single course by id, both as GET calls through BaseBO.GetData on
 * lms paths.
 */
using GameService.Models;
using System.Collections.Generic;

namespace GameService.Business
{
    public class CourseBO
    {
        /// <summary>
        /// By default this asks for the first page of six courses. The game id comes from Config,
        /// not from the caller.
        /// </summary>
        public static ApiResponse<List<CourseListModel>> GetList(int pageindex = 1, int pagesize = 6)
        {
            return BaseBO.GetData<List<CourseListModel>>("lms/getcourselist", new Dictionary<string, string>() { { "gameid", GameService.Core.Config.GameId.ToString() }, { "pageindex", pageindex.ToString() }, { "pagesize", pagesize.ToString() } });
        }

        public static ApiResponse<CourseModel> GetCourseInfo(int id)
        {
            return BaseBO.GetData<CourseModel>("lms/getcourseinfo", new Dictionary<string, string>() { { "id", id.ToString() } });
        }
    }
}
