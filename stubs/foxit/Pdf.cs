// Stand-in for the Foxit PDF SDK for .NET (foxit.pdf, foxit.pdf.annots): document, page and
// annotation types. There is no PDF parser or renderer: a document never loads.
using foxit.common;
using foxit.common.fxcrt;

namespace foxit.pdf
{
    public class PDFDoc
    {
        private readonly string path;

        public PDFDoc(string path)
        {
            this.path = path;
        }

        /// <summary>The stand-in has no engine (and no licence): loading always fails.</summary>
        public ErrorCode Load(string password)
        {
            return System.IO.File.Exists(path) ? ErrorCode.e_ErrInvalidLicense : ErrorCode.e_ErrFile;
        }

        public bool IsEmpty()
        {
            return true;
        }

        public int GetPageCount()
        {
            return 0;
        }

        public PDFPage GetPage(int index)
        {
            return null;
        }
    }

    /// <summary>No page is ever handed out (PDFDoc.GetPage returns null): the members callers name, with no page behind them.</summary>
    public class PDFPage
    {
        public bool IsParsed()
        {
            return true;
        }

        public void StartParse(int flags, object pause, bool is_reparse)
        {
        }

        public float GetWidth()
        {
            return 0;
        }

        public float GetHeight()
        {
            return 0;
        }

        public Matrix2D GetDisplayMatrix(int x, int y, int w, int h, Rotation rotate)
        {
            return new Matrix2D();
        }
    }
}

namespace foxit.pdf.annots
{
    public class Annot
    {
    }

    public class Screen : Annot
    {
    }

    public class Ink : Annot
    {
    }
}
