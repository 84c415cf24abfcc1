/*
 * Credentials and device player id sent to the GirisYap endpoint.
 */
namespace BelsaNor.Models
{
    public class GirisYapModel
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string PlayerID { get; set; }
    }
}
