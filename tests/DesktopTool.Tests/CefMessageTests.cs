using System;
using System.Runtime.InteropServices;
using DesktopTool;
using Rostrum.MessageHub;
using Xunit;

namespace DesktopTool.Tests
{
    /// <summary>
    /// What a page sends its module: WM_COPYDATA with the module identity in wParam and a CustomMsg in lParam
    /// whose lpData is JSON {tag, content}. The modules switch on the trimmed, lower-cased tag.
    /// </summary>
    public class CefMessageTests
    {
        // decodes lpData the way a module's MainWindowProc receives it (a CustomMsg in native memory)
        private static TagContent Send(string json)
        {
            IntPtr lParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(CustomMsg)));
            try
            {
                Marshal.StructureToPtr(new CustomMsg { lpData = json, cbData = json.Length + 1 }, lParam, false);
                return CefMessage.Decode(lParam);
            }
            finally
            {
                Marshal.DestroyStructure(lParam, typeof(CustomMsg));
                Marshal.FreeHGlobal(lParam);
            }
        }

        [Fact]
        public void Decode_gives_lower_cased_tag_and_content_and_drops_an_empty_tag()
        {
            var tc = Send("{\"tag\":\" InfoModified \",\"content\":\"1\"}");
            Assert.Equal("infomodified", tc.tag);
            Assert.Equal("1", tc.content);
            Assert.Null(Send("{\"tag\":\"\",\"content\":\"1\"}"));
            Assert.Null(Send("{\"content\":\"1\"}"));
        }

        [Fact]
        public void Only_page_messages_with_the_module_identity_are_taken()
        {
            Assert.True(CefMessage.IsFor(Constant.WM_JSTOCSHARP, (IntPtr)1, enumModule.ClassPrepare));
            Assert.True(CefMessage.IsFor(Constant.WM_JSTOCSHARP, IntPtr.Zero, default(enumModule)));
            Assert.False(CefMessage.IsFor(Constant.WM_JSTOCSHARP, IntPtr.Zero, enumModule.ClassPrepare));
            Assert.False(CefMessage.IsFor(Constant.WM_SETFOCUS, (IntPtr)1, enumModule.ClassPrepare));
        }
    }
}
