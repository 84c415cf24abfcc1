/*
 * Rebuilds the page's scroll area from messages sent on the application object. A refresh message,
 * named from RootPage.Son, shows a loading spinner and asks the view model to bind data again.
 * While the page is visible, a "KesfetIcerikYenile" message replaces the scroll content with the
 * view model's stck view.
 */
using System;
using BelsaNor.Helper;
using BelsaNor.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelsaNor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KesfetPage
    {

        #region Fields
        /// <summary>
        /// One spinner instance is reused on every refresh, and its colour comes from the "AnaRenk"
        /// application resource when the page is built.
        /// </summary>
        ActivityIndicator loading = new ActivityIndicator { HorizontalOptions=LayoutOptions.CenterAndExpand, IsRunning=true, VerticalOptions=LayoutOptions.CenterAndExpand, Color=(Color)Application.Current.Resources["AnaRenk"], WidthRequest = 45,HeightRequest=45 };
        #endregion

        #region Constructor
        public KesfetPage()
        {
            InitializeComponent();
            // The message name is built from RootPage.Son, so this page only reacts to the refresh
            // sent for that value. The page it replaces stops listening first.
            MessagingCenter.Unsubscribe<App>(Application.Current, RootPage.Son.ToString() + "Refresh");
            MessagingCenter.Subscribe(Application.Current, RootPage.Son.ToString() + "Refresh", (App sender) =>
            {
               // Moves the UI changes onto the main thread, since the message may be sent from
               // another thread.
               Device.BeginInvokeOnMainThread(() =>
                {
                    xScroll.Children.Clear();
                    xScroll.Children.Add(loading);
                    ViewModel.BindData();
                });
            });
        }
        #endregion
        #region Override Methods
        protected override void OnAppearing()
        {
            base.OnAppearing();
            MessagingCenter.Subscribe(Application.Current, "KesfetIcerikYenile", (App sender) => {
                try
                {
                    // Clears the spinner or earlier content before adding the view model's stack.
                    xScroll.Children.Clear();
                    xScroll.Children.Add(ViewModel.stck);

                }
                catch (Exception)
                {
                }

            });
           // Runs after the content subscription, so that listener is already in place when
           // binding starts.
           ViewModel.BindData();

        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Matches the subscription in OnAppearing, so each visible period has one content
            // listener.
            MessagingCenter.Unsubscribe<App>(Application.Current, "KesfetIcerikYenile");
            
        }
        #endregion
    }

}
