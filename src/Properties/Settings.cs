using System.Collections.Generic;
using System.Configuration;

namespace TVGameLauncherGUI.Properties
{
    /// <summary>
    /// The user's choices that every shortcut carries. A string left null leaves its flag out of
    /// the shortcuts; Save() keeps the values in the user's settings file.
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings s_default = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return s_default; }
        }

        /// <summary>
        /// The device name of the display used when the game is not on the TV.
        /// </summary>
        [UserScopedSetting]
        public string Monitor
        {
            get { return (string)this["Monitor"]; }
            set { this["Monitor"] = value; }
        }

        /// <summary>
        /// The device name of the TV's display.
        /// </summary>
        [UserScopedSetting]
        public string TV
        {
            get { return (string)this["TV"]; }
            set { this["TV"] = value; }
        }

        /// <summary>
        /// The index of the speakers in AudioUtil.GetAudioEndpoints(), as text.
        /// </summary>
        [UserScopedSetting]
        public string Speakers
        {
            get { return (string)this["Speakers"]; }
            set { this["Speakers"] = value; }
        }

        /// <summary>
        /// The index of the HDMI audio endpoint in AudioUtil.GetAudioEndpoints(), as text.
        /// </summary>
        [UserScopedSetting]
        public string Hdmi
        {
            get { return (string)this["Hdmi"]; }
            set { this["Hdmi"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool KeepAwake
        {
            get { return (bool)this["KeepAwake"]; }
            set { this["KeepAwake"] = value; }
        }

        /// <summary>
        /// The device names of the displays to darken while the game runs.
        /// </summary>
        [UserScopedSetting]
        public List<string> DarkenDisplays
        {
            get { return (List<string>)this["DarkenDisplays"]; }
            set { this["DarkenDisplays"] = value; }
        }
    }
}
