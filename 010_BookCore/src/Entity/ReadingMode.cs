/*
 * String names for the two reading modes, book reader and PDF reader.
 */
using System;

namespace BookCore.Entity
{
    public class ReadingMode
    {
        public const String BOOK_READER = "book_reader";
        public const String PDF_READER = "pdf_reader";
    }
}
