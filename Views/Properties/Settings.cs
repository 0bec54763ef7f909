using System.Configuration;

namespace Views.Properties
{
    /// <summary>
    /// User settings of the configuration tools, kept between runs in the user's configuration
    /// file.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastConnectedSerialPort
        {
            get { return (string)this[nameof(LastConnectedSerialPort)]; }
            set { this[nameof(LastConnectedSerialPort)] = value; }
        }
    }
}
