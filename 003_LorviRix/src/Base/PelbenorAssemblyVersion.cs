using System;
using System.Diagnostics;
using System.Reflection;

namespace LorviRix.Base
{
    public static class PelbenorAssemblyVersion
    {
        #region State

        private static Version _assemblyVersion;

        private static string _assemblyString;

        #endregion

        #region Get Version Numbers

        /// <summary>
        /// Returns the FileVersion of the executing PelbenorView assembly as Version.
        /// </summary>
        public static Version Get()
        {
            // Racing first calls may each build and store the value, and they store equal ones.
            // Throws if FileVersion is missing or is not two to four numeric parts.
            if (_assemblyVersion == null)
            {
                _assemblyVersion = new Version(GetString());
            }

            return _assemblyVersion;
        }

        /// <summary>
        /// Get the assembly version as a string.
        /// </summary>
        public static string GetString()
        {
            if (_assemblyString == null)
            {
                // GetExecutingAssembly is the assembly holding this code, so this is this
                // library's file version.
                _assemblyString = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
            }
            return _assemblyString;
        }

        #endregion
    }
}
