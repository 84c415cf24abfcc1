/*
 * Blank view with a fixed height of 50, stretched across the width.
 */
using Xamarin.Forms;
namespace BelsaNor.Controls
{
    public class AdControlView : Xamarin.Forms.View
    {
        public AdControlView()
        {
            this.HeightRequest = 50;
            this.HorizontalOptions = LayoutOptions.FillAndExpand;
        }
    }
}
