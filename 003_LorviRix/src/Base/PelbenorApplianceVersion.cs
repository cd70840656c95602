/*
 * Reads the first line of the appliance version file once, in the constructor, and parses it into
 * the full text, the trailing build number and a comparable Version. Any read or parse failure is
 * caught, sets IsValid to false and records LastError, leaving fields not yet assigned at their
 * defaults.
 */
using System;
using System.IO;

namespace LorviRix.Base
{
    public class PelbenorApplianceVersion
    {
        public const string ApplianceVersionFile = @"/root/appliance_version";

        #region Properties

        /// <summary>
        /// The full content of /root/appliance_version
        /// Example - release-appliance-1.1.0-875
        /// </summary>
        public string ApplianceVersionFull { get; private set; }
        /// <summary>
        /// The just 875
        /// </summary>
        public string ApplianceVersion { get; private set; }
        /// <summary>
        /// A Version class to compare with other versions o.o.0.875
        /// </summary>
        public Version ProductVersion { get; private set; }

        /// <summary>
        /// returns true if suscessfully reads the ApplianceVersionFile
        /// </summary>
        public bool IsValid { get; private set; }
        /// <summary>
        /// IsValiid==false if this has a reason
        /// </summary>
        public string LastError { get; private set; }

        #endregion

        public PelbenorApplianceVersion()
        {
            // Defaults are set before reading so a failed read still leaves usable values.
            IsValid = true;
            LastError = string.Empty;

            ApplianceVersionFull = string.Empty;
            ApplianceVersion = string.Empty;
            ProductVersion = new Version(0, 0);

            try
            {
                using (var sr = new StreamReader(ApplianceVersionFile))
                {
                    // An empty file makes ReadLine return null, which fails inside
                    // ProcessVersionString and is reported there as a parse error.
                    ProcessVersionString(sr.ReadLine());
                }
            }
            catch (Exception ex)
            {
                LastError = String.Format("Failed to read file {0} due to {1}", ApplianceVersionFile, ex.Message);
                IsValid = false;
            }
        }

        /// <summary>
        /// Returns 0 for null, empty or non-numeric text, so a bad segment becomes 0 instead of
        /// failing the parse.
        /// </summary>
        private static int GetInt(string str)
        {
            int val;
            if (!string.IsNullOrEmpty(str) && int.TryParse(str, out val))
            {
                return val;
            }
            return 0;
        }
        private void ProcessVersionString(string str)
        {
            try
            {
                ApplianceVersionFull = str;

                var parts = str.Split(@".".ToCharArray());

                var last = parts[parts.Length - 1];
                ApplianceVersion = last.Substring(last.LastIndexOf('-') + 1);

                // With no dots, major and minor stay 0 and all text after the last dash is the
                // build; minor is read only when there are at least three parts.
                int major = parts.Length > 1 ? GetInt(parts[0].Substring(parts[0].LastIndexOf('-') + 1)) : 0;
                int minor = parts.Length > 2 ? GetInt(parts[1]) : 0;

                int build = GetInt(ApplianceVersion);

                ProductVersion = new Version(major, minor, 0, build);
            }
            catch
            {
                LastError = String.Format("Unable to parse version in file {0}", ApplianceVersionFile);
                IsValid = false;
            }
        }

        public static Version MakeVersion(string s1, string s2, string s3, string s4)
        {
            return new Version(GetInt(s1), GetInt(s2), GetInt(s3), GetInt(s4));
        }
    }
}
