/*
 * Writes an object to a file and reads a typed object back.
 */
namespace LorviRix.Interfaces
{
    public interface IGuestFileProducerConsumer
    {
        void SerializeToFile(string path, object obj);
        T DeserializeFromFile<T>(string path);
    }
}
