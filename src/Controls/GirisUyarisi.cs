/*
 * Prompt panel shown in place of a page that needs a login. It stacks three auto-height rows: a
 * message, a tappable rounded button and an ad slot. Tapping the button navigates to
 * MenuType.Giris.
 */
using BelsaNor.Models;
using BelsaNor.Views;
using System;
using Xamarin.Forms;

namespace BelsaNor.Controls
{
    public class GirisUyarisi : Grid
    {
        public GirisUyarisi()
        {
            this.VerticalOptions = LayoutOptions.CenterAndExpand;
            this.HorizontalOptions = LayoutOptions.FillAndExpand;
            this.Padding = 10;
            this.RowSpacing = 20;

            // There are three auto rows, one for each child added below, so each child takes only
            // the height it needs.
            this.RowDefinitions = new RowDefinitionCollection { new RowDefinition { Height = GridLength.Auto }, new RowDefinition { Height = GridLength.Auto }, new RowDefinition { Height = GridLength.Auto } };

            KalinFontLabel oLabel = new KalinFontLabel
            {
                Text = "Bu sayfayı kullanabilmeniz için giriş yapmanız gerekiyor."
                ,
                HorizontalTextAlignment = TextAlignment.Center
                ,
                FontSize = 20
            };
            Grid.SetRow(oLabel, 0);
            this.Children.Add(oLabel);

            // The button is a PancakeView holding a label. The tap recognizer is attached to the
            // PancakeView, so a tap anywhere in its padding also counts.
            PancakeView oBorder = new PancakeView
            {
                Padding = new Thickness(10, 15)
                ,
                BackgroundColor = (Color)Application.Current.Resources["AnaRenk"],
                CornerRadius = 5
                ,
                Content = new KalinFontLabel
                {
                    Text = "GİRİŞ YAP / KAYIT OL",
                    TextColor = Color.White,
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontSize = 18
                }
            };

            // A single tap is enough to trigger navigation.
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.NumberOfTapsRequired = 1;
            tapGestureRecognizer.Tapped += Tiklandi_Tapped;
            oBorder.GestureRecognizers.Add(tapGestureRecognizer);
            Grid.SetRow(oBorder, 1);
            this.Children.Add(oBorder);

            // The ad slot fills row 2 at AdControlView's fixed 50-unit height.
            AdControlView ad = new AdControlView();
            Grid.SetRow(ad, 2);
            this.Children.Add(ad);
        }

        /// <summary>
        /// Navigation is started without being awaited. The false argument is passed as in the
        /// other navigation calls.
        /// </summary>
        private void Tiklandi_Tapped(object sender, EventArgs e)
        {
            RootPage.NavigateAsync(MenuType.Giris, false);
        }
    }
}
