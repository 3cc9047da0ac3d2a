/*
 * Flat course record with pricing, media, status and study time; unlike CourseModel it has no
 * lesson list, join reasons, schedule or registration fields.
 */
using System;

namespace GameService.Models
{
    public class CourseListModel
    {
        public Int64 ROWNUMBER { get; set; }
        public int Id { get; set; }
        public int GameId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string CourseContent { get; set; }
        public string CourseDetail { get; set; }
        public string ImageUrl { get; set; }
        public String VideoUrl { get; set; }
        /// <summary>
        /// Both prices are whole ints, so fractional amounts cannot be held.
        /// </summary>
        public int PriceOld { get; set; }
        public int Price { get; set; }
        public int Status { get; set; }
        public string StudyTime { get; set; }
        public DateTime CreatedDate { get; set; }
    }
}
