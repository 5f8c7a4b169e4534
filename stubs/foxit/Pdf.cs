// Stand-in for the Foxit PDF SDK for .NET (foxit.pdf, foxit.pdf.annots): document, page, bookmark
// and annotation types. There is no PDF parser or renderer: a document never loads.
using System;
using System.Runtime.InteropServices;
using foxit.common;
using foxit.common.file;
using foxit.common.fxcrt;

namespace foxit.pdf
{
    public class PDFDoc
    {
        private readonly string path;
        private readonly AsyncReaderCallback reader;

        public PDFDoc(string path)
        {
            this.path = path;
        }

        /// <summary>A document read in byte ranges through the callback (a file on a server).</summary>
        public PDFDoc(AsyncReaderCallback file_read, bool is_large_file)
        {
            reader = file_read;
        }

        /// <summary>
        /// The stand-in has no engine (and no licence): loading always fails, with e_ErrFile when
        /// the file can't be had (missing, or its first bytes can't be read through the callback).
        /// </summary>
        public ErrorCode Load(string password)
        {
            bool found = reader == null ? System.IO.File.Exists(path) : ReadHeader();
            return found ? ErrorCode.e_ErrInvalidLicense : ErrorCode.e_ErrFile;
        }

        /// <summary>Reads the file's first bytes through the callback, where a load starts.</summary>
        private bool ReadHeader()
        {
            uint size = (uint)Math.Max(0, Math.Min(reader.GetSize(), 8));
            IntPtr buffer = Marshal.AllocHGlobal((int)size);
            try {
                return size > 0 && reader.ReadBlock(buffer, 0, size);
            } finally {
                Marshal.FreeHGlobal(buffer);
            }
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

        /// <summary>The stand-in reads no outline: the root bookmark is empty.</summary>
        public Bookmark GetRootBookmark()
        {
            return new Bookmark();
        }
    }

    /// <summary>An outline entry; the stand-in hands out only empty ones (no title, no children).</summary>
    public class Bookmark
    {
        public bool IsEmpty()
        {
            return true;
        }

        public Bookmark GetFirstChild()
        {
            return new Bookmark();
        }

        public Bookmark GetNextSibling()
        {
            return new Bookmark();
        }

        public string GetTitle()
        {
            return "";
        }

        public Destination GetDestination()
        {
            return new Destination();
        }
    }

    /// <summary>Where a bookmark leads; an empty one leads to no page (-1).</summary>
    public class Destination
    {
        public int GetPageIndex(PDFDoc document)
        {
            return -1;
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
