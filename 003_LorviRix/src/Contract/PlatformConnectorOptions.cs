namespace LorviRix.Contract
{
    using LorviRix.Base.Attributes;
    using System;

    /// <summary>
    /// Flags enum; None means that no special handling is needed.
    /// </summary>
    [Flags]
    public enum PlatformConnectorOptions
    {
        None = 0,

        /// <summary>
        /// Clone Me needs to perform a clean shutdown of the image
        /// </summary>
        ImageShutdown = 0x1
    }
}
