/*
 * Describes one update target: its URL, the license type and language it is meant for, and flags
 * for how it is to be opened. PerformMajorUpdate in ManualUpdateCheck filters a list of these by
 * IgnoreType, Type and Language and hands back the chosen one.
 */
using System;
using AlbeLix.Enums;
using AlbeLix.Language;
using System.ComponentModel;

namespace VelroRix.Model
{
    public class WebAddress
    {
        public WebAddress()
        {
        }

        private bool executable = false;
        /// <summary>
        /// When true, the address passes the license filter whatever Type holds; with the default
        /// false, only an exact Type match keeps it.
        /// </summary>
        private bool ignoreType = false;
        private LanguageSelection language = new LanguageSelection();
        private String url = "";
        private bool openInExternalBrowser = true;
        private LicenseTypeEnum type = LicenseTypeEnum.none;

        public bool IgnoreType
        {
            get { return ignoreType; }
            set { ignoreType = value; }
        }

        public LicenseTypeEnum Type
        {
            get { return type; }
            set { type = value; }
        }

        [TypeConverter(typeof(LanguageSelectionConverter2))]
        public LanguageSelection Language
        {
            get { return language; }
            set { language = value; }
        }

        public String Url
        {
            get { return url; }
            set { url = value; }
        }

        public bool Executable
        {
            get { return executable; }
            set { executable = value; }
        }

        public bool OpenInExternalBrowser
        {
            get { return openInExternalBrowser; }
            set { openInExternalBrowser = value; }
        }
    }
}
