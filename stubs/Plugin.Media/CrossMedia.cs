// Stand-in for the Xam.Plugin.Media package (not served here): the phone stand-in hands in the
// file that the gallery picks or the camera takes next; with none given the person cancelled.
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media.Abstractions
{
    public enum PhotoSize { Small }

    public class PickMediaOptions
    {
        public PhotoSize PhotoSize { get; set; }
    }

    public class StoreCameraMediaOptions
    {
        public string Name { get; set; }
        public bool SaveToAlbum { get; set; }
        public PhotoSize PhotoSize { get; set; }
    }

    public class MediaFile
    {
        public MediaFile(string path) { Path = path; }
        public string Path { get; }
        public Stream GetStream() => File.OpenRead(Path);
    }
}

namespace Plugin.Media
{
    public class CrossMedia
    {
        public static CrossMedia Current { get; } = new CrossMedia();

        public string NextPickedPhoto { get; set; }
        public string NextTakenPhoto { get; set; }

        /// <summary>
        /// Fixed true, unlike the real plugin, which checks the device.
        /// </summary>
        public bool IsCameraAvailable => true;
        public bool IsPickPhotoSupported => true;
        public bool IsTakePhotoSupported => true;

        public Task<bool> Initialize() => Task.FromResult(true);

        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null)
        {
            var yol = NextPickedPhoto;
            NextPickedPhoto = null;
            return Task.FromResult(yol == null ? null : new MediaFile(yol));
        }

        /// <summary>
        /// The options are ignored here, while the real plugin resizes by PhotoSize and can save to
        /// the album.
        /// </summary>
        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options)
        {
            var yol = NextTakenPhoto;
            NextTakenPhoto = null;
            return Task.FromResult(yol == null ? null : new MediaFile(yol));
        }
    }
}
