/*
 * Serializable wallpaper entry with its category id and name, image URL, link, numeric type and
 * description.
 */
using System;

namespace GameService.Models
{
    [Serializable]
    public class WallPaperModel
    {
        public int WallPaperId { get; set; }
        public int CategoryId { get; set; }
        public string Name { get; set; }
        public string ImgUrl { get; set; }
        public string Link { get; set; }
        /// <summary>
        /// Type is a plain int with no named values here.
        /// </summary>
        public int Type { get; set; }
        public string CatName { get; set; }
        public string Description { get; set; }
    }
}
