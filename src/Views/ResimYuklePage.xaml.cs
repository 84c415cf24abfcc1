/*
 * Collects up to four photos, each picked from the gallery or taken with the camera, and shows
 * them in four image slots with remove buttons, letting the user move on once at least one is
 * present. The static list files is the shared state: the gallery and camera handlers append to
 * it, the remove handler deletes from it by index, and ResimleriAyarla redraws every slot from it
 * after each change. The static file holds only the latest pick or shot before it is appended.
 */
using System;
using System.Threading.Tasks;
using BelsaNor.Controls;
using BelsaNor.Interface;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.Generic;

using BelsaNor.Models;
namespace BelsaNor.Views
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class ResimYuklePage : ContentPage
    {
        /// <summary>
        /// List order decides the slot order, so the first entry always shows in resim1; a new page
        /// instance starts it empty again.
        /// </summary>
        public static List<MediaFile> files;
        static public MediaFile file;

        public ResimYuklePage()
        {
            InitializeComponent();
            files = new List<MediaFile>();
        }

        private void TapMenu_Tapped(object sender, System.EventArgs e)
        {
            Navigation.PopAsync();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await CrossMedia.Current.Initialize();

            // Redraws the slots from whatever files holds each time the page comes back into view.
            ResimleriAyarla();
        }

        async void BtnResimSec_Tapped(object sender, System.EventArgs e)
        {
            file = null;

            try
            {
                await Task.Delay(300);
                await CrossMedia.Current.Initialize();

                // Picking from the gallery needs no camera, only a device that supports picking.
                if (!CrossMedia.Current.IsPickPhotoSupported)
                {
                    await DisplayAlert("Galeri Hatası", "Galeri Açılamıyor. Uygulama izinlerini kontrol ediniz..", "Tamam");
                    return;
                }

                file = await CrossMedia.Current.PickPhotoAsync(new PickMediaOptions()
                {
                    PhotoSize = PhotoSize.Small
                });

            }
            catch (System.Exception ex)
            {
                file = null;

                Device.BeginInvokeOnMainThread(() =>
                {
                    DependencyService.Get<IToastMessage>().ShowMessage("Resim Seçilemedi! Hata:\n" + ex.Message);
                });
            }

            // Runs even after the first catch, where file was reset to null, so a failed or
            // cancelled pick ends at the null check below.
            try
            {
				if (file == null)
				{
					
					return;
				}

                files.Add(file);
                ResimleriAyarla();
            }
            catch (System.Exception ex)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    DependencyService.Get<IToastMessage>().ShowMessage("Resim Seçilemedi! Hata:\n" + ex.Message);
                });
            }

        }
		void ResimleriAyarla()
		{
			System.GC.Collect();

			// The add buttons hide once four photos are held, which keeps files within the four
			// slots drawn below.
			buttons.IsVisible = files.Count < 4;
			btnResimSil1.IsVisible = resim1.IsVisible = files.Count > 0;
			btnResimSil2.IsVisible = resim2.IsVisible = files.Count > 1;
			btnResimSil3.IsVisible = resim3.IsVisible = files.Count > 2;
			btnResimSil4.IsVisible = resim4.IsVisible = files.Count > 3;


			if (files.Count > 0)
			{
                // The lambda reads files[0] and opens a new stream each time the image source
                // loads, so the slot shows whatever file is first at that moment.
                resim1.Source = ImageSource.FromStream(() =>
                {
                    return files[0].GetStream();
                });
			}
			if (files.Count > 1)
			{
				resim2.Source = ImageSource.FromStream(() =>
				{
					return files[1].GetStream();
				});
			}
			if (files.Count > 2)
			{
				resim3.Source = ImageSource.FromStream(() =>
				{
					return files[2].GetStream();
				});
			}
			if (files.Count > 3)
			{
				resim4.Source = ImageSource.FromStream(() =>
				{
					return files[3].GetStream();
				});
			}

			// Moves the add buttons to the grid cell given by the count: 0 photos gives row 0
			// column 0, 1 gives row 0 column 1, 2 gives row 2 column 0, and 3 gives row 2 column
			// 1.
			buttons.SetValue(Grid.RowProperty, files.Count >= 2 ? 2 : 0);
			buttons.SetValue(Grid.ColumnProperty, files.Count % 2);

		}

        async void BtnResimCek_Tapped(object sender, System.EventArgs e)
        {
            file = null;

            try
            {
                // Without camera permission, a toast is shown and permission is requested once; if
                // it is still not granted, the method returns with nothing added.
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Camera);

                if (status != PermissionStatus.Granted)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        DependencyService.Get<IToastMessage>().ShowMessage("Kamera izni gerekmektedir!!");
                    });

                    var permission = await CrossPermissions.Current.RequestPermissionsAsync(new Permission[]
                    {
                        Permission.Camera,
                    });

                    if (permission[Permission.Camera] != PermissionStatus.Granted)
                        return;
                }

                await CrossMedia.Current.Initialize();

                if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
                {
                    await DisplayAlert("Kamera Hatası", "Kamera Kullanılamıyor.", "Tamam");
                    return;
                }

                // The name is built from the current time down to milliseconds, and the photo is
                // also saved to the device album.
                file = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions { Name = "resim" + DateTime.Now.ToString("ddMMyyyyHHmmssfff") + ".jpg", SaveToAlbum = true, PhotoSize = PhotoSize.Small });

            }
            catch (Exception ex)
            {
                file = null;

                Device.BeginInvokeOnMainThread(() =>
                {
                    DependencyService.Get<IToastMessage>().ShowMessage("Resim Çekilemedi! Hata:\n" + ex.Message);
                });

            }

            // File is null here after a permission denial, a missing camera, a cancelled shot or
            // an exception.
            if (file == null)
                return;

            files.Add(file);
            ResimleriAyarla();

        }

        void BtnResimSil_Tapped(object sender, System.EventArgs e)
        {
            try
            {
                // The tap parameter is converted to a list index, and removing shifts later photos
                // down one slot; a failed conversion or an out-of-range index is caught and
                // ignored, and the page is redrawn either way.
                files.RemoveAt(Convert.ToInt32(((TappedEventArgs)e).Parameter));
            }
            catch (Exception)
            {

            }
            ResimleriAyarla();
        }
		void ileri_Tapped(object sender, System.EventArgs e)
		{
			// Moving on needs at least one photo; otherwise only a toast is shown.
			if (files.Count > 0)
				RootPage.NavigateAsync(MenuType.YeniBilgi,false);
			else
				DependencyService.Get<IToastMessage>().ShowMessage("En az 1 adet resim yüklemelisiniz");
		}

    }
}
