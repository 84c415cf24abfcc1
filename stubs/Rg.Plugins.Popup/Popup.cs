// Stand-in for the Rg.Plugins.Popup package (not served here): popup pages kept on a stack of
// their own above the app's pages; every call may come from any thread and runs on the main one.
// Showing the stack is the renderer's work (here the phone stand-in's).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
    }
}

namespace Rg.Plugins.Popup.Services
{
    public class PopupNavigation
    {
        public static PopupNavigation Instance { get; } = new PopupNavigation();

        readonly List<PopupPage> yigin = new List<PopupPage>();

        public IReadOnlyList<PopupPage> PopupStack => yigin;

        public Task PushAsync(PopupPage page) => AnaIsParcacigi(() => yigin.Add(page));

        public Task PopAllAsync() => AnaIsParcacigi(() => yigin.Clear());

        static Task AnaIsParcacigi(Action is_)
        {
            var bitti = new TaskCompletionSource<bool>();
            Device.BeginInvokeOnMainThread(() =>
            {
                is_();
                bitti.SetResult(true);
            });
            return bitti.Task;
        }
    }
}

namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtension
    {
        public static Task PushPopupAsync(this INavigation navigation, PopupPage page, bool animate = true)
            => PopupNavigation.Instance.PushAsync(page);

        public static Task PopAllPopupAsync(this INavigation navigation, bool animate = true)
            => PopupNavigation.Instance.PopAllAsync();
    }
}
