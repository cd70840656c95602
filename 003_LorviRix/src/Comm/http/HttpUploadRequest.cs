/*
 * Describes one file upload: the seekable source stream, the target URI, certificate thumbprint
 * pinning, chunked or fixed-length sending, content type, resume offset and an optional proxy.
 */
using System;
using System.IO;

namespace LorviRix.Comm.http
{
    public class HttpUploadRequest
    {
        public const string VmdkContentType = "application/x-vnd.vmware-streamVmdk";
        public const string TgzContentType = "application/x-gzip";
        public FileStream Source { get; set; }
        public Uri Destination { get; set; }
        public bool IgnoreThumbprint { get; set; }
        public string SslThumbrint { get; set; }
        public bool NonChunked { get; set; }
        public string ContentType { get; set; }
        /// <summary>
        /// Byte offset in Source where sending starts; when above zero it also becomes the start of
        /// the Range header.
        /// </summary>
        public long ResumePosition { get; set; }
        public string ProxyAddress { get; set; }
    }
}
