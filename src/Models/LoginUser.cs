/*
 * Login form model whose e-mail field starts out as the user name saved in CustomSettings.
 */
using BelsaNor.Helper;
using Xamarin.Forms;

namespace BelsaNor.Models
{
    public class LoginUser 
    {
        public LoginUser()
        {
            // That setting holds whatever the last successful login or registration stored there.
            Eposta = CustomSettings.UserName;
        }
        public string KullaniciAdi { get; set; }
        public string AdiSoyadi { get; set; }
        public string Eposta { get; set; }
        public string Sifre { get; set; }
    }
}
