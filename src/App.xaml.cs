using BelsaNor.Helper;
using BelsaNor.Models;
using BelsaNor.Provider;
using BelsaNor.Views;
using Plugin.Connectivity;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelsaNor
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        /// <summary>
        /// The signed-in member; null while signed out.
        /// </summary>
        public static UserModel girisYapan;

        /// <summary>
        /// Push id sent with requests; no push SDK is served, so it stays unset.
        /// </summary>
        public static string OneSignalPlayerId;

        public App()
        {
            InitializeComponent();

            if (CrossConnectivity.Current.IsConnected)
                MainPage = new RootPage();
            else
                MainPage = new InternetHata();
        }

        protected override async void OnStart()
        {
            if (MainPage is InternetHata)
                return;

            // A stored sign-in signs the member in again; refused, the app stays signed out.
            switch (CustomSettings.Platform)
            {
                case "m":
                    await ServiceManager.GirisYap(new GirisYapModel { UserName = CustomSettings.UserName, Password = CustomSettings.Password, PlayerID = OneSignalPlayerId });
                    break;
                case "f":
                case "g":
                    await ServiceManager.KayitOl(new KayitOlModel { eposta = CustomSettings.UserName, tur = CustomSettings.Platform, PlayerID = OneSignalPlayerId });
                    break;
            }
            RootPage.NavigateAsync(MenuType.Anasayfa, false);
        }
    }
}
