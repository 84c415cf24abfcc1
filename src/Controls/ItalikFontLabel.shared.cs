using Xamarin.Forms;

namespace BelsaNor.Controls
{
    /// <summary>
    /// <see cref="Label"/> class wrapper for applying Italik Font.
    /// </summary>
    public class ItalikFontLabel : Label
    {
        /// <summary>
        /// Initialize <see cref="ItalikFontLabel"/> object.
        /// </summary>
        public ItalikFontLabel()
        {
            // Android resolves the font by asset path plus the family name after '#'; other
            // platforms use the path only.
            FontFamily = Device.RuntimePlatform == Device.Android
              ? "Fonts/MyriadPro-It.otf#Myriad Pro"
              : "Fonts/MyriadPro-It.otf";
             
        }
    }
}
