/*
 * Defines an internal DrawMode enum and shared constants: an annotation image width, an invalid
 * textbook page marker and two key names.
 */
using System;

namespace BookCore.Util
{
    enum DrawMode
    {
        Annot,
        GDI,
        None
    }
}

namespace BookCore.Entity
{
    public class Constants
    {
        public const int ANNOT_IMAGE_WIDTH = 33;
        public const int INVALID_TEXTBOOK_PAGE = -100000;
        /// <summary>
        /// These key names equal the JSON keys "pageIndex" and "chapterId" used by AnnotInfo.
        /// </summary>
        public const String BOOK_PAGE_INDEX_KEY_NAME = "pageIndex";
        public const String CHAPTER_ID_KEY_NAME = "chapterId";
    }
}
