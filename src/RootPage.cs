using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using BelsaNor.Helper;
using BelsaNor.Models;
using BelsaNor.Provider;
using BelsaNor.ViewModels;
using BelsaNor.Views;
using Xamarin.Forms;

namespace BelsaNor
{
    /// <summary>
    /// The app's navigation page. Tab pages replace what is shown; UyeProfil and YeniBilgi are
    /// pushed on top. Son, SayfaBaslik and RefreshVarMi describe the page on screen.
    /// </summary>
    public class RootPage : NavigationPage
    {
        public static MenuType Son;
        public static string SayfaBaslik;
        public static bool RefreshVarMi;

        class Durum
        {
            public MenuType Son;
            public string SayfaBaslik;
            public bool RefreshVarMi;
        }

        static readonly ConditionalWeakTable<Page, Durum> durumlar = new ConditionalWeakTable<Page, Durum>();

        static readonly Dictionary<MenuType, string> basliklar = new Dictionary<MenuType, string>
        {
            { MenuType.Anasayfa, "Anasayfa" },
            { MenuType.Kesfet, "Keşfet" },
            { MenuType.Yeni, "Yeni Yükle" },
            { MenuType.YeniBilgi, "Yeni Gönderi" },
            { MenuType.Profilim, "Profilim" },
            { MenuType.Giris, "Giriş Yap" }
        };

        public RootPage()
        {
            // A popped page gives the screen back to the one below, so its values come back too.
            Popped += (s, e) =>
            {
                if (CurrentPage != null && durumlar.TryGetValue(CurrentPage, out var durum))
                {
                    Son = durum.Son;
                    SayfaBaslik = durum.SayfaBaslik;
                    RefreshVarMi = durum.RefreshVarMi;
                }
            };
        }

        public static async Task NavigateAsync(MenuType tip, bool animated)
        {
            // Signing out forgets the stored password and platform (the e-mail stays to fill the
            // sign-in form) and shows the home page signed out.
            if (tip == MenuType.Cikis)
            {
                ServiceManager.OturumuKapat(CustomSettings.UserName);
                CustomSettings.Password = "";
                CustomSettings.Platform = "";
                App.girisYapan = null;
                tip = MenuType.Anasayfa;
            }

            // The three values are set before the page is built: TopBar, BottomBar and the
            // pages' refresh subscriptions read them in their constructors.
            Son = tip;
            SayfaBaslik = tip == MenuType.UyeProfil ? UyeProfilViewModel.secilenUye.Isim : basliklar[tip];
            RefreshVarMi = tip == MenuType.Anasayfa || tip == MenuType.Kesfet || tip == MenuType.UyeProfil;

            Page sayfa;
            switch (tip)
            {
                case MenuType.Kesfet: sayfa = new KesfetPage(); break;
                case MenuType.Yeni: sayfa = new ResimYuklePage(); break;
                case MenuType.Profilim: sayfa = new ProfilDuzenlePage(); break;
                case MenuType.Giris: sayfa = new LoginPage(); break;
                case MenuType.UyeProfil: sayfa = new UyeProfilPage(); break;
                case MenuType.YeniBilgi: sayfa = new YeniGonderiPage(); break;
                default: sayfa = new AnasayfaPage(); break;
            }
            durumlar.Add(sayfa, new Durum { Son = Son, SayfaBaslik = SayfaBaslik, RefreshVarMi = RefreshVarMi });

            var navigation = Application.Current.MainPage.Navigation;
            await navigation.PushAsync(sayfa, animated);
            if (tip != MenuType.UyeProfil && tip != MenuType.YeniBilgi)
            {
                foreach (var eski in navigation.NavigationStack.ToList())
                {
                    if (eski != sayfa)
                        navigation.RemovePage(eski);
                }
            }
        }
    }
}
