// Stand-in for the Stormlion.PhotoBrowser package (not served here): Show() opens a modal page
// with the photo at StartIndex, its title, which one of how many, and the action button.
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Stormlion.PhotoBrowser
{
    public class Photo
    {
        public string URL { get; set; }
        public string Title { get; set; }
    }

    public class PhotoBrowser
    {
        public List<Photo> Photos { get; set; }
        public Action<int> ActionButtonPressed { get; set; }
        public bool EnableGrid { get; set; }
        public int StartIndex { get; set; }

        /// <summary>
        /// Only the StartIndex photo is shown, with no swiping and no grid (EnableGrid is ignored),
        /// unlike the real native browser.
        /// </summary>
        public void Show()
        {
            int sira = Math.Max(0, StartIndex);
            var dugme = new Label { Text = "İşlem" };
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) => ActionButtonPressed?.Invoke(sira);
            dugme.GestureRecognizers.Add(tap);
            var sayfa = new ContentPage
            {
                Content = new StackLayout
                {
                    Children =
                    {
                        new Label { Text = Photos[sira].Title },
                        new Label { Text = (sira + 1) + " / " + Photos.Count },
                        new Image { Source = Photos[sira].URL },
                        dugme
                    }
                }
            };
            Device.BeginInvokeOnMainThread(() => Application.Current.MainPage.Navigation.PushModalAsync(sayfa));
        }

        public static void Close()
        {
            Device.BeginInvokeOnMainThread(() => Application.Current.MainPage.Navigation.PopModalAsync());
        }
    }
}
