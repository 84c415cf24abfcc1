/*
 * Registration request sent as-is to KayitOl. eposta, sifre and tur are saved to settings on
 * success.
 */
namespace BelsaNor.Models
{
    public class KayitOlModel
    {
        public string eposta { get; set; }
        public string isim { get; set; }
        public string tur { get; set; }
        public string sifre { get; set; }
        public string PlayerID { get; set; }
        public string KullaniciAdi { get; set; }
    }
}
