/*
 * Factory contract returning a consumer stream or a producer stream, each built over a given
 * blocking byte collection.
 */
using System.Collections.Concurrent;


namespace LorviRix.Wcf.Internal.Interfaces
{
    public interface IWcfStreamFactory
    {
        Streams.ConsumerStream GetConsumerStream(BlockingCollection<byte> buffer);
        Streams.ProducerStream GetProducerStream(BlockingCollection<byte> buffer);
    }
}
