using System;

namespace GameService.Models
{
    /// <summary>
    /// Media API item in WallPaperModel's shape; serializable like it.
    /// </summary>
    [Serializable]
    public class BannerModel
    {
        public int BannerId { get; set; }
        public int CategoryId { get; set; }
        public string Name { get; set; }
        public string ImgUrl { get; set; }
        public string Link { get; set; }
        public int Type { get; set; }
        public string CatName { get; set; }
        public string Description { get; set; }
    }
}
