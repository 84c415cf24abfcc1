/*
 * Content page whose layout comes from XAML compiled at build time, with no added logic.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelsaNor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InternetHata : ContentPage
    {
        public InternetHata()
        {
            InitializeComponent();
        }
    }
}
