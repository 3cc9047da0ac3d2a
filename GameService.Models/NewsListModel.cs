/*
 * One news row for lists, tying an item to its category and game, with its publish date, priority,
 * type and event start and end dates.
 */
using System;

namespace GameService.Models
{
    public class NewsListModel
    {
        public long RowNumber { get; set; }
        public int NewsID { get; set; }
        public string Title { get; set; }
        public string ImgURL { get; set; }
        public string VideoUrl { get; set; }
        public string Description { get; set; }
        public string Content { get; set; }
        public byte Type { get; set; }
        public DateTime PublishDate { get; set; }
        public int Priority { get; set; }
        public int CategoryId { get; set; }
        public int GameID { get; set; }
        public string CategoryName { get; set; }
        /// <summary>
        /// The event dates are non-nullable DateTime, so an unset one reads as DateTime.MinValue.
        /// </summary>
        public DateTime EventStartDate { get; set; }
        public DateTime EventEndDate { get; set; }
    }
}
