// Stand-in for Vlc.DotNet.Core.VlcMediaPlayer (libvlc, not served): only the members 002_WeldeRo BookPlayer calls.
// It has no decoder: Play(Uri) reports EncounteredError, as libvlc does for media it cannot open.
using System;
using System.IO;

namespace Vlc.DotNet.Core
{
    public class VlcMediaPlayer
    {
        /// <summary>
        /// The directory is ignored here, while Vlc.DotNet loads libvlc from it.
        /// </summary>
        public VlcMediaPlayer(DirectoryInfo vlcLibDirectory) { }

        public event EventHandler<VlcMediaPlayerLogEventArgs> Log;
        public event EventHandler<VlcMediaPlayerTimeChangedEventArgs> TimeChanged;
        public event EventHandler<VlcMediaPlayerEncounteredErrorEventArgs> EncounteredError;
        public event EventHandler<VlcMediaPlayerEndReachedEventArgs> EndReached;

        public AudioManagement Audio { get; } = new AudioManagement();
        /// <summary>
        /// Never set, so it stays 0, while in Vlc.DotNet it is the media's length in milliseconds.
        /// </summary>
        public long Length { get; private set; }
        public long Time { get; set; }

        public void Play(Uri uri)
        {
            EncounteredError?.Invoke(this, new VlcMediaPlayerEncounteredErrorEventArgs());
        }

        public void Play() { }
        public void Pause() { }
        public void SetPause(bool doPause) { }

        public void Stop()
        {
            Time = 0;
        }
    }

    public class AudioManagement
    {
        public int Volume { get; set; }
    }

    public class VlcMediaPlayerLogEventArgs : EventArgs
    {
        public string Level { get; set; }
        public string Message { get; set; }
        public string Module { get; set; }
    }

    public class VlcMediaPlayerTimeChangedEventArgs : EventArgs
    {
        public VlcMediaPlayerTimeChangedEventArgs(long newTime) { NewTime = newTime; }
        public long NewTime { get; }
    }

    public class VlcMediaPlayerEncounteredErrorEventArgs : EventArgs { }
    public class VlcMediaPlayerEndReachedEventArgs : EventArgs { }
    public class VlcMediaPlayerStoppedEventArgs : EventArgs { }
}
