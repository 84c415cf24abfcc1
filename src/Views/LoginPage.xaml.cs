/*
 * Code-behind for a login page: tapping either tab sets the view model's Tur to "Giris" or
 * "Kayit", then calls TurDegisti.
 */
using System;
using BelsaNor.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace BelsaNor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {
        public LoginPage()
        {
            InitializeComponent();
        }

        private void GirisSekme_Tapped(object sender, EventArgs e)
        {
            // Tapping the tab that is already active returns early, so TurDegisti runs only when
            // the mode actually changes.
            if (ViewModel.Tur == "Giris")
                return;
            // Tur is assigned before TurDegisti is called, so that call sees the new mode.
            ViewModel.Tur = "Giris";
            ViewModel.TurDegisti();
        }

        private void KayitSekme_Tapped(object sender, EventArgs e)
        {
            if (ViewModel.Tur == "Kayit")
                return;
            ViewModel.Tur = "Kayit";
            ViewModel.TurDegisti();
        }
    }
}
