/*
 * Holds the names used to build update-info addresses, to name the update files and to store the
 * settings version in the SettingsKeeper.
 */
using System;

namespace VelroRix.Model.Consts
{
    public class Constants
    {
        /// <summary>
        /// Read once when the class is first used, from the UPDATE_SITE_PREFIX environment variable
        /// if set, otherwise a built-in default; GetUrl appends the application name directly to
        /// it.
        /// </summary>
        public static readonly String UPDATE_SITE_PREFIX = Environment.GetEnvironmentVariable("UPDATE_SITE_PREFIX") ?? "https://updates.example/updatedata/v2/";
        public const String UPDATE_SITE_SUFFIX = "/UpdateInfo.xml";
        public const String UPDATE_SITE_SUFFIX_ENCRYPTED = "/UpdateInfo.xml.enc";
        public const String UPDATE_INFO_FILE_NAME = "UpdateInfo.xml";
        public const String UPDATE_INFO_FILE_NAME_ENCRYPTED = "UpdateInfo.xml.enc";
        public const String SETUP_FILENAME ="obrotia.setup.exe";
        public const String SETTINGS_VERSION_CATEGORY = "abcore";
        public const String SETTINGS_VERSION_NUMBER_KEY = "abcore.version.settings";
    }
}
