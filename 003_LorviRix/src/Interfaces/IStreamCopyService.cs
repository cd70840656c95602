/*
 * Copies one stream into another with an int progress callback and cancellation; startingLength
 * defaults to 0.
 */
using System;
using System.IO;
using System.Threading;

namespace LorviRix.Interfaces
{
    public interface IStreamCopyService
    {
        Int64 CopyStreamToStreamWithProgress(Stream source, Stream destination, long expectedLength,Action<int> progressCallback, CancellationToken ct, long startingLength = 0);
    }
}
