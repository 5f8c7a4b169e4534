// Stand-in for the Foxit PDF SDK for .NET (foxit.common.file): the callback through which the SDK
// reads a document in byte ranges (010's AsyncFileRead_url implements it for online books).
using System;

namespace foxit.common.file
{
    public abstract class AsyncReaderCallback
    {
        public abstract long GetSize();
        public abstract bool ReadBlock(IntPtr buffer, long offset, uint size);
        public abstract void Release();
        public abstract bool IsDataAvail(long offset, uint size);
        public abstract bool AddDownloadHint(long offset, uint size);
    }
}
