namespace LorviRix.ResourceManagement.Native.Structures
{
    /// <remarks>
    /// We do not pick an architecture from the list as we just want to locate resources inside the binary.
    /// </remarks>
    internal enum MachineType : ushort
    {
        /// <summary>
        /// Values are the 16-bit Machine field from the COFF file header; any value not listed here
        /// still reads fine and simply falls outside the named members.
        /// </summary>
        Unknown = 0x0,
        /// <summary>
        /// Matsushita AM33
        /// </summary>
        Am33 = 0x01d3,
        /// <summary>
        /// x64
        /// </summary>
        Amd64 = 0x8664,
        /// <summary>
        /// ARM little endian
        /// </summary>
        Arm = 0x01c0,
        /// <summary>
        /// ARM Thumb-2 little endian
        /// </summary>
        Armnt = 0x01c4,
        /// <summary>
        /// EFI byte code
        /// </summary>
        Ebc = 0xebc,
        /// <summary>
        /// Intel 386 or later processors and compatible processors
        /// </summary>
        I386 = 0x014c,
        /// <summary>
        /// Intel Itanium processor family
        /// </summary>
        Ia64 = 0x0200,
        /// <summary>
        /// Mitsubishi M32R little endian
        /// </summary>
        M32r = 0x9041,
        /// <summary>
        /// MIPS16
        /// </summary>
        Mips16 = 0x0266,
        /// <summary>
        /// MIPS with FPU
        /// </summary>
        Mipsfpu = 0x0366,
        /// <summary>
        /// MIPS16 with FPU
        /// </summary>
        Mipsfpu16 = 0x0466,
        /// <summary>
        /// Power PC little endian
        /// </summary>
        Powerpc = 0x01f0,
        /// <summary>
        /// Power PC with floating point support
        /// </summary>
        Powerpcfp = 0x01f1,
        /// <summary>
        /// MIPS little endian
        /// </summary>
        R4000 = 0x0166,
        /// <summary>
        /// RISC-V machine types; the hex digits end in the register width, 32, 64 or 128.
        /// </summary>
        Riscv32 = 0x5032,
        Riscv64 = 0x5064,
        Riscv128 = 0x5128,
        /// <summary>
        /// Hitachi SH3
        /// </summary>
        Sh3 = 0x01a2,
        /// <summary>
        /// Hitachi SH3 DSP
        /// </summary>
        Sh3Dsp = 0x01a3,
        /// <summary>
        /// Hitachi SH4
        /// </summary>
        Sh4 = 0x01a6,
        /// <summary>
        /// Hitachi SH5
        /// </summary>
        Sh5 = 0x01a8,
        /// <summary>
        /// Thumb
        /// </summary>
        Thumb = 0x01c2,
        /// <summary>
        /// MIPS little-endian WCE v2
        /// </summary>
        Wcemipsv2 = 0x0169
    }
}
