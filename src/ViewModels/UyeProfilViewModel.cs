/*
 * Shows another member's profile, picked through the static secilenUye, which must be set before
 * the view model is built. The constructor starts BindData without awaiting it. BindData loads the
 * profile and builds post views with ads into the public stck field. It then sends
 * "UyeProfilIcerikYenile" so a listener can show stck. TakipDurumDegistir asks for confirmation,
 * toggles the follow state through ServiceManager, updates App.girisYapan.TakipEdilenler and
 * reopens the profile menu.
 */
using BelsaNor.Controls;
using BelsaNor.Interface;
using BelsaNor.Models;
using BelsaNor.Provider;
using BelsaNor.Views;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelsaNor.ViewModels
{
    public class UyeProfilViewModel : BaseViewModel
    {
        /// <summary>
        /// Static, so it is shared by every instance; both BindData and TakipDurumDegistir read its
        /// UserId.
        /// </summary>
        public static ShareItemModel secilenUye;
        /// <summary>
        /// A new layout is made on each BindData; it is complete only once the refresh message has
        /// been sent.
        /// </summary>
        public StackLayout stck;
        private bool _isbusy;

        public UyeProfilModel UyeProfil { get; set; }

        public UyeProfilViewModel()
        {
            // The returned task is not awaited, so the constructor returns while loading
            // continues, and exceptions from the task are not observed here.
            BindData();
        }

        public async Task BindData()
        {
            IsBusy = true;

            await Task.Delay(200);

            UyeProfil = await ServiceManager.UyeProfilGetir(secilenUye.UserId);
            // When no profile comes back, the page is popped on the main thread and IsBusy stays
            // true.
            if (UyeProfil == null)
            {
                Device.BeginInvokeOnMainThread(() => {
                    Application.Current.MainPage.Navigation.PopAsync();
                });
                return;
            }

            RaisePropertyChanged("UyeProfil");

            stck = new StackLayout() { Spacing = 5 };

            var lbl = new KalinFontLabel()
            {
                Text = "Bir gönderi bulunamadı..",
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 18
            };
            // Each post is followed by an ad view, so three posts give six children.
            foreach (var item in UyeProfil.Paylasilanlar)
            {
                stck.Children.Add(new ShareItem(item));
                stck.Children.Add(new AdControlView());
            }

            // With no posts, the stack holds only the placeholder label and is centred vertically.
            if (UyeProfil.Paylasilanlar.Count == 0)
            {
                stck.Children.Add(lbl);
                stck.VerticalOptions = LayoutOptions.CenterAndExpand;
            }


            Device.BeginInvokeOnMainThread(() =>
            {
                // This is sent after stck is fully built, so a listener reading stck gets the
                // complete layout.
                MessagingCenter.Send<App>((App)Application.Current, "UyeProfilIcerikYenile");
            });

            IsBusy = false;
        }

        public bool IsBusy
        {
            get
            {
                return _isbusy;
            }
            set
            {
                _isbusy = value;
                this.RaisePropertyChanged("IsBusy");
                this.RaisePropertyChanged("IsFormVisible");
            }
        }

        public bool IsFormVisible
        {
            get
            {
                return !IsBusy;
            }

        }

        public async Task TakipDurumDegistir()
        {

            // The member is unfollowed when their id, as a string, is already in TakipEdilenler;
            // otherwise they are followed.
            bool takipCikar = App.girisYapan.TakipEdilenler.Contains(secilenUye.UserId.ToString());

            // The dialog and the request run inside this main-thread callback, so the returned
            // task completes before the user answers.
            Device.BeginInvokeOnMainThread(async () =>
            {

                bool result = await Application.Current.MainPage.DisplayAlert("Onay", "Kişi " + (takipCikar ? "Takipten Çıkarılacaktır." : "Takip Edilecektir.") + "\nOnaylıyor Musunuz?", "Evet", "Hayır");
                if (!result)
                    return;

                IsBusy = true;
                // Only the follow or unfollow flag is passed; the member id is not sent from here.
                if (await ServiceManager.TakipDurumDegistir(takipCikar))
                {
                    if (takipCikar)
                    {
                        App.girisYapan.TakipEdilenler.Remove(secilenUye.UserId.ToString());
                    }
                    else
                    {
                        App.girisYapan.TakipEdilenler.Add(secilenUye.UserId.ToString());
                    }

                    // On success the page is popped and the UyeProfil menu entry is opened again;
                    // IsBusy is not reset on this path.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        Application.Current.MainPage.Navigation.PopAsync();
                        RootPage.NavigateAsync(MenuType.UyeProfil, false);
                    });
                }
                else
                {
                    DependencyService.Get<IToastMessage>().ShowMessageShort("İşlem Yapılamadı! Tekrar Deneyiniz");

                    IsBusy = false;
                }
            });
        }
    }
}
