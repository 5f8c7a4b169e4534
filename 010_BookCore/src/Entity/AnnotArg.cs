/*
 * Bundles an annotation record with its book folder, user and product flag; OpenResDelegate
 * handlers take it as their argument.
 */
namespace BookCore.Entity
{
    public class AnnotArg
    {
        /// <summary>
        /// isProc is stored as IsProduct. Nothing is checked, so any argument may be null.
        /// </summary>
        public AnnotArg(bool isProc, string bookFolder, string user, AnnotInfo annotInfo)
        {
            this.IsProduct = isProc;
            this.AnnotInfo = annotInfo;
            this.BookFolder = bookFolder;
            this.User = user;
        }

        public bool IsProduct { get; set; }
        public AnnotInfo AnnotInfo { get; set; }
        public string BookFolder { get; set; }
        public string User { get; set; }
    }
}
