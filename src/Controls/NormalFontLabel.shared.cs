using Xamarin.Forms;

namespace BelsaNor.Controls
{
    /// <summary>
    /// <see cref="Label"/> class wrapper for applying Normal Font.
    /// </summary>
    public class NormalFontLabel : Label
    {
        /// <summary>
        /// Initialize <see cref="NormalFontLabel"/> object.
        /// </summary>
        public NormalFontLabel()
        {
            // Android resolves the font by asset path plus the family name after '#'; other
            // platforms take the file path alone.
            FontFamily = Device.RuntimePlatform == Device.Android
              ? "Fonts/MyriadPro-Regular.otf#Myriad Pro"
              : "Fonts/MyriadPro-Regular.otf";
             
        }
    }
}
