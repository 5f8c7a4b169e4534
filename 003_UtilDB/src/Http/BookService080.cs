using System;
using System.Diagnostics;
using NLog;
using Rostrum.BusinessContext;
using Util.DB.Entity;

namespace Util.Http
{
    public static partial class HttpEngine
    {
        /// <summary>
        /// Online viewing of a book that is not on this computer.
        /// </summary>
        public static class BookService080
        {
            /// <summary>
            /// The book StartView opens.
            /// </summary>
            public static Book viewmodelbook;

            /// <summary>
            /// Opens the book's online PDF (at FilePDFEndPoint, as the shelf's online open reads it) with the system's viewer.
            /// 0: opened; -1: no book; -2: the book has no online PDF; -3: it could not be opened.
            /// </summary>
            public static int StartView()
            {
                Book book = viewmodelbook;
                if (book == null)
                    return -1;
                if (string.IsNullOrEmpty(book.OnlinePdf))
                    return -2;
                string url = book.OnlinePdf.StartsWith("http", StringComparison.OrdinalIgnoreCase)
                    ? book.OnlinePdf
                    : BusinessUrl.FilePDFEndPointUrl + book.OnlinePdf;
                try
                {
                    Process.Start(url);
                    return 0;
                }
                catch (Exception ex)
                {
                    logger.Error(ex, url);
                    return -3;
                }
            }
        }
    }
}
