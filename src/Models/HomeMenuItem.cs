/*
 * One menu entry: icon, title and the MenuType it navigates to.
 */
namespace BelsaNor.Models
{
    public class HomeMenuItem
    {
        public HomeMenuItem()
        {
        }
        public string Icon { get; set; }
        public MenuType MenuType { get; set; }
        public string Title { get; set; }
    }
}
