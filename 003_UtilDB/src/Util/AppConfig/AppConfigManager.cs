using System;
using System.Configuration;
using System.IO;

namespace Util.AppConfig
{
    public static class AppConfigManager
    {
        /// <summary>
        /// appSettings value of a library's own config file (&lt;program folder&gt;\&lt;dllName&gt;.config);
        /// "" when the file or the key is missing.
        /// </summary>
        public static string GetAssemblyCfg(string key, string dllName)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dllName + ".config");
            if (!File.Exists(path))
                return "";
            var map = new ExeConfigurationFileMap { ExeConfigFilename = path };
            Configuration cfg = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            return cfg.AppSettings.Settings[key]?.Value ?? "";
        }
    }
}
