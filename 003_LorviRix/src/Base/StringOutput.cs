/*
 * IOutput that appends each line to the list it was given, so the caller reads results from its
 * own list.
 */
using System.Collections.Generic;

namespace LorviRix.Base
{
    public class StringOutput : IOutput
    {
        public StringOutput(IList<string> output)
        {
            _output = output;
        }

        public void Add(string line)
        {
            _output.Add(line);
        }

        private readonly IList<string> _output;
    }
}
