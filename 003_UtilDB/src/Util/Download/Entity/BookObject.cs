namespace Util.Download.Entity
{
    /// <summary>
    /// One file of a transfer task: where it lives in object storage (ObsInfo), its size, how much
    /// of it has been moved, and the caller's own data (a book, a chapter, an id ...).
    /// </summary>
    public class BookObject
    {
        public object UserData { get; set; }

        public long Size { get; set; }

        public long TransferredSize { get; set; }

        public ObsInfo ObsInfo { get; set; }
    }

    /// <summary>
    /// The object's bucket and key, and the local file it is downloaded to or uploaded from.
    /// </summary>
    public class ObsInfo
    {
        public string BucketName { get; set; }

        public string ObjectKey { get; set; }

        public string DownloadUploadFile { get; set; }
    }
}
