/*
 * Stream decorator that reports read failures. Read forwards to the inner stream and, if that
 * throws, passes the exception to the supplied action before rethrowing it unchanged. Every other
 * member simply delegates. Disposing disposes the inner stream but ignores a
 * CommunicationObjectAbortedException from it, so closing a stream whose WCF channel was aborted
 * does not raise.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace LorviRix.Wcf.Internal.Streams
{
    public class ErrorCatchingReadStream : Stream
    {
        private readonly Stream _innerStream;
        /// <summary>
        /// Called once for each failing Read, with the caught exception; if the action itself
        /// throws, its exception replaces the original.
        /// </summary>
        private readonly Action<Exception> _errorAction;

        public ErrorCatchingReadStream(Stream innerStream, Action<Exception> errorAction)
        {
            _innerStream = innerStream;
            _errorAction = errorAction;
        }

        [ExcludeFromCodeCoverage]
        public override void Flush()
        {
            _innerStream.Flush();
        }

        [ExcludeFromCodeCoverage]
        public override long Seek(long offset, SeekOrigin origin)
        {
            return _innerStream.Seek(offset, origin);
        }

        [ExcludeFromCodeCoverage]
        public override void SetLength(long value)
        {
            _innerStream.SetLength(value);
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            try
            {
                return _innerStream.Read(buffer, offset, count);
            }
            catch (Exception ex)
            {
                _errorAction(ex);
                // The bare throw keeps the original exception and stack trace after the action has
                // run.
                throw;
            }
        }

        [ExcludeFromCodeCoverage]
        public override void Write(byte[] buffer, int offset, int count)
        {
            _innerStream.Write(buffer, offset, count);
        }

        [ExcludeFromCodeCoverage]
        public override bool CanRead => _innerStream.CanRead;

        [ExcludeFromCodeCoverage]
        public override bool CanSeek => _innerStream.CanSeek;

        [ExcludeFromCodeCoverage]
        public override bool CanWrite => _innerStream.CanWrite;

        [ExcludeFromCodeCoverage]
        public override long Length => _innerStream.Length;

        [ExcludeFromCodeCoverage]
        public override long Position
        {
            get { return _innerStream.Position; }
            set { _innerStream.Position = value; }
        }

        [SuppressMessage("ReSharper", "RedundantCatchClause")]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    _innerStream.Dispose();
                }
                catch (System.ServiceModel.CommunicationObjectAbortedException)
                { }
            }
            // Base disposal runs after the inner stream's, including when the abort exception was
            // ignored.
            base.Dispose(disposing);
        }
    }
}
