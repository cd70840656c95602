/*
 * Turns a push-style producer into a pull-style Stream. A bounded byte buffer links two streams: a
 * consumer stream, which is returned at once, and a producer stream, which the producer writes
 * into on a task started by the injected task factory. Both streams come from the typed
 * IWcfStreamFactory. A producer exception is logged and handed to the consumer stream through
 * SetError.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using log4net;
using LorviRix.Interfaces;
using LorviRix.Wcf.Internal.Interfaces;
using LorviRix.Wcf.Services.Interfaces;

namespace LorviRix.Wcf.Services
{
    public class StreamingService : IStreamingService
    {
        private readonly ITaskFactory _taskFactory;
        private readonly IWcfStreamFactory _wcfStreamFactory;
        private static readonly ILog Log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        public StreamingService(ITaskFactory taskFactory, IWcfStreamFactory wcfStreamFactory)
        {
            _taskFactory = taskFactory;
            _wcfStreamFactory = wcfStreamFactory;
        }

        public Stream Stream(Action<Stream> producer, int bufferSize = 1024)
        {
            // Capacity is counted in single bytes, so the default of 1024 holds at most 1024 bytes
            // not yet taken; additions beyond that block until the consumer catches up.
            var buffer = new BlockingCollection<byte>(bufferSize);
            var consumerStream = _wcfStreamFactory.GetConsumerStream(buffer);

            _taskFactory.StartNew(() =>
            {
                // The producer stream is disposed when the producer returns or fails, after any
                // error has been passed to the consumer.
                using (var producerStream = _wcfStreamFactory.GetProducerStream(buffer))
                {
                    try
                    {
                        producer(producerStream);
                    }
                    catch (Exception ex)
                    {
                        Log.ErrorFormat("Error occured in producer code: {0}", ex);
                        consumerStream.SetError(ex);
                    }
                }
            });

            return consumerStream;
        }
    }
}
