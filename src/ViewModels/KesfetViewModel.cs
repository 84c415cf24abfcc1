using BelsaNor.Models;
using BelsaNor.Provider;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BelsaNor.ViewModels
{
    /// <summary>
    /// Explore feed: every post, signed in or not; built as the home feed, told by
    /// "KesfetIcerikYenile".
    /// </summary>
    public class KesfetViewModel : AnasayfaViewModel
    {
        protected override Task<List<ShareItemModel>> PaylasimlariGetir()
        {
            return ServiceManager.Kesfet();
        }

        protected override string IcerikMesaji
        {
            get { return "KesfetIcerikYenile"; }
        }
    }
}
