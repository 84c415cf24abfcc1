using Xamarin.Forms;

namespace BelsaNor.Controls
{
    /// <summary>
    /// <see cref="Label"/> class wrapper for applying Kalin Italik Font.
    /// </summary>
    public class KalinItalikFontLabel : Label
    {
        /// <summary>
        /// Initialize <see cref="KalinItalikFontLabel"/> object.
        /// </summary>
        public KalinItalikFontLabel()
        {
            // On Android the text after '#' must match the family name inside the font file, or
            // the font is not applied.
            FontFamily = Device.RuntimePlatform == Device.Android
              ? "Fonts/MyriadPro-BoldIt.otf#Myriad Pro"
              : "Fonts/MyriadPro-BoldIt.otf";
             
        }
    }
}
