// Stand-in for the Foxit PDF SDK for .NET (foxit.common): licence start/stop, error codes, rotation,
// the ink path type and the page renderer. Written from the callers in 009/010/007; there is no PDF
// engine behind it, so the renderer draws nothing (the bitmap stays as the caller made it).
namespace foxit.common
{
    public enum ErrorCode
    {
        e_ErrSuccess = 0,
        e_ErrFile,
        e_ErrEmptyLicense,
        e_ErrInvalidLicense,
        e_ErrExpiredLicense
    }

    public enum Rotation
    {
        e_Rotation0 = 0,
        e_Rotation180 = 2
    }

    public static class Library
    {
        /// <summary>The stand-in has no licence server: every key is refused.</summary>
        public static ErrorCode Initialize(string sn, string key)
        {
            return ErrorCode.e_ErrInvalidLicense;
        }

        public static void Release()
        {
        }
    }

    /// <summary>Draws pages into a bitmap; the stand-in has no engine and draws nothing.</summary>
    public class Renderer
    {
        public Renderer(System.Drawing.Bitmap bitmap, bool is_rgb_order)
        {
        }

        public void StartRender(foxit.pdf.PDFPage page, fxcrt.Matrix2D matrix, object pause)
        {
        }
    }

    /// <summary>Path of an ink annotation.</summary>
    public class Path
    {
    }
}
