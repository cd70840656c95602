/*
 * Exception thrown when an upload request fails validation; it carries the rejected request so a
 * caller can see which request was refused.
 */
using System;
using System.Runtime.Serialization;

namespace LorviRix.Comm.http.Exceptions
{
    [Serializable]
    public class InvalidHttpUploadRequestException : Exception
    {
        public HttpUploadRequest Request { get; set; }

        public InvalidHttpUploadRequestException(string message, HttpUploadRequest request) : base(message)
        {
            Request = request;
        }

        protected InvalidHttpUploadRequestException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
