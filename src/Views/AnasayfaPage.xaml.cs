/*
 * Shows a loading spinner and rebuilds the page's scroll area from its view model when app-wide
 * messages arrive. The refresh subscription set in the constructor lasts for the page's lifetime.
 * The content-swap subscription on "IcerikYenile" exists only between appearing and disappearing.
 * Both bind data only when GirisYapildi is true.
 */
using BelsaNor.Views;
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelsaNor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AnasayfaPage : ContentPage
    {
        /// <summary>
        /// One spinner instance is reused for every refresh, and its colour comes from the
        /// "AnaRenk" application resource.
        /// </summary>
        ActivityIndicator loading = new ActivityIndicator()
        {
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            IsRunning = true,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            Color= (Color)Application.Current.Resources["AnaRenk"],
            WidthRequest=45,
            HeightRequest=45,
        };
        public AnasayfaPage()
        {
            
            InitializeComponent();

            // This subscription is made once per page instance. Its message name is built from
            // RootPage.Son plus "Refresh"; the page it replaces stops listening first.
            MessagingCenter.Unsubscribe<App>(Application.Current as App, $"{RootPage.Son}Refresh");
            MessagingCenter.Subscribe<App>(Application.Current as App, $"{RootPage.Son}Refresh", (sender) =>
            {
                // Children are changed on the main thread, because the message may be sent from
                // any thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    // The old content is cleared first, so the spinner replaces it rather than
                    // stacking under it.
                    xScroll.Children.Clear();
                    xScroll.Children.Add(loading);
                    if (ViewModel.GirisYapildi)
                    {
                        ViewModel.BindData();
                    }

                });

            });
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // This handler puts the view model's stck into the scroll area in place of the
            // spinner.
            MessagingCenter.Subscribe<App>(Application.Current as App, "IcerikYenile", (sender) =>
            {
                // If the swap throws, the exception is swallowed and the scroll area keeps what it
                // held.
                try
                {
                    xScroll.Children.Clear();
                    xScroll.Children.Add(ViewModel.stck);

                }
                catch (Exception)
                {


                }

            });
            if (ViewModel.GirisYapildi)
            {
                ViewModel.BindData();
            }
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Removing this handler stops a hidden page from swapping its content.
            MessagingCenter.Unsubscribe<App>(Application.Current as App, "IcerikYenile");
        }
    }
}
