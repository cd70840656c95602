using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using LorviRix.Base;

namespace LorviRix.Services.CertificateManagement
{
    public class WindowsPortService : IPortService
    {
        /// <summary>
        /// Deleting first, ignoring failure, lets the add succeed whether or not the port already
        /// had a binding.
        /// </summary>
        public void TurnOnSslForPort(int port, X509Certificate2 certificate, string appId)
        {
            ExecuteNetSh(string.Format("delete sslcert ipport=0.0.0.0:{0}", port), ignoreErrors: true);
            ExecuteNetSh(string.Format("add sslcert ipport=0.0.0.0:{0} certhash={1} appid={{{2}}}", port, certificate.Thumbprint, FormatAppId(appId)));
        }

        public void TurnOffSslForPort(int port)
        {
            ExecuteNetSh(string.Format("delete sslcert ipport=0.0.0.0:{0}", port), ignoreErrors: true);
        }

        public void EnablePortForHttps(int port, X509Certificate2 certificate, string appId)
        {
            ExecuteNetSh(string.Format("delete urlacl https://+:{0}/", port), ignoreErrors: true);
            ExecuteNetSh(string.Format("delete sslcert ipport=0.0.0.0:{0}", port), ignoreErrors: true);
            // S-1-1-0 is the well-known Everyone SID. Translating it gives the account name in the
            // machine's language, which netsh expects.
            var userName = new SecurityIdentifier("S-1-1-0").Translate(typeof(NTAccount)).ToString();
            ExecuteNetSh(string.Format("add urlacl https://+:{0}/ user=\"{1}\"", port, userName));
            ExecuteNetSh(string.Format("add sslcert ipport=0.0.0.0:{0} certhash={1} appid={{{2}}}", port, certificate.Thumbprint, FormatAppId(appId)));
        }

        /// <summary>
        /// Any exception from the show command is taken to mean the port has no certificate
        /// binding.
        /// </summary>
        public bool PortHasCert(int port)
        { 
            try
            { 
                ExecuteNetSh(string.Format("show sslcert ipport=0.0.0.0:{0}", port)); 
                return true; 
            } 
            catch 
            { 
                return false; 
            }
        }

        public void DisablePortForHttps(int port)
        {
            ExecuteNetSh(string.Format("delete urlacl https://+:{0}/", port), ignoreErrors: true);
            ExecuteNetSh(string.Format("delete sslcert ipport=0.0.0.0:{0}", port), ignoreErrors: true);
        }

        /// <summary>
        /// Throws ArgumentException unless appId parses as a GUID. "D" gives the hyphenated form
        /// without braces; callers add the braces.
        /// </summary>
        static string FormatAppId(string appId)
        {
            Guid parsed;
            if (!Guid.TryParse(appId, out parsed))
            {
                throw new ArgumentException("The application id must be a GUID.", "appId");
            }
            return parsed.ToString("D");
        }

        IList<string> ExecuteNetSh(string command, bool ignoreErrors = false)
        {
            try
            {
                // All commands run under "netsh http".
                return Shell.Run(workingDirectory: null, cmdStr: "netsh", cmdArgs: string.Format("http {0}", command));
			}
			catch (Exception)
            {
                // With ignoreErrors, a failed command returns an empty list, so deletes of
                // bindings that don't exist do nothing.
                if (ignoreErrors)
                {
                    return new string[0];
                }
                throw;
            }
        }
    }
}
