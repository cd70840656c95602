using System;

namespace LorviRix.Contract.Security
{
    /// <summary>
    /// Serializable only, with no data contract members, so it moves by binary or runtime
    /// serialization, which copies every property below. The IssuedBy fields describe the issuer
    /// and the IssuedTo fields the subject; each holds one part of a distinguished name and may be
    /// null when that part is absent. IssuedOn and ExpiresOn bound the validity period that Status
    /// reports on. The Fingerprint bytes only mean something together with FingerprintAlgorithm, so
    /// set the two together. PublicKey is kept as text and is never parsed here.
    /// </summary>
    [Serializable]
    public class CertificateInfo
    {
        /// <summary>
        /// Gets or sets the validity of the cert.
        /// </summary>
        public CertificateStatus Status { get; set; }
        /// <summary>
        /// Gets or sets the country in which this cert was issued.
        /// </summary>
        public string IssuedByCountry { get; set; }
        /// <summary>
        /// Gets or sets the state in which the cert was issued.
        /// </summary>
        public string IssuedByState { get; set; }
        /// <summary>
        /// Gets or sets the locale in which the cert was issued.
        /// </summary>
        public string IssuedByLocale { get; set; }
        /// <summary>
        /// Gets or sets the organization who issued the cert.
        /// </summary>
        public string IssuedByOrganization { get; set; }
        /// <summary>
        /// Gets or sets the common name of the organization who issued the cert.
        /// </summary>
        public string IssuedByCommonName { get; set; }
        /// <summary>
        /// Gets or sets the email address of the organization who issued the cert.
        /// </summary>
        public string IssuedByEmailAddress { get; set; }
        /// <summary>
        /// Gets or sets the country of the organization the cert is issued against.
        /// </summary>
        public string IssuedToCountry { get; set; }
        /// <summary>
        /// Gets or sets the state of the organization the cert is issued against.
        /// </summary>
        public string IssuedToState { get; set; }
        /// <summary>
        /// Gets or sets the locale of the organization the cert is issued against.
        /// </summary>
        public string IssuedToLocale { get; set; }
        /// <summary>
        /// Gets or sets the organization the cert is issued against.
        /// </summary>
        public string IssuedToOrganization { get; set; }
        /// <summary>
        /// Gets or sets the common name of the organization the cert is issued against.
        /// </summary>
        public string IssuedToCommonName { get; set; }
        /// <summary>
        /// Gets or sets the email address of the organization the cert is issued against.
        /// </summary>
        public string IssuedToEmailAddress { get; set; }
        /// <summary>
        /// Gets or sets the date the cert was issued on.
        /// </summary>
        public DateTime IssuedOn { get; set; }
        /// <summary>
        /// Gets or sets the date the cert expires.
        /// </summary>
        public DateTime ExpiresOn { get; set; }
        /// <summary>
        /// Gets or sets the encryption method used to validate the cert.
        /// </summary>
        public string FingerprintAlgorithm { get; set; }
        /// <summary>
        /// Gets or sets the binary fingerprint providing the encrypted bytes used to validate tamper status.
        /// </summary>
        public byte[] Fingerprint { get; set; }
        /// <summary>
        /// Gets or sets the public key content.
        /// </summary>
        public string PublicKey { get; set; }
    }
}
