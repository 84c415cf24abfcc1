using System;
using Xamarin.Forms;

namespace BelsaNor.Interface
{
    /// <summary>
    /// Platform audio player; OnFinishedPlaying is called when playback reaches the end.
    /// </summary>
    public interface IAudioPlayerService
    {
        /// <summary>
        /// With this method we can play an audio file 
        /// directly from the file system, we must give the path
        /// </summary>
        /// <param name="pathToAudioFile"></param>
        void Play(string pathToAudioFile);

       
        /// <summary>
        /// Resumes the current audio rather than loading a new file.
        /// </summary>
        void Play();

       
        void Pause();
        Action OnFinishedPlaying { get; set; }
    }
}
