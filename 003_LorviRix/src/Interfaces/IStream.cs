/*
 * Minimal disposable stream surface: length, seek, byte reads and writes, and creation of a text
 * reader and writer.
 */
using System;
using System.IO;

namespace LorviRix.Interfaces
{
    public interface IStream : IDisposable
    {
        long Length { get; }
        long Seek(long offset, SeekOrigin origin);
        int Read(byte[] array, int offset, int count);
        void Write(byte[] array, int offset, int count);
        int ReadByte();
        TextReader CreateReader();
        TextWriter CreateWriter();
    }
}
