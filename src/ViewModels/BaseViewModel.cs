using System.ComponentModel;

namespace BelsaNor.ViewModels
{
    /// <summary>
    /// Base of the page view models: property change notice and the signed-in state that pages
    /// bind to show their content or GirisUyarisi.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public bool GirisYapildi
        {
            get { return App.girisYapan != null; }
        }

        public bool GirisYapilmadi
        {
            get { return !GirisYapildi; }
        }
    }
}
