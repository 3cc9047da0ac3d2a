/*
 * Two-string input whose date is held as text, not parsed.
 */
namespace GameService.Models.GameEvent
{
    public class InputMobileModel
    {
        public string em { get; set; }
        public string date { get; set; }
    }
}
