// Stand-in for the Xamarin.FFImageLoading.Forms package (not served here): a plain Image, without
// the caching the package adds.
namespace FFImageLoading.Forms
{
    public class CachedImage : Xamarin.Forms.Image
    {
    }
}
