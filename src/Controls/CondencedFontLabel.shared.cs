using Xamarin.Forms;

namespace BelsaNor.Controls
{
    /// <summary>
    /// <see cref="Label"/> class wrapper for applying Condenced Font.
    /// </summary>
    public class CondencedFontLabel : Label
    {
        /// <summary>
        /// Initialize <see cref="CondencedFontLabel"/> object.
        /// </summary>
        public CondencedFontLabel()
        {
            // Android looks up this font by path and the family name after '#', so that name must
            // match the file.
            FontFamily = Device.RuntimePlatform == Device.Android
              ? "Fonts/MyriadPro-Cond.otf#Myriad Pro Cond"
              : "Fonts/MyriadPro-Cond.otf";
             
        }
    }
}
