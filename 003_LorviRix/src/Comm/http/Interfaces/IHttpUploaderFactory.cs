/*
 * Builds uploaders from a list of requests and a progress callback, and releases them afterwards.
 */
using System.Collections.Generic;

namespace LorviRix.Comm.http.Interfaces
{
    public delegate void ProgressDelegate(UploadProgressEvent progress);

    public interface IHttpUploaderFactory
    {
        IHttpUploader Create(IList<HttpUploadRequest> requests, ProgressDelegate progressUpdate);
        void Release(IHttpUploader uploader);
    }
}
