/*
 * Mutable progress snapshot shared between the upload task and the progress callback; byte counts
 * refer to the file currently being sent.
 */
using System.IO;

namespace LorviRix.Comm.http
{
    public class UploadProgressEvent
    {
        public int TotalRequests { get; set; }
        public int CompletedRequests { get; set; }
        public long CurrentBytesUploaded { get; set; }
        public long CurrentBytesTotal { get; set; }
        public FileStream CurrentFile { get; set; }
        public bool Complete { get; set; }
    }
}
