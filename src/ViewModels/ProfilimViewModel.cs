/*
 * Lets the signed-in user edit their own profile. The constructor copies App.girisYapan into
 * Kullanici, and SaveCommand runs Guncelle. Guncelle checks the required fields and connectivity,
 * then calls ServiceManager.ProfilGuncelle. On success it copies the edited object back. IsBusy
 * controls IsFormVisible, so the form is hidden while a save runs.
 */
using System;
using System.Threading.Tasks;
using BelsaNor.Interface;
using BelsaNor.Models;
using BelsaNor.Provider;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace BelsaNor.ViewModels
{
    /// <summary>
    /// Edits a copy of the signed-in user's profile; App.girisYapan takes the edits only once
    /// they are saved.
    /// </summary>
    public class ProfilimViewModel : BaseViewModel
    {
        private UserModel _kullanici;
        private bool _isbusy;

        public UserModel Kullanici
        {
            get { return _kullanici; }
            set { _kullanici = value;RaisePropertyChanged("Kullanici"); }
        }

        public ProfilimViewModel()
        {
            IsBusy = false;

            // Serializing to JSON and back builds a new UserModel, so edits bound to Kullanici do
            // not change App.girisYapan until a save succeeds.
            Kullanici = JsonConvert.DeserializeObject<UserModel>(JsonConvert.SerializeObject(App.girisYapan));
        }

        public async Task Guncelle()
        {
                // IsNullOrEmpty lets a whitespace-only name or username through; only a null or
                // empty one stops the save before any network check.
                if (string.IsNullOrEmpty(Kullanici.adsoyad) || string.IsNullOrEmpty(Kullanici.KullaniciAdi))
                {
                    DependencyService.Get<IToastMessage>().ShowMessage("İsminiz ve Kullanıcı Adınız Alanlarını Doldurunuz!!");
                    return;
                }

                // When there is no connection, no request is sent; IsBusy never becomes true on
                // this path.
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    try
                    {
                        // Setting IsBusy to true hides the form through IsFormVisible until the
                        // call returns.
                        IsBusy = true;
                        if (await ServiceManager.ProfilGuncelle(Kullanici))
                        {
                            // Only a true result from ProfilGuncelle replaces the stored signed-in
                            // user; on a false result ProfilGuncelle has already shown the reason.
                            App.girisYapan = JsonConvert.DeserializeObject<UserModel>(JsonConvert.SerializeObject(Kullanici));
                            DependencyService.Get<IToastMessage>().ShowMessage("Profiliniz Güncellendi!");

                        }
                        IsBusy = false;
                    }
                    catch (Exception e)
                    {
                        // A thrown exception is shown as a toast, and IsBusy is reset so the form
                        // comes back.
                        DependencyService.Get<IToastMessage>().ShowMessage(e.Message);
                        IsBusy = false;
                    }
                }
                else
                {
                    DependencyService.Get<IToastMessage>().ShowMessage("Ağ Bağlantısı Hatası!!!");
                }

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
                // IsFormVisible is computed from IsBusy and has no setter, so its change is raised
                // here; without it, bindings to IsFormVisible would not update.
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


        public Command SaveCommand
        {
            get
            {
                // Each get returns a new Command whose action awaits Guncelle.
                return new Command(async () =>
                {
                    await Guncelle();
                });
            }
        }

    }
}
