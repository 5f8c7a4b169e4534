using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows;
using BookCore.Entity;
using BookCore.Interface;
using DigiBook.Entity;

namespace BookUI.WPF.Helper
{
    /// <summary>
    /// Opens a book's resources (009's resource centre, the reader): by the opener the host registered
    /// for the resource type; interactive tools go to the host's preview (PreViewInteractionEvent);
    /// audio and video play in the host's player (OnlineMiniPlayer), anything else opens with the
    /// system's program for it; online by its url, local from the user's res folder of the book
    /// (&lt;bookFolder&gt;/client/&lt;user id&gt;/res, made by the shelf).
    /// </summary>
    public class ResOpenHelper : IResOpenHelper
    {
        public static event Action<string> PreViewInteractionEvent;

        /// <summary>Player for online audio and video, set by the host after login.</summary>
        public static WeldeRo.MiniPlayer OnlineMiniPlayer { get; set; }

        private readonly Dictionary<string, OpenResDelegate> openers = new Dictionary<string, OpenResDelegate>();

        public ResOpenHelper(BookOpenInfo bookOpenInfo)
        {
            if (bookOpenInfo != null && !string.IsNullOrEmpty(bookOpenInfo.FullName))
                SetBookFolderByPDFullPath(bookOpenInfo.FullName);
        }

        public string BookFolder { get; private set; }

        public string User { get; set; }

        public void SetBookFolderByPDFullPath(string fileName)
        {
            BookFolder = Path.GetDirectoryName(fileName);
        }

        public void AddOpenResDelegate(string annotType, OpenResDelegate deleg)
        {
            openers[annotType] = deleg;
        }

        public void Open(AnnotInfo annotInfo, Window winOwner, bool ignoreHideMResources = false)
        {
            OpenResDelegate opener;
            if (annotInfo.Type != null && openers.TryGetValue(annotInfo.Type, out opener)) {
                opener(new AnnotArg(annotInfo.IsProduct, BookFolder, User, annotInfo));
            } else if (annotInfo.Type == AnnoType.Mediatool) {
                PreViewInteractionEvent?.Invoke(annotInfo.Url);
            } else {
                string target = annotInfo.IsOnline ? annotInfo.Url : BookFolder + "/client/" + User + "/res/" + annotInfo.Name;
                if (OnlineMiniPlayer != null && (annotInfo.Type == AnnoType.Video || annotInfo.Type == AnnoType.Audio))
                    OnlineMiniPlayer.Play(annotInfo.Id, target, annotInfo.Type == AnnoType.Audio);
                else
                    Process.Start(target);
            }
        }

        /// <summary>This helper opens no H5 window of its own (H5 goes to an opener or the system browser).</summary>
        public void CloseH5()
        {
        }
    }
}
