namespace GameService.Models.GameEvent
{
    /// <summary>
    /// Image entry where Id is a string and size is text, not numeric.
    /// </summary>
    public class Image
    {
        public int Type { get; set; }
        public string Name { get; set; }
        public string Size { get; set; } // Kích thước tấm ảnh
        public string ThumbURL { get; set; } // Đường dẫn của tấm ảnh v1
        public string URL { get; set; } // Đường dẫn gốc của tấm ảnh 
        public string Id { get; set; }
    }
}
