/*
 * Contract that returns a Stream for a producer callback, with a buffer size defaulting to 1024.
 */
using System;
using System.IO;
using System.ServiceModel;
using LorviRix.Contract.Results;


namespace LorviRix.Wcf.Services.Interfaces
{
    public interface IStreamingService
    {
        Stream Stream(Action<Stream> producer, int bufferSize = 1024);
    }
}
