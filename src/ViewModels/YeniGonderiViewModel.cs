/*
 * Backs the new-post form. Send takes the files held in ResimYuklePage.files, base64-encodes each
 * one and hands them with Aciklama to ServiceManager.Paylas. It navigates to the home page when
 * the reply is "1". While the send runs, IsFormVisible is false, and IsBusy, which is derived from
 * it, is true. SendCommand wraps Send for binding.
 */
using BelsaNor.Interface;
using BelsaNor.Models;
using BelsaNor.Provider;
using BelsaNor.Views;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelsaNor.ViewModels
{
    public class YeniGonderiViewModel : BaseViewModel
    {
        public YeniGonderiViewModel()
        {
            // Starting with an empty string, not null, means an untouched description is sent as
            // "".
            Aciklama = "";
            IsFormVisible = true;
        }

        public async Task Send()
        {
            // Without a network connection, nothing is hidden or sent; only the error toast is
            // shown.
            if (CrossConnectivity.Current.IsConnected)
            {
                IsFormVisible = false;
                // Yields for 200 ms after hiding the form, before the synchronous read-and-encode
                // loop, so the form change can be drawn first.
                await Task.Delay(200);
                try
                {
                    List<string> resimler = new List<string>();
                    // Each file is read fully into memory. Both streams are disposed by the using
                    // blocks before the next file is read.
                    for (int i = 0; i < ResimYuklePage.files.Count; i++)
                    {
                        byte[] Data;
                        using (var memoryStream = new MemoryStream())
                        using (var stream = ResimYuklePage.files[i].GetStream())
                        {
                            stream.CopyTo(memoryStream);
                            Data = memoryStream.ToArray();
                        }
                        // Base64 grows the data by about a third. For example, a 3,000,000-byte
                        // image becomes a 4,000,000-character string.
                        string str = Convert.ToBase64String(Data);

                        resimler.Add(str);
                    }
                    var data = await ServiceManager.Paylas(resimler, Aciklama);
                    // Paylas returns "0" on every failure path, and any reply other than "1" is
                    // treated as failure.
                    if ( data == "1")
                    {
                        DependencyService.Get<IToastMessage>().ShowMessageShort("Başarılı Şekilde Paylaşıldı.");
                        // The toast shows first. Navigation is queued onto the main thread because
                        // this code may resume off it after the awaits.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            RootPage.NavigateAsync(MenuType.Anasayfa, false);
                        });
                    }
                    else
                    {
                        DependencyService.Get<IToastMessage>().ShowMessageShort("İşlem Başarısız.\nTekrar Deneyiniz!!!");
                    }
                }
                catch (Exception)
                {
                    DependencyService.Get<IToastMessage>().ShowMessageShort("İşlem Başarısız.\nTekrar Deneyiniz!!!");
                }
                // Reached after success, failure and exceptions alike, so the form always comes
                // back.
                IsFormVisible = true;
            }
            else
            {
                DependencyService.Get<IToastMessage>().ShowMessage("Ağ Bağlantısı Hatası!!!");
            }
        }
        /// <summary>
        /// Has no backing field. It changes only through IsFormVisible's setter, which raises
        /// change notifications for both properties.
        /// </summary>
        public bool IsBusy { get { return !IsFormVisible; } }
        private bool _IsFormVisible;
        public bool IsFormVisible
        {
            get { return _IsFormVisible; }
            set
            {
                _IsFormVisible = value;
                RaisePropertyChanged("IsFormVisible");
                RaisePropertyChanged("IsBusy");
            }
        }
        public Command SendCommand
        {
            get
            {
                // A new Command is built on every read of this property. The async lambda runs
                // Send without the Command awaiting it.
                return new Command(async () => { await this.Send(); });
            }
        }
        public string Aciklama { get; set; }
    }
}
