/*
 * Builds a five-tile bottom navigation bar from three parallel lists: icon names, labels and menu
 * types. The list entries at the same index make up one tile. The tile whose type equals
 * RootPage.Son is drawn in the "AnaRenk" resource colour with white text and gets no tap handler.
 * Every other tile that has a label gets a tap that navigates to its menu type through
 * RootPage.NavigateAsync.
 */
using BelsaNor.Models;
using BelsaNor.Views;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using FFImageLoading.Forms;
namespace BelsaNor.Controls
{
    public class BottomBar : Grid
    {
        /// <summary>
        /// resimler, yazilar and tipler must stay the same length, because the loop walks
        /// resimler.Count and indexes all three lists with the same i.
        /// </summary>
        List<string> resimler, yazilar;
        List<MenuType> tipler;
        public BottomBar()
        {
            // The fourth entry has an empty icon name and an empty label, so that tile gets an
            // image source made of only the prefix and never gets a tap handler.
            resimler = new List<string>() { "anasayfa.png", "arama.png","arti.png","", "user.png" };
            yazilar = new List<string>() { "Anasayfa", "Keşfet", "Yeni Yükle","", "Profilim" };
            tipler = new List<MenuType>() { MenuType.Anasayfa, MenuType.Kesfet, MenuType.Yeni, MenuType.Favoriler, MenuType.Profilim };
            // Places the bar in row 2 of whatever Grid it is added to.
            Grid.SetRow(this, 2);
            this.VerticalOptions = this.HorizontalOptions = LayoutOptions.FillAndExpand;
            // The 1-unit column spacing lets the gray bar background show as thin separators
            // between the tiles.
            this.ColumnSpacing = 1;
            this.BackgroundColor = Color.Gray;
            this.ColumnDefinitions = new ColumnDefinitionCollection()
            {
                new ColumnDefinition{Width=GridLength.Star },
                   new ColumnDefinition{Width=GridLength.Star },
                   new ColumnDefinition{Width=GridLength.Star },
                   new ColumnDefinition{Width=GridLength.Star },
                    new ColumnDefinition{Width=GridLength.Star }
            };
            for (int i = 0; i < resimler.Count; i++)
            {
                // For example, if RootPage.Son is MenuType.Kesfet, tile 1 gets the resource
                // colour, a "byzarama.png" image and white text, while the other tiles are white
                // with "syh"-prefixed images.
                Color oColor = tipler[i] == RootPage.Son ? (Color)Application.Current.Resources["AnaRenk"] : Color.White;
                var oResim = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = oColor,
                    Padding=new Thickness(10),
                     RowSpacing = 1,
                    RowDefinitions = new RowDefinitionCollection { new RowDefinition{Height=GridLength.Star },new RowDefinition{Height=GridLength.Auto }},
                    Children = 
                    { 
                        new CachedImage { Source = (tipler[i]==RootPage.Son?"byz":"syh")+resimler[i], 
                            HeightRequest=30 ,
                            VerticalOptions = LayoutOptions.CenterAndExpand
                        },
                        new CondencedFontLabel { TextColor=tipler[i] == RootPage.Son ? Color.White:Color.Black,
                            Text = yazilar[i], 
                            FontSize = 14,
                            HorizontalOptions=LayoutOptions.CenterAndExpand}
                    }};
                Grid.SetRow(oResim.Children[0], 0);
                Grid.SetRow(oResim.Children[1], 1);
                // Skipping the tile that matches RootPage.Son means tapping it does not navigate
                // to the same target again. Skipping empty labels keeps the blank Favoriler slot
                // inert.
                if (tipler[i] != RootPage.Son && !string.IsNullOrEmpty(yazilar[i]))
                {
                    TapGestureRecognizer tapGesture = new TapGestureRecognizer();
                    // The menu type travels as the CommandParameter and comes back as
                    // TappedEventArgs.Parameter in the handler.
                    tapGesture.CommandParameter = tipler[i];
                    tapGesture.Tapped += TapGesture_Tapped;
                    oResim.GestureRecognizers.Add(tapGesture);
                }

                Grid.SetColumn(oResim, i);
                this.Children.Add(oResim);
            }
        }

        private void TapGesture_Tapped(object sender, EventArgs e)
        {
            // Casts the parameter back to MenuType. The navigation task is started but not
            // awaited.
            RootPage.NavigateAsync((MenuType)((TappedEventArgs)e).Parameter, false);
        }
    }
}
