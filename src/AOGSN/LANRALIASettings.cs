using System;
using System.Collections.Specialized;
using System.Configuration;

namespace AOGSN
{
    /// <summary>
    /// Reads and writes the program's appSettings, kept in its .exe.config. A key that is created
    /// or changed is saved and can be read back at once, since every call reads the file anew.
    /// </summary>
    public class LANRALIASettings
    {
        public string GetAppSettingValue(string key, string defaultValue)
        {
            return Open().AppSettings.Settings[key]?.Value ?? defaultValue;
        }

        public NameValueCollection ReadAllAppSettings()
        {
            var allSettings = new NameValueCollection();
            foreach (KeyValueConfigurationElement setting in Open().AppSettings.Settings)
                allSettings.Add(setting.Key, setting.Value);
            return allSettings;
        }

        /// <summary>
        /// Adds the key, or overwrites its value when it is already there.
        /// </summary>
        public void CreateAppSettings(string section, string key, string value)
        {
            Configuration config = Open();
            KeyValueConfigurationCollection appSettings = config.AppSettings.Settings;

            if (appSettings[key] == null)
                appSettings.Add(key, value);
            else
                appSettings[key].Value = value;

            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection(section);
        }

        /// <summary>
        /// The file the running program takes its configuration from.
        /// </summary>
        private static Configuration Open()
        {
            var map = new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            return ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }
    }
}
