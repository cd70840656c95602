using System;

namespace LorviRix.ResourceManagement.Native.Structures
{
    /// <summary>
    /// The 32-bit flags that end a section header; the reader finds the resource section by its
    /// name and does not look at them.
    /// </summary>
    [Flags]
    internal enum SectionCharacteristics : uint
    {
    }
}
