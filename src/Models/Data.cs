/*
 * Picture payload with size, URL and silhouette flag; is_silhouette is mapped explicitly.
 */
using Newtonsoft.Json;

namespace BelsaNor.Models
{
    public class Data
    {

        [JsonProperty("is_silhouette")]
        public bool IsSilhouette { get; set; }
        public int Height { get; set; }
        public string Url { get; set; }
        public int Width { get; set; }

    }
}
