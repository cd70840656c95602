/*
 * Uploads a list of seekable files one after another by HTTP POST, resuming each from its
 * ResumePosition and optionally pinning the server certificate to a thumbprint. The constructor
 * validates the requests up front, so a bad request throws before any upload starts. StartUpload
 * runs the whole sequence on a background task that updates one shared UploadProgressEvent, while
 * a second task polls that object every two seconds and hands it to the progress delegate. Polling
 * stops once PostProgress is called with complete set, which happens on success or on any error
 * other than cancellation.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using LorviRix.Base.Extensions;
using LorviRix.Comm.http.Exceptions;
using LorviRix.Comm.http.Interfaces;

namespace LorviRix.Comm.http
{
    public class HttpUploader : IHttpUploader
    {
        private const int BufferSize = 8192;
        private readonly IList<HttpUploadRequest> _requests;
        private readonly ProgressDelegate _progressUpdate;
        private readonly IWebRequestCreate _webRequestFactory;
        /// <summary>
        /// Longest wait for a single buffer write; a slower write aborts the upload with an
        /// IOException, which becomes a failed result.
        /// </summary>
        private readonly TimeSpan _maximumPingElapseTime = TimeSpan.FromSeconds(100);

        private readonly UploadProgressEvent _progress = new UploadProgressEvent();
        /// <summary>
        /// Set by the final progress post; the polling loop stops on it, and PostProgress skips the
        /// callback once it is set.
        /// </summary>
        private bool _complete;
        private readonly object _progressLock = new object();

        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public HttpUploader(IList<HttpUploadRequest> requests, ProgressDelegate progressUpdate, IWebRequestCreate webRequestFactory)
        {
            _requests = requests;
            _progressUpdate = progressUpdate;
            _webRequestFactory = webRequestFactory;

            // Validation runs at construction, so an invalid request throws
            // InvalidHttpUploadRequestException before StartUpload can be called.
            requests.ForEach(ValidateRequest);
        }

        public Task<HttpUploadResult> StartUpload(CancellationToken cancellationToken)
        {
            return Task.Factory.StartNew(() =>
            {
                _progress.TotalRequests = _requests.Count;
                // Polling starts before the first request so progress is posted while files are
                // sent.
                StartProgressTask(cancellationToken);

                HttpUploadResult ret;

                try
                {
                    foreach (var r in _requests)
                    {
                        // Byte counters are reset per file, and the uploaded count starts at the
                        // resume offset: a 10,000-byte file resumed at 4,096 reports 4,096 of
                        // 10,000.
                        _progress.CurrentBytesTotal = r.Source.Length;
                        _progress.CurrentBytesUploaded = r.ResumePosition;
                        // Positions the stream at the resume offset so only the remaining bytes
                        // are read and sent.
                        r.Source.Seek(r.ResumePosition, SeekOrigin.Begin);
                        _progress.CurrentFile = r.Source;
                        Log.DebugFormat("Starting with {0} / {1} bytes uploaded", _progress.CurrentBytesUploaded, _progress.CurrentBytesTotal);

                        var req = (HttpWebRequest)_webRequestFactory.Create(r.Destination);
                        req.KeepAlive = false;
                        req.SendChunked = !r.NonChunked;
                        // With write buffering off, bytes go straight to the connection instead of
                        // being held in memory, which is why a content length or chunking must be
                        // set.
                        req.AllowWriteStreamBuffering = false;
                        req.Method = "POST";
                        req.ContentType = r.ContentType;
                        // Only the remaining part is declared: in the example above, 10,000 -
                        // 4,096 = 5,904 bytes.
                        req.ContentLength = _progress.CurrentBytesTotal - _progress.CurrentBytesUploaded;

                        if (!string.IsNullOrEmpty(r.ProxyAddress))
                        {
                            req.Proxy = new WebProxy(r.ProxyAddress);
                        }

                        // Pinning applies only when a thumbprint is given and not ignored; the
                        // callback accepts the certificate only if its hash string matches
                        // case-insensitively, and it never looks at the policy errors.
                        if (r.SslThumbrint != null && !r.IgnoreThumbprint)
                        {
                            req.ServerCertificateValidationCallback = (sender, certificate, chain, errors) =>
                                certificate != null
                                && r.SslThumbrint.Equals(certificate.GetCertHashString(), StringComparison.OrdinalIgnoreCase);
                        }

                        // A Range header is added only when resuming, so a fresh upload sends
                        // none.
                        if (_progress.CurrentBytesUploaded > 0)
                        {
                            req.AddRange(_progress.CurrentBytesUploaded);
                        }

                        cancellationToken.ThrowIfCancellationRequested();

                        WebResponse response;
                        using (var requestStream = req.GetRequestStream())
                        {
                            var buffer = new byte[BufferSize];
                            try
                            {
                                var bytesRead = r.Source.Read(buffer, 0, buffer.Length);

                                while (bytesRead > 0)
                                {
                                    cancellationToken.ThrowIfCancellationRequested();
                                    // Each buffer is written asynchronously and waited on with a
                                    // timeout, so a stalled connection fails after
                                    // _maximumPingElapseTime instead of blocking indefinitely.
                                    var result = requestStream.BeginWrite(buffer, 0, bytesRead, null, requestStream);

                                    if (!result.AsyncWaitHandle.WaitOne(_maximumPingElapseTime))
                                    {
                                        throw new IOException(
                                            string.Format("Write took more than allowable {0} seconds. BytesRead {1}",
                                                _maximumPingElapseTime.TotalSeconds, bytesRead));
                                    }
                                    requestStream.EndWrite(result);
                                    // The counter advances only after EndWrite, so polled progress
                                    // counts only bytes the stream has accepted.
                                    _progress.CurrentBytesUploaded += bytesRead;

                                    // Check if there's more data to read
                                    bytesRead = r.Source.Read(buffer, 0, buffer.Length);
                                }
                            }
                            finally
                            {
                                requestStream.Close();
                            }
                        }

                        // The response is requested only after the body is closed; an error status
                        // makes GetResponse throw a WebException, which the handler below turns
                        // into a failed result.
                        response = req.GetResponse();
                        response.Close();
                        _progress.CompletedRequests++;
                    }
                    // Complete is set on the shared object before the final post so the callback
                    // can see that the run finished.
                    _progress.Complete = true;
                    ret = ProcessComplete();
                }
                catch (OperationCanceledException)
                {
                    // Cancellation is rethrown so the task ends as canceled; no final post is
                    // made, and the polling task stops through its own token check.
                    throw;
                }
                catch (Exception e)
                {
                    Log.ErrorFormat("Unhandled exception in upload thread {0}", e);
                    // Any other failure is logged and returned as an unsuccessful result, not
                    // rethrown.
                    ret = ProcessError(e);
                }
                return ret;
            }, cancellationToken);
        }

        /// <summary>
        /// Checks are ordered so that Source and Destination are known to be non-null before their
        /// members are read.
        /// </summary>
        private static void ValidateRequest(HttpUploadRequest r)
        {
            if (string.IsNullOrEmpty(r.ContentType))
            {
                throw new InvalidHttpUploadRequestException("ContentType not set", r);
            }

            if (r.Source == null)
            {
                throw new InvalidHttpUploadRequestException("Source cannot be null", r);
            }

            if (null == r.Destination)
            {
                throw new InvalidHttpUploadRequestException("Destination cannot be null", r);
            }

            if (!r.Source.CanRead)
            {
                throw new InvalidHttpUploadRequestException("Cannot read source file", r);
            }

            // Seeking is required because the uploader reads Length and seeks to ResumePosition.
            if (!r.Source.CanSeek)
            {
                throw new InvalidHttpUploadRequestException("Cannot get source file length", r);
            }

            if (r.SslThumbrint != null && !Uri.UriSchemeHttps.Equals(r.Destination.Scheme))
            {
                throw new InvalidHttpUploadRequestException("Destination URL must be HTTPS if SslThumbprint provided", r);
            }

            // Together with the previous check: a thumbprint requires https, and without a
            // thumbprint http is required unless IgnoreThumbprint is set, so https without pinning
            // needs IgnoreThumbprint.
            if (!r.IgnoreThumbprint
                && r.SslThumbrint == null
                && !Uri.UriSchemeHttp.Equals(r.Destination.Scheme))
            {
                throw new InvalidHttpUploadRequestException("Destination URL must be HTTP if no SslThumbprint provided", r);
            }
        }

        /// <summary>
        /// Passing complete marks the final post; the lock serializes a poll and the final post, so
        /// the callback is not invoked again once completion is recorded.
        /// </summary>
        private void PostProgress(bool complete = false)
        {
            if (_progressUpdate == null)
            {
                // With no delegate only the flag is updated, so the polling loop can still end.
                _complete = complete || _complete;
                return;
            }

            lock (_progressLock)
            {
                if (!_complete)
                {
                    _progressUpdate(_progress);
                }
                _complete = complete || _complete;
            }
        }

        private HttpUploadResult ProcessError(Exception e)
        {
            PostProgress(true);
            return new HttpUploadResult
            {
                Error = e,
                Successful = false
            };
        }

        private HttpUploadResult ProcessComplete()
        {
            PostProgress(true);
            return new HttpUploadResult
            {
                Successful = true
            };
        }

        /// <summary>
        /// Loop errors other than cancellation, such as an exception thrown by the callback, are
        /// logged and polling continues.
        /// </summary>
        private void StartProgressTask(CancellationToken cancellationToken)
        {
            Task.Factory.StartNew(() =>
            {
                while (!_complete)
                {
                    // Sleeps before the first post, so an upload that ends within two seconds may
                    // produce only the final post.
                    Thread.Sleep(2000);

                    try
                    {
                        cancellationToken.ThrowIfCancellationRequested();
                        PostProgress();
                    }
                    catch (OperationCanceledException)
                    {
                        throw;
                    }
                    catch (Exception e)
                    {
                        Log.ErrorFormat("Unhandled exception reporting progress: {0}", e);
                    }
                }
            }, cancellationToken);
        }
    }
}
