using System;
using System.Collections.Concurrent;
using System.IO;

namespace LorviRix.Wcf.Internal.Streams
{
    /// <summary>
    /// The writing end of a byte buffer that a ConsumerStream reads. Writes block while the buffer
    /// is full; disposing marks the end of the data.
    /// </summary>
    public class ProducerStream : Stream
    {
        private readonly BlockingCollection<byte> _buffer;

        public ProducerStream(BlockingCollection<byte> buffer)
        {
            _buffer = buffer;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            for (var i = offset; i < offset + count; i++)
            {
                _buffer.Add(buffer[i]);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !_buffer.IsAddingCompleted)
            {
                _buffer.CompleteAdding();
            }
            base.Dispose(disposing);
        }

        public override bool CanRead => false;
        public override bool CanSeek => false;
        public override bool CanWrite => true;
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public override void Flush() { }
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
        public override int Read(byte[] buffer, int offset, int count) => throw new NotSupportedException();
    }
}
