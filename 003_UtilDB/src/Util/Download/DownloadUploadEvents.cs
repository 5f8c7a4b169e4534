using System;
using Util.Download.Entity;

namespace Util.Download
{
    /// <summary>
    /// How a transfer (or one of its objects) ended. The clients name the same states differently,
    /// so the alternative names are aliases of one value.
    /// </summary>
    public enum DownloadUploadCompleteState
    {
        /// <summary>All objects transferred.</summary>
        SUCCESS = 0,
        Success = SUCCESS,
        正常结束 = SUCCESS,

        /// <summary>One object of the task transferred (raised for each object).</summary>
        PART_STATE = 1,

        /// <summary>The server refused an object (error status); the objects after it stay undone.</summary>
        PANDDING_ERROR = 2,

        /// <summary>The transfer failed (local file, or an upload refused).</summary>
        FAILED = 3,
        Fail = FAILED,
        Error = FAILED,

        /// <summary>The storage could not be reached.</summary>
        NONET = 4,

        /// <summary>Ended on request (named by the student cover handler; Stop() itself raises no
        /// event, so a stopped task can be started again).</summary>
        手动结束 = 5,
    }

    public class DownloadUploadCompletedEventArgs : EventArgs
    {
        public BookObject BookObject { get; set; }

        public DownloadUploadCompleteState State { get; set; }
    }

    public class DownloadUploadProgressChangedEventArgs : EventArgs
    {
        public BookObject BookObject { get; set; }

        /// <summary>
        /// Percent of all objects' bytes moved so far.
        /// </summary>
        public int TotalTransferredPercentage { get; set; }

        /// <summary>
        /// MB per second since the last report.
        /// </summary>
        public double Speed { get; set; }
    }
}
