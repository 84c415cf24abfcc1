// Stand-in for the Xamarin.Forms.InputKit package (not served here): an Entry with the properties
// the app's XAML sets; completing it runs CompletedCommand. Drawing the icon and border is the
// renderer's work and is not rebuilt.
using System.Windows.Input;
using Xamarin.Forms;

namespace Plugin.InputKit.Shared.Controls
{
    public class AdvancedEntry : Entry
    {
        public static readonly BindableProperty CompletedCommandProperty =
            BindableProperty.Create(nameof(CompletedCommand), typeof(ICommand), typeof(AdvancedEntry));

        public AdvancedEntry()
        {
            Completed += (s, e) => CompletedCommand?.Execute(null);
        }

        public ICommand CompletedCommand
        {
            get => (ICommand)GetValue(CompletedCommandProperty);
            set => SetValue(CompletedCommandProperty, value);
        }

        public Color IconColor { get; set; }
        public string IconImage { get; set; }
        public Color BorderColor { get; set; }
        public float CornerRadius { get; set; }
        public bool IsRequired { get; set; }
        public double TextFontSize { get; set; }
    }
}
