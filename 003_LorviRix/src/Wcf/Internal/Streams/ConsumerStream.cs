using System;
using System.Collections.Concurrent;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace LorviRix.Wcf.Internal.Streams
{
    /// <summary>
    /// The reading end of a byte buffer that a ProducerStream fills. Reading ends when the producer
    /// is done; an error the producer reported is thrown to the reader instead.
    /// </summary>
    public class ConsumerStream : Stream
    {
        private readonly BlockingCollection<byte> _buffer;
        private Exception _error;

        public ConsumerStream(BlockingCollection<byte> buffer)
        {
            _buffer = buffer;
        }

        public void SetError(Exception error)
        {
            _error = error;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            var read = 0;
            // Waits for the first byte only, then takes what is already there.
            while (read < count && _buffer.TryTake(out buffer[offset + read], read == 0 ? Timeout.Infinite : 0))
            {
                read++;
            }
            if (read == 0 && _error != null)
            {
                ExceptionDispatchInfo.Capture(_error).Throw();
            }
            return read;
        }

        public override bool CanRead => true;
        public override bool CanSeek => false;
        public override bool CanWrite => false;
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public override void Flush() { }
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
        public override void Write(byte[] buffer, int offset, int count) => throw new NotSupportedException();
    }
}
