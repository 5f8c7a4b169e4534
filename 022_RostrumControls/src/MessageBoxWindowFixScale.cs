using System.Windows;
using Rostrum.Util;

namespace Rostrum.Controls
{
    /// <summary>
    /// MessageBoxWindow at a size the caller fixes (scaled to its own window) instead of the
    /// screen-based size.
    /// </summary>
    public class MessageBoxWindowFixScale
    {
        /// <summary>
        /// True when the OK button was pressed.
        /// </summary>
        public static bool DgShow(Size size, string str, string rstr, Window owner, DialogMode mode, string content1, string content2, string tipsTitle)
        {
            var box = new MessageBoxWindow(str, rstr, owner, mode, content1, content2, tipsTitle, DialogType.None);
            box.Width = size.Width;
            box.Height = size.Height;
            box.Owner = owner;
            box.Topmost = true;
            return box.ShowDialog() == true;
        }
    }
}
