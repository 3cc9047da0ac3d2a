/*
 * Property bag for one category: parent and game ids, name, image, page meta tags and free-form
 * content data.
 */
namespace GameService.Models
{
    public class CategoryModel
    {
        public int CategoryId { get; set; }
        public int GameId { get; set; }
        public int ParentId { get; set; }
        /// <summary>
        /// CatType and DataType are short codes whose values are not interpreted here.
        /// </summary>
        public short CatType { get; set; }
        public string Name { get; set; }
        public short DataType { get; set; }
        public string ImgURL { get; set; }
        public string Description { get; set; }
        public string MetaTitle { get; set; }
        public string MetaDescription { get; set; }
        public string MetaKeyword { get; set; }
        public string ImgDescription { get; set; }
        public string ContentData { get; set; }
    }
}
