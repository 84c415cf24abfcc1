using Xamarin.Forms;

namespace BelsaNor.Controls
{
    /// <summary>
    /// <see cref="Label"/> class wrapper for applying Kalin Font.
    /// </summary>
    public class KalinFontLabel : Label
    {
        /// <summary>
        /// Initialize <see cref="KalinFontLabel"/> object.
        /// </summary>
        public KalinFontLabel()
        {
            // Android needs the family name after '#' to pick the face inside the file; other
            // platforms use only the path.
            FontFamily = Device.RuntimePlatform == Device.Android
              ? "Fonts/MyriadPro-Bold.otf#Myriad Pro"
              : "Fonts/MyriadPro-Bold.otf";
             
        }
    }
}
