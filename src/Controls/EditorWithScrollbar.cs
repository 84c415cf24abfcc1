/*
 * Editor that sets Myriad Pro, using Android's "file#family" font path form.
 */
using Xamarin.Forms;

namespace BelsaNor.Controls
{
    public class EditorWithScrollbar : Xamarin.Forms.Editor
    {
        public EditorWithScrollbar()
        {
            FontFamily = Device.RuntimePlatform == Device.Android ? "Fonts/MyriadPro-Regular.otf#Myriad Pro" : "Fonts/MyriadPro-Regular.otf";
        }
    }
}
