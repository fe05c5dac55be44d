using System.Configuration;

namespace AOGSN.Properties
{
    /// <summary>
    /// The user settings Form1 reads and saves. "0" marks a value that is not set.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Mono's settings provider saves a setting that still holds its default as an empty
        /// value, so each one is first set to its own value.
        /// </summary>
        public override void Save()
        {
            foreach (SettingsProperty property in Properties)
                this[property.Name] = this[property.Name];
            base.Save();
        }

        [UserScopedSetting]
        [DefaultSettingValue("yes")]
        public string first_time_running
        {
            get { return (string)this["first_time_running"]; }
            set { this["first_time_running"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public string access_token
        {
            get { return (string)this["access_token"]; }
            set { this["access_token"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public string refresh_token
        {
            get { return (string)this["refresh_token"]; }
            set { this["refresh_token"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public string current_user_email
        {
            get { return (string)this["current_user_email"]; }
            set { this["current_user_email"] = value; }
        }
    }
}
