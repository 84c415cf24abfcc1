/*
 * Name, icon and colour strings for one sign-in provider entry.
 */
namespace BelsaNor.Models
{
    public class AuthNetwork
    {
        public string Name { get; set; }
        public string Icon { get; set; }
        public string Background { get; set; }
        public string Foreground { get; set; }
    } 
}
