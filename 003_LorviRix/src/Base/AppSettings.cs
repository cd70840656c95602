using LorviRix.ResourceManagement;

namespace LorviRix.Base
{
    /// <summary>
    /// Reads the application's appSettings through AppSettingsReader, giving the default when a key
    /// is missing.
    /// </summary>
    public static class AppSettings
    {
        private static readonly AppSettingsReader Reader = new AppSettingsReader(null, null);

        public static string GetSetting(string name, string defaultValue)
        {
            return Reader.GetAppSettingStrOrDefault(name, defaultValue);
        }

        public static int GetSetting(string name, int defaultValue)
        {
            return Reader.GetAppSettingIntOrDefault(name, defaultValue);
        }
    }
}
