/*
 * Profile fields read from a Facebook response, with snake_case names mapped to properties.
 */
using Newtonsoft.Json;

namespace BelsaNor.Models
{
    public class FacebookProfileModel 
    {
        public string Email { get; set; }
        [JsonProperty("last_name")]
        public string LastName { get; set; }
        [JsonProperty("first_name")]
        public string FirstName { get; set; }
    }
}
