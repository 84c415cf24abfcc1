/*
 * Body sent to GonderiKaydet: image names returned by the uploads, the text, the user id and the
 * player id.
 */
using System.Collections.Generic;

namespace BelsaNor.Models
{
    public class YeniGonderiModel
    {
        public List<string> resimler { get; set; }
        public string Aciklama { get; set; }
        public string id { get; set; }
        public string PlayerID { get; set; }
    }
}
