/*
 * Builds a card for one shared post: a tappable name at the top, a horizontal strip of images, a
 * description, and a footer with the date, the image count and, for some signed-in users, a delete
 * button. The control keeps no fields; each tap handler gets the post's ShareItemModel back
 * through the TappedEventArgs parameter set when the recognizer was created. Tapping the name
 * stores the post in a static on UyeProfilViewModel and navigates. Tapping an image opens a photo
 * browser at that image. Delete asks for confirmation, calls the service off the UI thread, then
 * sends the current page's refresh message.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BelsaNor.Models;
using BelsaNor.Provider;
using BelsaNor.Views;
using Rg.Plugins.Popup.Extensions;
using Stormlion.PhotoBrowser;
using Xamarin.Forms;

namespace BelsaNor.Controls
{
    public class ShareItem:PancakeView
    {
        public ShareItem(ShareItemModel model)
        {
            CornerRadius=5;
            Padding=new Thickness(10);
            Margin=new Thickness(5);
            BackgroundColor = Color.FromHex("#e6e6e6");
            // Four rows in order: name, image strip, description, footer; only the image row is
            // Star, so it takes whatever height the Auto rows leave.
            var grdr = new Grid
            {
                RowDefinitions = new RowDefinitionCollection() { new RowDefinition { Height = GridLength.Auto }, new RowDefinition { Height = GridLength.Star },    new RowDefinition { Height = GridLength.Auto },new RowDefinition { Height = GridLength.Auto }},
                ColumnDefinitions = new ColumnDefinitionCollection(){new ColumnDefinition(){Width=GridLength.Star}}
            };

            var lblisim = new KalinFontLabel() { HorizontalOptions = LayoutOptions.FillAndExpand, FontSize = 16, TextColor = Color.Black, Text=model.Isim};
            // The whole model rides along as CommandParameter, so ProfilAc can read it from
            // TappedEventArgs.Parameter without the card storing it.
            var tapisim = new TapGestureRecognizer() { CommandParameter = model };
            tapisim.Tapped += ProfilAc;
            lblisim.GestureRecognizers.Add(tapisim);
            Grid.SetRow(lblisim,0);

            // Each element of model.Resimler becomes one item laid out left to right; the 210
            // height request fixes the strip's height.
            var lstresimler = new CollectionView
            {
                ItemsSource = model.Resimler,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 210,
                VerticalOptions = LayoutOptions.FillAndExpand,
                ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal),
                BackgroundColor = Color.White,
                ItemTemplate = new DataTemplate(() => {

                    // The right margin of 20 spaces the images apart in the horizontal strip.
                    var stckt = new StackLayout()
                    {
                        Margin = new Thickness(1, 0, 20, 0)
                    };
                    stckt.BackgroundColor = Color.White;
                    var img = new Image() { VerticalOptions=LayoutOptions.FillAndExpand };
                    // Binding to "." uses the list element itself as the source; ResimAc later
                    // casts this source to UriImageSource, so elements are expected to be absolute
                    // image URLs.
                    img.SetBinding(Image.SourceProperty, ".");

                    TapGestureRecognizer tap = new TapGestureRecognizer();
                    // The parameter is the whole post rather than this one image, so ResimAc can
                    // build a gallery of all of the post's images.
                    tap.CommandParameter = model;
                    tap.SetBinding(Element.ClassIdProperty, ".");
                    tap.Tapped += ResimAc;
                    img.GestureRecognizers.Add(tap);
                    

                    stckt.Children.Add(img);
                    return stckt;
                })
            };
            Grid.SetRow(lstresimler, 1);
            var lblaciklama = new CondencedFontLabel() { HorizontalOptions = LayoutOptions.FillAndExpand, FontSize = 16, TextColor = Color.Black, Text=model.Aciklama };
            
            
            Grid.SetRow(lblaciklama, 2);

            StackLayout stackto = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 5 };

            CondencedFontLabel lbltarih = new CondencedFontLabel() { FontSize = 16, TextColor = Color.Black,Text=model.Tarih};
            KalinFontLabel lblayrac = new KalinFontLabel() { FontSize = 16, TextColor = Color.Black, Text=" - "};
            // Reads Resimler.Count, so Resimler must not be null; for example three images show "3
            // Resim".
            NormalFontLabel lblresimsayisi = new NormalFontLabel() { FontSize = 16, TextColor = Color.Black,Text=model.Resimler.Count.ToString()+" Resim"};
            
            stackto.Children.Add(lbltarih);
            stackto.Children.Add(lblayrac);
            stackto.Children.Add(lblresimsayisi);
            // The delete button is added only for a signed-in user who owns the post (UserId
            // compared as text, so UserId 42 matches id "42") or whose id is "1" or "2".
            if (App.girisYapan!=null)
            {
                if(model.UserId.ToString ()==App.girisYapan.id || App.girisYapan.id=="1" || App.girisYapan.id=="2")
                {
                    // EndAndExpand pushes the button to the right end of the horizontal footer,
                    // after the date and count labels.
                    var frmsil = new PancakeView
                    {
                        CornerRadius=5,
                        Padding = new Thickness(10,5),
                        BackgroundColor = Color.Red,
                        HorizontalOptions = LayoutOptions.EndAndExpand,
                        Content =  new CondencedFontLabel
                        {
                            Text = "SİL",
                            TextColor = Color.White,
                            FontSize = 16,
                            HorizontalOptions = LayoutOptions.CenterAndExpand
                        }
                    };
                    var tap = new TapGestureRecognizer{ CommandParameter = model };
                    tap.Tapped += PaylasimSil;
                    frmsil.GestureRecognizers.Add(tap);
                    stackto.Children.Add(frmsil);
                }
            }
            



            
            Grid.SetRow(stackto, 3);

            grdr.Children.Add(lblisim);
            grdr.Children.Add(lstresimler);
            grdr.Children.Add(lblaciklama);
            
            grdr.Children.Add(stackto);
            Content = grdr;
        }
        private void PaylasimSil(object sender, EventArgs e)
        {
            // Parameter is the model attached as CommandParameter when the button was built.
            ShareItemModel secili = (ShareItemModel)((TappedEventArgs)e).Parameter;
            
            Device.BeginInvokeOnMainThread(async () =>
            {
                // DisplayAlert returns true only for the first button, so the delete goes ahead
                // only on "Evet".
                if (await Application.Current.MainPage.DisplayAlert("Silme Onayı", "Paylaşımı Silmek İstediğinize Emin Misiniz?", "Evet", "Hayır"))
                {
                    // The loading popup stays up until PopAllPopupAsync below, which removes every
                    // popup on the stack, not just this one.
                    await Application.Current.MainPage.Navigation.PushPopupAsync(new LoadingPopupPage());
                    // The service call runs on a pool thread and the task is discarded, so the
                    // handler returns without waiting for it.
                    _ = Task.Run(async () =>
                    {
                        // The awaited result is a bool; only true triggers a refresh.
                        var result = await ServiceManager.PaylasimSil(secili.UserId, secili.ShareId);
                        
                        // Closing the popup and the refresh touch the UI, so they go back to the
                        // main thread.
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            await Application.Current.MainPage.Navigation.PopAllPopupAsync();
                            if(result)
                            {
                                // The message name is the current page's MenuType name plus
                                // "Refresh", e.g. "AnasayfaRefresh"; it matches what TopBar's
                                // refresh icon sends, so a successful delete reloads the list the
                                // same way.
                                MessagingCenter.Send((App)Application.Current, RootPage.Son.ToString() + "Refresh");
                            }
                        });
                       
                    });
                    
                }
               
            });
            
        }
        private void ProfilAc(object sender, EventArgs e)
        {
            // The selected post goes into a static field shared app-wide; TopBar reads
            // secilenUye.UserId on the profile page to choose its icon.
            ViewModels.UyeProfilViewModel.secilenUye =(ShareItemModel)((TappedEventArgs)e).Parameter;
            RootPage.NavigateAsync(Models.MenuType.UyeProfil, false);
        }

        private void ResimAc(object sender, EventArgs e)
        {
            // For a tap recognizer, sender is the view it is attached to, here the tapped Image.
            var img = (Image)sender;
            var pht = new List<Photo>();
            var gonderi = (ShareItemModel)((TappedEventArgs)e).Parameter;

            // Every image of the post goes into the gallery in Resimler order, each titled with
            // the post's description.
            foreach(var item in gonderi.Resimler)
            {
                pht.Add(new Photo{URL=item,Title=gonderi.Aciklama});
            }

            // StartIndex is the position of the tapped image's URL, e.g. tapping the third image
            // gives 2; FindIndex returns the first match, so a repeated URL opens at its first
            // copy, and -1 when nothing matches.
            new PhotoBrowser
            {
                Photos = pht,
                ActionButtonPressed = a => { PhotoBrowser.Close(); },
                EnableGrid = true,
                StartIndex = pht.FindIndex(x => x.URL == ((UriImageSource)img.Source).Uri.AbsoluteUri)
            }.Show();
        }
    }
}
