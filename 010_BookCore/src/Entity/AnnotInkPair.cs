/*
 * Groups a Foxit annotation with its Ink view and a Path. Path resolves to foxit.common.Path,
 * since System.IO is not imported.
 */
using foxit.pdf.annots;
using foxit.common;

namespace BookCore.Entity
{
    public class AnnotInkPair
    {
        public Annot PDFAnnot { get; set; }
        public Ink PDFInk { get; set; }
        public Path Path { get; set; }

    }
}
