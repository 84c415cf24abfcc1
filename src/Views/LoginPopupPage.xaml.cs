/*
 * Popup page whose two tab handlers switch ViewM.Tur between "Giris" and "Kayit" and then call
 * ViewM.TurDegisti, while a third tap handler closes the popups.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Rg.Plugins.Popup.Extensions;

namespace BelsaNor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPopupPage
    {
        public LoginPopupPage()
        {
            InitializeComponent();
        }

        private void GirisSekme_Tapped(object sender, EventArgs e)
        {
            // Returning early when the value is already set keeps repeated taps on the active tab
            // from calling TurDegisti again.
            if (ViewM.Tur == "Giris")
                return;

            ViewM.Tur = "Giris";
            ViewM.TurDegisti();
        }
        private void KayitSekme_Tapped(object sender, EventArgs e)
        {
            if (ViewM.Tur == "Kayit")
                return;

            ViewM.Tur = "Kayit";
            ViewM.TurDegisti();
        }
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Pops the whole popup stack, not only this page.
            Navigation.PopAllPopupAsync();
        }
    }
}
