using Xamarin.Forms;

namespace BelsaNor.Controls
{
    /// <summary>
    /// <see cref="Label"/> class wrapper for applying YariKalin Font.
    /// </summary>
    public class YariKalinFontLabel : Label
    {
        /// <summary>
        /// Initialize <see cref="YariKalinFontLabel"/> object.
        /// </summary>
        public YariKalinFontLabel()
        {
            // Android takes the name after '#' as the family to load from this file; other
            // platforms read only the path.
            FontFamily = Device.RuntimePlatform == Device.Android
              ? "Fonts/MyriadPro-Semibold.otf#Myriad Pro Light"
              : "Fonts/MyriadPro-Semibold.otf";
             
        }
    }
}
