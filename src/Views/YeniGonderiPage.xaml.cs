using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelsaNor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class YeniGonderiPage : ContentPage
    {
        public YeniGonderiPage()
        {
            // The description and PAYLAŞ are bound to YeniGonderiViewModel, which sends the
            // photos picked on ResimYuklePage.
            InitializeComponent();
        }
    }
}
