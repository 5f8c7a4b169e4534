/*
 * Book entry shown in the user's library, with a download flag and a computed local folder.
 */
using System;

namespace DigiBook.Entity
{
    public class MyBookItem
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Pic { get; set; }
        public bool IsDownloading { get; set; }

        public string Path 
        {
            get 
            {
                // Recomputed on every read; throws if GlobalData.CurrentUser is null, and
                // Path.Combine rejects a null UserName or Id.
                return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"UserData", GlobalData.CurrentUser.UserName, Id);
            }
        }
    }
}
