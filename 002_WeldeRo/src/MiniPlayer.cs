using System.IO;
using System.Windows;

namespace WeldeRo
{
    /// <summary>
    /// The player the host creates once after login, on the UI thread, with the libvlc folder it ships
    /// (005 LoginViewModel), and hands to the reader through DigiSDKContext.OnlineMiniPlayer.
    /// </summary>
    public class MiniPlayer
    {
        /// <summary>
        /// libvlc 所在目录
        /// </summary>
        public DirectoryInfo VlcLibDirectory { get; private set; }

        public MiniPlayer(DirectoryInfo vlcLibDirectory)
        {
            VlcLibDirectory = vlcLibDirectory;
        }

        /// <summary>
        /// Plays a track (a file or a url) in a BookPlayer on this player's libvlc: a bar for audio,
        /// a window for video. A playback error is shown in a message box.
        /// </summary>
        public void Play(string trackId, string fileName, bool isAudio)
        {
            BookPlayer player = new BookPlayer(trackId, fileName, isAudio, 0, VlcLibDirectory);
            player.ShowErrorEvent += msg => MessageBox.Show(msg);
            player.Show();
        }
    }
}
