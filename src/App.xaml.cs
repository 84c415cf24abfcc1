using BelsaNor.Models;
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

            MainPage = new RootPage();
        }

        protected override void OnStart()
        {
            RootPage.NavigateAsync(MenuType.Anasayfa, false);
        }
    }
}
