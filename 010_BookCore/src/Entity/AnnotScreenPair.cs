/*
 * Pairs a Foxit annotation with its Screen view, optionally with the annotation record it came
 * from.
 */
using foxit.pdf.annots;

namespace BookCore.Entity
{
    public class AnnotScreenPair
    {
        /// <summary>
        /// This overload leaves AnnotInfo null, so readers must handle a pair without a record.
        /// </summary>
        public AnnotScreenPair(Annot annot, Screen screen)
        {
            this.PDFAnnot = annot;
            this.PDFScreen = screen;
        }
        public AnnotScreenPair(Annot annot, Screen screen, AnnotInfo info)
        {
            this.PDFAnnot = annot;
            this.PDFScreen = screen;
            this.AnnotInfo = info;
        }
        public Annot PDFAnnot { get; set; }
        public Screen PDFScreen { get; set; }
        public AnnotInfo AnnotInfo { get; set; }
    }
}
