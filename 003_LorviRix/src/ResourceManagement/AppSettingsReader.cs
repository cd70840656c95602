/*
 * Reads named settings from two sources, the process's appSettings and a collection passed in at
 * construction, and converts their text to string, int, long, bool, nullable ushort or enum
 * values. Each typed getter first fetches the raw text through the matching Str getter, which logs
 * and throws InvalidOperationException when the key is absent. It then hands the text to a shared
 * static converter that logs any conversion failure and rethrows it as InvalidOperationException
 * naming the section and key. The OrDefault variants check presence first and return the default
 * only for a missing key, so a present but malformed value still throws.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Linq;
using System.Reflection;
using log4net;

namespace LorviRix.ResourceManagement
{
    public class AppSettingsReader
    {
        /// <summary>
        /// Captured once when the reader is constructed; the App getters and HasAppSetting read
        /// this collection.
        /// </summary>
        private readonly NameValueCollection _appSettings = ConfigurationManager.AppSettings;
        /// <summary>
        /// May be null; HasTestSetting then reports every key as missing, so the Test getters throw
        /// and the OrDefault variants return their defaults.
        /// </summary>
        private readonly NameValueCollection _testSettings;
        /// <summary>
        /// Used only as the section label in Test error messages, where "Application" is used for
        /// the other source.
        /// </summary>
        protected string TestSettingName;
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public AppSettingsReader(string testSettingName, NameValueCollection testSettings)
        {
            TestSettingName = testSettingName;
            _testSettings = testSettings;
        }

        /// <summary>
        /// Only a lower- or upper-case "0x" prefix selects base 16; other text, such as "1F", goes
        /// to the decimal parser and fails.
        /// </summary>
        private static bool IsHex(string val)
        {
            return !string.IsNullOrEmpty(val) && (val.StartsWith("0x") || val.StartsWith("0X"));
        }

        /// <summary>
        /// Example: "0x1F" is parsed in base 16 to 31, and "42" is parsed as decimal 42; a value
        /// out of int range or with bad digits ends in the catch.
        /// </summary>
        private static int GetSettingInt(string name, string valstr, string sectionname)
        {
            try
            {
                return IsHex(valstr) ? Convert.ToInt32(valstr, 16) : Convert.ToInt32(valstr);
            }
            catch (Exception exception)
            {
                var message = $"Can't convert '{sectionname}' setting key='{name}' value={valstr} to int; EXCP: {exception.Message}'";
                Log.ErrorFormat(message);
                throw new InvalidOperationException(message, exception);
            }
        }

        private static long GetSettingLong(string name, string valstr, string sectionname)
        {
            try
            {
                return IsHex(valstr) ? Convert.ToInt64(valstr, 16) : Convert.ToInt64(valstr);
            }
            catch (Exception exception)
            {
                var message = $"Can't convert '{sectionname}' setting key='{name}' value={valstr} to long; EXCP: {exception.Message}'";
                Log.ErrorFormat(message);
                throw new InvalidOperationException(message, exception);
            }
        }

        /// <summary>
        /// Convert.ToBoolean accepts only "True" or "False" in any letter case, so text such as "1"
        /// or "yes" throws and is wrapped here.
        /// </summary>
        private static bool GetSettingBool(string name, string valstr, string sectionName)
        {
            try
            {
                return Convert.ToBoolean(valstr);
            }
            catch (Exception exception)
            {
                var message = $"Can't convert '{sectionName}' setting key='{name}' value={valstr} to bool; EXCP: {exception.Message}'";
                Log.ErrorFormat(message);
                throw new InvalidOperationException(message, exception);
            }
        }

        /// <summary>
        /// An empty or whitespace-only value yields null, not an error, while "-1" or "70000" is
        /// outside ushort range and throws.
        /// </summary>
        private static ushort? GetSettingNullableUShort(string name, string valstr, string sectionName)
        {
            try
            {
                return string.IsNullOrWhiteSpace(valstr) ? (ushort?) null : Convert.ToUInt16(valstr);
            }
            catch (Exception exception)
            {
                var message = $"Can't convert '{sectionName}' setting key='{name}' value={valstr} to Nullable<ushort>; EXCP: {exception.Message}'";
                Log.ErrorFormat(message);
                throw new InvalidOperationException(message, exception);
            }
        }
      
        /// Application settings (app.config)

        public string GetAppSettingStr(string name)
        {
            // The presence check makes a missing key throw with a clear message instead of the
            // indexer returning null.
            if (!HasAppSetting(name))
            {
                var msg = $"Missing appSettings key='{name}'";
                Log.ErrorFormat(msg);
                throw new InvalidOperationException(msg);
            }
            return _appSettings[name];
        }

        /// <summary>
        /// The default covers only an absent key; a present key is returned as written, even when
        /// it is empty.
        /// </summary>
        public string GetAppSettingStrOrDefault(string name, string defaultValue)
        {
            if (!HasAppSetting(name))
            {
                return defaultValue;
            }
            return GetAppSettingStr(name);
        }

        public int GetAppSettingInt(string name)
        {
            return GetSettingInt(name, GetAppSettingStr(name), "Application");
        }

        public int GetAppSettingIntOrDefault(string name, int defaultValue)
        {
            if (!HasAppSetting(name))
            {
                return defaultValue;
            }
            return GetAppSettingInt(name);
        }

        public long GetAppSettingLong(string name)
        {
            return GetSettingLong(name, GetAppSettingStr(name), "Application");
        }

        public long GetAppSettingLongOrDefault(string name, long defaultValue)
        {
            if (!HasAppSetting(name))
            {
                return defaultValue;
            }
            return GetAppSettingLong(name);
        }

        /// <summary>
        /// Enum.Parse is case-sensitive and also accepts numeric text; its exceptions reach the
        /// caller unwrapped and unlogged.
        /// </summary>
        public T GetAppSettingEnum<T>(string name) where T : struct
        {
            return (T)Enum.Parse(typeof(T), GetAppSettingStr(name));
        }

        /// test app.config

        public T GetTestSettingEnum<T>(string name) where T : struct
        {
            return (T)Enum.Parse(typeof(T), GetTestSettingStr(name));
        }

        /// <summary>
        /// Mirrors GetAppSettingStr but reads the collection passed to the constructor and labels
        /// messages with TestSettingName.
        /// </summary>
        public string GetTestSettingStr(string name)
        {
            if (!HasTestSetting(name))
            {
                var msg = $"Missing {TestSettingName} setting key='{name}'";
                Log.ErrorFormat(msg);
                throw new InvalidOperationException(msg);
            }
            return _testSettings[name];
        }

        public string GetTestSettingStrOrDefault(string name, string defaultValue)
        {
            if (!HasTestSetting(name))
            {
                return defaultValue;
            }
            return GetTestSettingStr(name);
        }

        public int GetTestSettingInt(string name)
        {
            return GetSettingInt(name, GetTestSettingStr(name), TestSettingName);
        }

        public int GetTestSettingIntOrDefault(string name, int defaultValue)
        {
            if (!HasTestSetting(name))
            {
                return defaultValue;
            }
            return GetTestSettingInt(name);
        }

        public long GetTestSettingLong(string name)
        {
            return GetSettingLong(name, GetTestSettingStr(name), TestSettingName);
        }

        public long GetTestSettingLongOrDefault(string name, long defaultValue)
        {
            if (!HasTestSetting(name))
            {
                return defaultValue;
            }
            return GetTestSettingLong(name);
        }

        public bool GetTestSettingBool(string name)
        {
            return GetSettingBool(name, GetTestSettingStr(name), TestSettingName);
        }

        public bool GetTestSettingBoolOrDefault(string name, bool defaultValue)
        {
            if (!HasTestSetting(name))
            {
                return defaultValue;
            }
            return GetTestSettingBool(name);
        }

        public ushort? GetTestSettingNullableUShort(string name)
        {
            return GetSettingNullableUShort(name, GetTestSettingStr(name), TestSettingName);
        }

        /// <summary>
        /// The default only applies when the key is absent; a present blank value still yields null
        /// rather than the default.
        /// </summary>
        public ushort? GetTestSettingNullableUShortOrDefault(string name, ushort? defaultValue = null)
        {
            if (!HasTestSetting(name))
            {
                return defaultValue;
            }
            return GetTestSettingNullableUShort(name);
        }

        /// Helpers

        public bool HasAppSetting(string name)
        {
            // Enumerable.Contains on AllKeys uses an exact, case-sensitive string match.
            return _appSettings.AllKeys.Contains(name);
        }

        public bool HasTestSetting(string name)
        {
            // The null guard lets a reader built without a second collection answer false instead
            // of throwing.
            return _testSettings != null && _testSettings.AllKeys.Contains(name);
        }
    }
}
