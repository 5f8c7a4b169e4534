using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Rostrum.MessageHub;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("DesktopTool.Tests")]

namespace DesktopTool
{
    /// <summary>
    /// A page talks to its module by WM_COPYDATA (Constant.WM_JSTOCSHARP): wParam is the module identity, lParam a
    /// CustomMsg whose lpData is JSON {tag, content}.
    /// </summary>
    internal static class CefMessage
    {
        /// <summary>
        /// Page tags (lower-cased) the Rostrum program answers through its message hub (ApplicationViewModel),
        /// with the hub message each one raises; the content goes along as the argument.
        /// </summary>
        internal static readonly Dictionary<string, string> HubMessages = new Dictionary<string, string>
        {
            { "opennewwindow", "WebForOpenNewWindow" },
            { "opennewwindowwithdata", "WebWithDataOpenNewWindow" },
            { "openpreview", "OpenPreview" },
            { "closepreview", "ClosePreview" },
            { "opencloudpreview", "OpenCloudPreview" },
            { "opentaskpreview", "OpenTaskPreview" },
        };

        /// <summary>True when msg is a page message for the module with this identity.</summary>
        internal static bool IsFor(int msg, IntPtr wParam, enumModule identity)
        {
            return msg == Constant.WM_JSTOCSHARP && (int)wParam == (int)identity;
        }

        /// <summary>
        /// The tag and content of the CustomMsg at lParam, the tag trimmed and lower-cased as the modules compare it;
        /// null when the tag is empty.
        /// </summary>
        internal static TagContent Decode(IntPtr lParam)
        {
            var cus = (CustomMsg)Marshal.PtrToStructure(lParam, typeof(CustomMsg));
            var tagContent = JsonConvert.DeserializeObject<TagContent>(cus.lpData);
            if (string.IsNullOrEmpty(tagContent.tag))
            {
                return null;
            }
            tagContent.tag = tagContent.tag.Trim().ToLower();
            return tagContent;
        }
    }
}
