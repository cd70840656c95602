namespace LorviRix.Contract.Security
{
    using LorviRix.Base.Attributes;
    using LorviRix.Resources;

    /// <summary>Certificate error definition.</summary>
    public enum CertificateError : uint
    {
        /// <summary>No errors.</summary>
        [Description(ResourceKey = "NoError")]
        [Resource("NoError")] None = 0x00000000,

        /// <summary>Certificate expired.</summary>
        [Description(ResourceKey = "Expired")]
        [Resource("Expired")] Expired = 0x800B0101,

        /// <summary>Validity period nesting (unspecified error).</summary>
        [Description(ResourceKey = "ValidityPeriodNesting")]
        [Resource("ValidityPeriodNesting")] ValidityPeriodNesting = 0x800B0102,

        /// <summary>Wrong token role or token usage.</summary>
        [Description(ResourceKey = "Role")]
        [Resource("Role")] Role = 0x800B0103,

        /// <summary>Path length constraint (unspecified error).</summary>
        [Description(ResourceKey = "PathLenConst")]
        [Resource("PathLenConst")] PathLenConst = 0x800B0104,

        /// <summary>Unknown critical extensions or critical extensions in the wrong context.</summary>
        [Description(ResourceKey = "Critical")]
        [Resource("Critical")] Critical = 0x800B0105,

        /// <summary>Wrong token purpose or wrong attribute.</summary>
        [Description(ResourceKey = "Purpose")]
        [Resource("Purpose")] Purpose = 0x800B0106,

        /// <summary>Issuer chaining (unspecified error).</summary>
        [Description(ResourceKey = "IssuerChaining")]
        [Resource("IssuerChaining")] IssuerChaining = 0x800B0107,

        /// <summary>Malformed token.</summary>
        [Description(ResourceKey = "Malformed")]
        [Resource("Malformed")] Malformed = 0x800B0108,

        /// <summary>Untrusted root certificate.</summary>
        [Description(ResourceKey = "UntrustedRoot")]
        [Resource("UntrustedRoot")] UntrustedRoot = 0x800B0109,

        /// <summary>Certification chaining error (unspecified error).</summary>
        [Description(ResourceKey = "Chaining")]
        [Resource("Chaining")] Chaining = 0x800B010A,

        /// <summary>Revoked certificate.</summary>
        [Description(ResourceKey = "Revoked")]
        [Resource("Revoked")] Revoked = 0x800B010C,

        /// <summary>Untrusted test root certificate.</summary>
        [Description(ResourceKey = "UntrustedTestRoot")]
        [Resource("UntrustedTestRoot")] UntrustedTestRoot = 0x800B010D,

        /// <summary>Revocation check failure.</summary>
        [Description(ResourceKey = "RevocationFailure")]
        [Resource("RevocationFailure")] RevocationFailure = 0x800B010E,

        /// <summary>CN name mismatch.</summary>
        [Description(ResourceKey = "CnNoMatch")]
        [Resource("CnNoMatch")] CnNoMatch = 0x800B010F,

        /// <summary>Cert usage wrong for chain.</summary>
        [Description(ResourceKey = "WrongUsage")]
        [Resource("WrongUsage")] WrongUsage = 0x800B0110,

        /// <summary>Untrusted certificate authority.</summary>
        [Description(ResourceKey = "UntrustedCA")]
        [Resource("UntrustedCA")] UntrustedCA = 0x800B0112,

        /// <summary>Invalid policy mapping.</summary>
        [Description(ResourceKey = "InvalidPolicy")]
        [Resource("InvalidPolicy")] InvalidPolicy = 0x800B0113,

        /// <summary>Invalid name constraint.</summary>
        [Description(ResourceKey = "InvalidName")]
        [Resource("InvalidName")] InvalidName = 0x800B0114,

        /// <summary>Unrecognized error.</summary>
        [Description(ResourceKey = "UnrecognizedError")]
        [Resource("UnrecognizedError")] UnrecognizedError = 0x800B0115
    }

    /// <summary>
    /// InvalidCertificateStatus is the default value, before any status has been determined.
    /// </summary>
    public enum CertificateStatus
    {
        InvalidCertificateStatus,
        Unparsable,
        Invalid,
        NoPrivateKey,
        KeysDoNotMatch,
        Valid
    }
}
