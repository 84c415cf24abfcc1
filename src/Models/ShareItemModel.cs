/*
 * One shared post: its id, the owner's id, text fields and a list of image strings.
 */
using System.Collections.Generic;

namespace BelsaNor.Models
{
    public class ShareItemModel
    {
        public int ShareId { get; set; }
        public int UserId { get; set; }
        public string Isim { get; set; }
        public string Aciklama { get; set; }
        public List<string> Resimler { get; set; }
        public string Tarih { get; set; }
    }
}
