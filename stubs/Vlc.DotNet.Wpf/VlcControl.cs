// Stand-in for Vlc.DotNet.Wpf.VlcControl and its SourceProvider (the VLC video renderer): only the members
// 002_WeldeRo BookPlayer calls. It draws nothing.
using System.IO;
using System.Windows.Controls;
using Vlc.DotNet.Core;

namespace Vlc.DotNet.Wpf
{
    public class VlcControl : UserControl
    {
        public VlcVideoSourceProvider SourceProvider { get; } = new VlcVideoSourceProvider();
    }

    public class VlcVideoSourceProvider
    {
        public VlcMediaPlayer MediaPlayer { get; private set; }

        public void CreatePlayer(DirectoryInfo vlcLibDirectory)
        {
            MediaPlayer = new VlcMediaPlayer(vlcLibDirectory);
        }
    }
}
