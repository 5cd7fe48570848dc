using System.Configuration;
using System.Web;

namespace zalveRen.Core
{
    /// <summary>
    /// Reads appSettings and the current request's query string. A missing setting, or one that
    /// does not convert to the default's type, gives the default.
    /// </summary>
    public static class CommonHelper
    {
        public static string GetConfigSetting(string key, string defaultValue)
        {
            return ConfigurationManager.AppSettings[key] ?? defaultValue;
        }

        public static int GetConfigSetting(string key, int defaultValue)
        {
            int value;
            return int.TryParse(ConfigurationManager.AppSettings[key], out value) ? value : defaultValue;
        }

        public static bool GetConfigSetting(string key, bool defaultValue)
        {
            bool value;
            return bool.TryParse(ConfigurationManager.AppSettings[key], out value) ? value : defaultValue;
        }

        /// <summary>
        /// True when the current request's query string holds a non-empty value under the name.
        /// </summary>
        public static bool TryQueryString(string name, out string value)
        {
            value = HttpContext.Current == null ? null : HttpContext.Current.Request.QueryString[name];
            return !string.IsNullOrEmpty(value);
        }
    }
}
