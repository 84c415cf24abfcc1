using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace BelsaNor.Views
{
    /// <summary>
    /// Spinner shown above the page while a request runs; closed with PopAllPopupAsync.
    /// </summary>
    public class LoadingPopupPage : PopupPage
    {
        public LoadingPopupPage()
        {
            Content = new ActivityIndicator
            {
                IsRunning = true,
                Color = (Color)Application.Current.Resources["AnaRenk"],
                WidthRequest = 45,
                HeightRequest = 45,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
        }
    }
}
