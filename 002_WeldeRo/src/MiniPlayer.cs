using System.IO;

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
    }
}
