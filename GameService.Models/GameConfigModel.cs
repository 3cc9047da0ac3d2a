/*
 * Named configuration entry whose value lives in the ContentData string.
 */
namespace GameService.Models
{
    public class GameConfigModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string ContentData { get; set; }
    }
}
