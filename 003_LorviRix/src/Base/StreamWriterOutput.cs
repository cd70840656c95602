/*
 * IOutput that writes each line to a StreamWriter and flushes at once, so the file already holds
 * every line received.
 */
using System.IO;

namespace LorviRix.Base
{
    public class StreamWriterOutput : IOutput
    {
        public StreamWriterOutput(StreamWriter stream)
        {
            _stream = stream;
        }

        public void Add(string line)
        {
            _stream.WriteLine(line);
            _stream.Flush();
        }

        private readonly StreamWriter _stream;
    }
}
