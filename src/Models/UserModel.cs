/*
 * User record returned by the API. Basarili and Mesaj also carry login or registration outcomes
 * set by ServiceManager.
 */
using System.Collections.Generic;

namespace BelsaNor.Models
{
    public class UserModel
    {
        public string id { get; set; }
        public string adsoyad { get; set; }
        public string Eposta { get; set; }
        public string KullaniciAdi { get; set; }
        public bool Basarili { get; set; }
        public string Mesaj { get; set; }
        
        public List<string> TakipEdilenler { get;  set; }

        public List<string> TakipEdenler { get; set; }
    }
}
