/*
 * Builds the page header: a title from RootPage.SayfaBaslik, then up to two 35-wide icon columns
 * appended on the right. What appears depends on static RootPage and App state read once in the
 * constructor, so a bar reflects the page state at the moment it is created. Most taps act only by
 * sending MessagingCenter messages from the App instance; editing the profile pushes a page
 * instead.
 */
using System;
using FFImageLoading.Forms;
using BelsaNor.Models;
using BelsaNor.ViewModels;
using BelsaNor.Views;
using Xamarin.Forms;

namespace BelsaNor.Controls
{

	public class TopBar:Grid
	{
		public TopBar()
		{
            // Sets the row on the bar itself, so it lands in row 0 of whatever Grid it is added
            // to.
            Grid.SetRow(this, 0);
            // The "AnaRenk" resource must be present and hold a Color for this cast.
            BackgroundColor = (Color)Application.Current.Resources["AnaRenk"];
            VerticalOptions = LayoutOptions.StartAndExpand;
            HorizontalOptions = LayoutOptions.FillAndExpand;
            Padding = new Thickness(10,15);
            RowSpacing = 0;
            ColumnSpacing = 1;
            ColumnDefinitions = new ColumnDefinitionCollection()
                {                                       
                    new ColumnDefinition{ Width=GridLength.Star},
                };

            var lblbaslik = new NormalFontLabel()
            {
                Text = RootPage.SayfaBaslik,
                TextColor = Color.White,
                FontSize = 22,
                Margin = new Thickness(5, 0, 0, 0),
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetColumn(lblbaslik, 0);
            
            Children.Add(lblbaslik);

            if(RootPage.Son==MenuType.UyeProfil && App.girisYapan!=null)
            {
                // The column is added before placing the icon, so Count-1 below is the new column;
                // with both icons the profile one sits in column 1 and refresh in column 2.
                ColumnDefinitions.Add(new ColumnDefinition { Width = 35 });
                var img = new CachedImage
                {
                    WidthRequest = 35,
                    HeightRequest = 35,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                var tapm = new TapGestureRecognizer
                {
                    NumberOfTapsRequired = 1
                };
                // Needs UyeProfilViewModel.secilenUye set whenever Son is UyeProfil; ids are
                // compared as text. Someone else's profile gets a follow toggle, one's own gets an
                // edit icon.
                if (UyeProfilViewModel.secilenUye.UserId.ToString() != App.girisYapan.id)
                {
                    // The icon shows the follow state only as of construction; TakipDegistir just
                    // sends a message and does not change it here.
                    img.Source = App.girisYapan.TakipEdilenler.Contains(UyeProfilViewModel.secilenUye.UserId.ToString()) ? "takipcikar.png" : "takipet.png";
                    tapm.Tapped += TakipDegistir;
                }
                else
                {
                    img.Source = "edituser.png";
                    tapm.Tapped += ProfilDuzenle;
                }
                img.GestureRecognizers.Add(tapm);
                Grid.SetColumn(img, ColumnDefinitions.Count-1);
                Children.Add(img);
            }
            // Checked separately from the profile block, so a bar can carry both icons.
            if(RootPage.RefreshVarMi)
            {
                ColumnDefinitions.Add(new ColumnDefinition { Width = 35 });
                var img = new CachedImage
                {
                    WidthRequest = 35,
                    HeightRequest = 35,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Source = "refresh.png"
                };
                var tapm = new TapGestureRecognizer
                {
                    NumberOfTapsRequired = 1
                };
                tapm.Tapped += Refreshtap_Tapped;
                img.GestureRecognizers.Add(tapm);
                Grid.SetColumn(img, ColumnDefinitions.Count-1);
                Children.Add(img);
            }
        }
        private void Menuac_Tapped(object sender, EventArgs e)
        {
            MessagingCenter.Send((App)Application.Current, "MenuAc");
            
        }
        private void Refreshtap_Tapped(object sender, EventArgs e)
        {
             // The message name is the page's MenuType name plus "Refresh", e.g. "KesfetRefresh",
             // the same form ShareItem sends after a delete.
             MessagingCenter.Send((App)Application.Current, RootPage.Son.ToString()+"Refresh");
        }
        private void TakipDegistir(object sender, EventArgs e)
        {
            MessagingCenter.Send((App)Application.Current, "TakipDegistir");
        }
        private void ProfilDuzenle(object sender, EventArgs e)
        {
            // PushAsync is started on the main thread and not awaited.
            Device.BeginInvokeOnMainThread(() =>
            {

                Application.Current.MainPage.Navigation.PushAsync(new ProfilDuzenlePage());

            });
           
        }
    }
}
