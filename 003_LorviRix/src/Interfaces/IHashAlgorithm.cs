/*
 * Stream hashing contract, plus a factory that creates and releases hashers.
 */
using System.IO;
using LorviRix.Lifecycle;

namespace LorviRix.Interfaces
{
    public interface IHashAlgorithm
    {
        byte[] ComputeHash(Stream stream);
    }

    public interface IHashAlgorithmFactory : IRelease
    {
        IHashAlgorithm Create();
    }
}
