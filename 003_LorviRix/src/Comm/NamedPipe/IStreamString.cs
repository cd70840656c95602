/*
 * Reads and writes strings; writing returns an Int32 result.
 */
using System;

namespace LorviRix.Comm.NamedPipe
{
    public interface IStreamString
    {
        string ReadString();
        Int32 WriteString(string outString);
    }
}
