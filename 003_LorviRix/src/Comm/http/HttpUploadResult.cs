/*
 * Outcome of an upload run; the uploader sets Error only when Successful is false.
 */
using System;

namespace LorviRix.Comm.http
{
    public class HttpUploadResult
    {
        public bool Successful { get; set; }
        public Exception Error { get; set; }
    }
}
