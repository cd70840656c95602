// Plain stand-in for Windows' "netsh http" (there is no netsh on Linux), answering the calls the
// agent's WindowsPortService makes: add/delete urlacl, and add/delete/show sslcert ipport=IP:PORT.
// Binding a certificate to a port is made real for Mono: "add sslcert" takes the certificate with
// the given certhash, and its private key, from the machine's My store and writes them where
// Mono's HttpListener reads the certificate of an https port (.mono/httplistener/PORT.cer and
// PORT.pvk under the user's configuration folder); "delete" removes them, "show" fails without them.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Netsh
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 3 || args[0] != "http")
                return Fail("The following command was not found: " + string.Join(" ", args) + ".");

            var verb = args[1];
            var what = args[2];
            if (what == "urlacl")
            {
                Console.WriteLine(verb == "add" ? "URL reservation successfully added" : "URL reservation successfully deleted");
                return 0;
            }
            if (what != "sslcert")
                return Fail("The following command was not found: " + string.Join(" ", args) + ".");

            var ipport = Argument(args, "ipport");
            var port = ipport?.Substring(ipport.LastIndexOf(':') + 1);
            if (string.IsNullOrEmpty(port))
                return Fail("The parameter is incorrect.");
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "httplistener");
            var cer = Path.Combine(folder, port + ".cer");
            var pvk = Path.Combine(folder, port + ".pvk");

            switch (verb)
            {
                case "show":
                    if (!File.Exists(cer))
                        return Fail("The system cannot find the file specified.");
                    Console.WriteLine("    IP:port                      : {0}", ipport);
                    Console.WriteLine("    Certificate Hash             : {0}", new X509Certificate2(cer).Thumbprint.ToLowerInvariant());
                    return 0;
                case "delete":
                    if (!File.Exists(cer))
                        return Fail("The system cannot find the file specified.");
                    File.Delete(cer);
                    File.Delete(pvk);
                    Console.WriteLine("SSL Certificate successfully deleted");
                    return 0;
                case "add":
                    if (File.Exists(cer))
                        return Fail("SSL Certificate add failed, Error: 183 Cannot create a file when that file already exists.");
                    var certificate = FindCertificate(Argument(args, "certhash"));
                    var key = certificate == null ? null : PrivateKey(certificate);
                    if (key == null)
                        return Fail("SSL Certificate add failed, Error: 1312 A specified logon session does not exist. It may already have been terminated.");
                    Directory.CreateDirectory(folder);
                    File.WriteAllBytes(cer, certificate.RawData);
                    WritePvk(pvk, key.ExportCspBlob(true));
                    Console.WriteLine("SSL Certificate successfully added");
                    return 0;
                default:
                    return Fail("The following command was not found: " + string.Join(" ", args) + ".");
            }
        }

        private static string Argument(string[] args, string name)
        {
            return args.Where(a => a.StartsWith(name + "=", StringComparison.OrdinalIgnoreCase)).Select(a => a.Substring(name.Length + 1)).FirstOrDefault();
        }

        private static X509Certificate2 FindCertificate(string thumbprint)
        {
            var store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadOnly);
            try
            {
                return store.Certificates.Cast<X509Certificate2>().FirstOrDefault(c => string.Equals(c.Thumbprint, thumbprint, StringComparison.OrdinalIgnoreCase));
            }
            finally
            {
                store.Close();
            }
        }

        /// <summary>
        /// The certificate's private key: its own, or the machine key container named after its
        /// hash, where Mono keeps the keys of the certificates in its stores.
        /// </summary>
        private static RSACryptoServiceProvider PrivateKey(X509Certificate2 certificate)
        {
            if (certificate.HasPrivateKey)
                return (RSACryptoServiceProvider)certificate.PrivateKey;
            try
            {
                return new RSACryptoServiceProvider(new CspParameters
                {
                    KeyContainerName = certificate.Thumbprint,
                    Flags = CspProviderFlags.UseMachineKeyStore | CspProviderFlags.UseExistingKey
                });
            }
            catch (CryptographicException)
            {
                return null;
            }
        }

        /// <summary> A PVK file: its header (magic, reserved, key type, no encryption, no salt, length) then the key blob. </summary>
        private static void WritePvk(string path, byte[] blob)
        {
            using (var pvk = new BinaryWriter(File.Create(path)))
            {
                foreach (var field in new uint[] { 0xb0b5f11e, 0, 1, 0, 0, (uint)blob.Length })
                    pvk.Write(field);
                pvk.Write(blob);
            }
        }

        private static int Fail(string message)
        {
            Console.WriteLine(message);
            return 1;
        }
    }
}
