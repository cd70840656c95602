using System;

namespace LorviRix.ResourceManagement.Native.Structures
{
    /// <summary>
    /// A bit mask, so values combine with bitwise OR; test for a single flag with HasFlag or a
    /// mask.
    /// </summary>
    [Flags]
    internal enum DllCharacteristics : ushort
    {
        /// <summary>
        /// Image can handle a high entropy 64-bit virtual address space.
        /// </summary>
        HighEntropyVa = 0x0020,

        /// <summary>
        /// Image can be relocated at load time.
        /// </summary>
        DynamicBase = 0x0040,

        /// <summary>
        /// Code Integrity checks are enforced.
        /// </summary>
        ForceIntegrity = 0x0080,

        /// <summary>
        /// Image is NX compatible.
        /// </summary>
        NxCompat = 0x0100,

        /// <summary>
        /// Isolation aware, but do not isolate the image.
        /// </summary>
        NoIsolation = 0x0200,

        /// <summary>
        /// Does not use structured exception (SE) handling. No SE handler may be called in this image.
        /// </summary>
        NoSeh = 0x0400,

        /// <summary>
        /// Do not bind the image.
        /// </summary>
        NoBind = 0x0800,

        /// <summary>
        /// The App Container should run this image.
        /// </summary>
        Appcontainer = 0x1000,

        /// <summary>
        /// A WDM driver.
        /// </summary>
        WdmDriver = 0x2000,

        /// <summary>
        /// Supports Control Flow Guard.
        /// </summary>
        GuardCf = 0x4000,

        /// <summary>
        /// Terminal Server aware.
        /// </summary>
        TerminalServerAware = 0x8000
    }
}
