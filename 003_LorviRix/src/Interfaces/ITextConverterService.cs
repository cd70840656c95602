/*
 * Converts between bytes and a string in a default encoding, in both directions.
 */
using Microsoft.Win32.SafeHandles;
using LorviRix.Base.Attributes;
using LorviRix.Contract.Results;

namespace LorviRix.Interfaces
{
    public interface ITextConverterService
    {
        string EncodeDefaultString(byte[] data);
        byte[] DecodeDefaultString(string text);
    }
}
