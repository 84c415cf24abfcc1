using System;
using System.Threading.Tasks;
using BelsaNor.Helper;
using BelsaNor.Interface;
using BelsaNor.Models;
using BelsaNor.Provider;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Xamarin.Forms;

namespace BelsaNor.ViewModels
{
    /// <summary>
    /// Sign-in and register form of LoginPage and LoginPopupPage; Tur ("Giris" or "Kayit") picks
    /// the form, and TurDegisti shows its fields.
    /// </summary>
    public class LoginViewModel : BaseViewModel
    {
        private bool _isbusy;

        /// <summary>
        /// The app's client ids at Facebook and Google, given by the platform head.
        /// </summary>
        public static string FacebookClientId, GoogleClientId;

        public string Tur { get; set; }
        public LoginUser UserAccounts { get; set; }
        public double girisOpacity { get; set; }
        public double kayitOpacity { get; set; }
        public bool girisVisible { get; set; }
        public bool kayitVisible { get; set; }

        public LoginViewModel()
        {
            UserAccounts = new LoginUser();
            Tur = "Giris";
            TurDegisti();
        }

        public void TurDegisti()
        {
            girisVisible = Tur == "Giris";
            kayitVisible = !girisVisible;
            girisOpacity = girisVisible ? 1 : 0.5;
            kayitOpacity = kayitVisible ? 1 : 0.5;
            RaisePropertyChanged("girisVisible");
            RaisePropertyChanged("kayitVisible");
            RaisePropertyChanged("girisOpacity");
            RaisePropertyChanged("kayitOpacity");
        }

        public async Task Giris()
        {
            var u = UserAccounts;
            // The register form also needs the name and the user name; with a field empty nothing
            // is sent and only a notice appears.
            if (string.IsNullOrEmpty(u.Eposta) || string.IsNullOrEmpty(u.Sifre)
                || (Tur == "Kayit" && (string.IsNullOrEmpty(u.AdiSoyadi) || string.IsNullOrEmpty(u.KullaniciAdi))))
            {
                DependencyService.Get<IToastMessage>().ShowMessage("Lütfen Tüm Alanları Doldurunuz!!");
                return;
            }
            if (!CrossConnectivity.Current.IsConnected)
            {
                DependencyService.Get<IToastMessage>().ShowMessage("Ağ Bağlantısı Hatası!!!");
                return;
            }

            IsBusy = true;
            UserModel sonuc = Tur == "Giris"
                ? await ServiceManager.GirisYap(new GirisYapModel { UserName = u.Eposta, Password = u.Sifre, PlayerID = App.OneSignalPlayerId })
                : await ServiceManager.KayitOl(new KayitOlModel { isim = u.AdiSoyadi, KullaniciAdi = u.KullaniciAdi, eposta = u.Eposta, sifre = u.Sifre, tur = "m", PlayerID = App.OneSignalPlayerId });
            IsBusy = false;
            SonucuGoster(sonuc);
        }

        /// <summary>
        /// Signs in with the platform's OAuth2 flow; the account's profile registers the member,
        /// or signs in the one with that e-mail.
        /// </summary>
        void SosyalGiris(string tur, string clientId, string scope, string authorizeUrl, string redirectUrl)
        {
            var oauth = DependencyService.Get<IOAuth2Service>();
            EventHandler<string> basarili = null, hata = null;
            EventHandler iptal = null;
            // One of the three events ends the attempt, so all three handlers go with it.
            void Birak()
            {
                oauth.OnSuccess -= basarili;
                oauth.OnError -= hata;
                oauth.OnCancel -= iptal;
            }
            basarili = async (s, profilJson) =>
            {
                Birak();
                var profil = JsonConvert.DeserializeObject<FacebookProfileModel>(profilJson);
                IsBusy = true;
                var sonuc = await ServiceManager.KayitOl(new KayitOlModel { eposta = profil.Email, isim = profil.FirstName + " " + profil.LastName, tur = tur, PlayerID = App.OneSignalPlayerId });
                IsBusy = false;
                SonucuGoster(sonuc);
            };
            hata = (s, mesaj) =>
            {
                Birak();
                DependencyService.Get<IToastMessage>().ShowMessage("Giriş Yapılamadı. " + mesaj);
            };
            iptal = (s, e) => Birak();
            oauth.OnSuccess += basarili;
            oauth.OnError += hata;
            oauth.OnCancel += iptal;
            oauth.Authenticate(clientId, scope, new Uri(authorizeUrl), new Uri(redirectUrl));
        }

        void SonucuGoster(UserModel sonuc)
        {
            if (sonuc.Basarili)
                RootPage.NavigateAsync(MenuType.Anasayfa, false);
            else
                DependencyService.Get<IToastMessage>().ShowMessage(sonuc.Mesaj);
        }

        public bool IsBusy
        {
            get
            {
                return _isbusy;
            }
            set
            {
                _isbusy = value;
                this.RaisePropertyChanged("IsBusy");
                this.RaisePropertyChanged("IsFormVisible");
            }
        }

        public bool IsFormVisible
        {
            get
            {
                return !IsBusy;
            }
        }

        public Command FbLoginCommand
        {
            get
            {
                return new Command(() => SosyalGiris("f", FacebookClientId, "email public_profile",
                    "https://www.facebook.com/dialog/oauth/", "https://www.facebook.com/connect/login_success.html"));
            }
        }

        public Command GoogleLoginCommand
        {
            get
            {
                return new Command(() => SosyalGiris("g", GoogleClientId, "email profile",
                    "https://accounts.google.com/o/oauth2/auth", "https://accounts.google.com/o/oauth2/approval"));
            }
        }

        public Command LoginCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await Giris();
                });
            }
        }
    }
}
