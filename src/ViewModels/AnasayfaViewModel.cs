using BelsaNor.Controls;
using BelsaNor.Models;
using BelsaNor.Provider;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelsaNor.ViewModels
{
    /// <summary>
    /// Home feed: the posts of the followed members and the user's own, built into stck; the
    /// page is told by "IcerikYenile" when stck is ready.
    /// </summary>
    public class AnasayfaViewModel : BaseViewModel
    {
        public StackLayout stck;

        protected virtual Task<List<ShareItemModel>> PaylasimlariGetir()
        {
            return ServiceManager.GetHome();
        }

        protected virtual string IcerikMesaji
        {
            get { return "IcerikYenile"; }
        }

        public async Task BindData()
        {
            var paylasimlar = await PaylasimlariGetir();

            stck = new StackLayout() { Spacing = 5 };

            foreach (var item in paylasimlar)
            {
                stck.Children.Add(new ShareItem(item));
                stck.Children.Add(new AdControlView());
            }

            if (paylasimlar.Count == 0)
            {
                stck.Children.Add(new KalinFontLabel()
                {
                    Text = "Bir gönderi bulunamadı..",
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    FontSize = 18
                });
                stck.VerticalOptions = LayoutOptions.CenterAndExpand;
            }

            Device.BeginInvokeOnMainThread(() =>
            {
                MessagingCenter.Send<App>((App)Application.Current, IcerikMesaji);
            });
        }
    }
}
