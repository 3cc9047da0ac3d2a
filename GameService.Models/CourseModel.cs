/*
 * Full course record that adds lessons, reasons to join, a schedule, an address, participants and
 * a registration link to the list shape; LessonInfo holds one lesson's title and description.
 */
using System;
using System.Collections.Generic;

namespace GameService.Models
{
    public class CourseModel
    {
        public Int64 ROWNUMBER { get; set; }
        public int Id { get; set; }
        public int GameId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string CourseContent { get; set; }
        /// <summary>
        /// Lessons and join reasons are lists that stay null unless a caller assigns them.
        /// </summary>
        public List<LessonInfo> CourseLesson { get; set; }
        /// <summary>
        /// CourseWhyJoin is a single string kept next to the WhyJoinData list, and nothing here
        /// keeps the two in step.
        /// </summary>
        public string CourseWhyJoin { get; set; }
        public List<string> WhyJoinData { get; set; }
        public string CourseDetail { get; set; }
        public string ImageUrl { get; set; }
        public String VideoUrl { get; set; }
        public int PriceOld { get; set; }
        public int Price { get; set; }
        public string RegisterLink { get; set; }
        public string Schedules { get; set; }
        public string StudyTime { get; set; }
        public string Address { get; set; }
        public string Participants { get; set; }
        public int Status { get; set; }
        public DateTime CreatedDate { get; set; }
    }

    public class LessonInfo
    {
        public string Title { get; set; }
        public string Description { get; set; }

    }
}
