using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelsaNor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UyeProfilPage : ContentPage
    {
        public UyeProfilPage()
        {
            // The view model named in the XAML starts loading UyeProfilViewModel.secilenUye.
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Subscribed while the page is on screen only; TopBar's follow icon and refresh button
            // and the loaded posts reach the page through these messages.
            MessagingCenter.Subscribe<App>(Application.Current as App, "UyeProfilIcerikYenile", (sender) =>
            {
                xScroll.Children.Clear();
                xScroll.Children.Add(ViewModel.stck);
            });
            MessagingCenter.Subscribe<App>(Application.Current as App, "TakipDegistir", (sender) =>
            {
                ViewModel.TakipDurumDegistir();
            });
            MessagingCenter.Subscribe<App>(Application.Current as App, "UyeProfilRefresh", (sender) =>
            {
                ViewModel.BindData();
            });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MessagingCenter.Unsubscribe<App>(Application.Current as App, "UyeProfilIcerikYenile");
            MessagingCenter.Unsubscribe<App>(Application.Current as App, "TakipDegistir");
            MessagingCenter.Unsubscribe<App>(Application.Current as App, "UyeProfilRefresh");
        }
    }
}
