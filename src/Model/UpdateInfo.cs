/*
 * Models the update description read from XML: an application name, the latest settings and
 * application versions, blocks of setting changes and a list of download addresses. NameValuePair
 * and SettingChanges are the nested items ManualUpdateCheck applies to its settings store, and
 * UpdateInfo also offers file-based load and save through SerializationHelper.
 */
using System;
using System.Collections.Generic;
using AlbeLix.Serialization;

namespace VelroRix.Model
{
    public class NameValuePair
    {
        public NameValuePair(string name, string value)
        {
            this.name = name;
            this.value = value;
        }

        /// <summary>
        /// XML deserialization needs this parameterless constructor; it starts both fields as empty
        /// strings rather than null.
        /// </summary>
        public NameValuePair()
        {
            this.name = String.Empty;
            this.value = String.Empty;
        }

        private String name = String.Empty;
        private String value = String.Empty;

        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        public String Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }


    public class SettingChanges
    {
        public SettingChanges()
        {
        }

        /// <summary>
        /// Defaults to true, so a block read from XML that omits this flag clears its whole
        /// category before its entries are written.
        /// </summary>
        private bool removeAllEntriesOfThisCategoryFirst = true;
        private string category = String.Empty;
        private List<NameValuePair> entries = new List<NameValuePair>();

        public bool RemoveAllEntriesOfThisCategoryFirst
        {
            get { return removeAllEntriesOfThisCategoryFirst; }
            set { removeAllEntriesOfThisCategoryFirst = value; }
        }

        public String Category
        {
            get { return category; }
            set { category = value; }
        }

        public List<NameValuePair> Entries
        {
            get { return entries; }
            set { entries = value; }
        }
    }


    public class UpdateInfo
    {
        public UpdateInfo()
        {
        }

        /// <summary>
        /// Because XmlSerializer keeps field initializers for absent elements, a document without
        /// its own ApplicationName still passes the non-empty name check in ManualUpdateCheck.
        /// </summary>
        private String applicationName = "SUW";
        /// <summary>
        /// Both versions default to 0, so when a document omits them no stored version of 0 or more
        /// is reported as outdated.
        /// </summary>
        private float latestSettingsVersion;
        private float latestApplicationVersion;
        private List<SettingChanges> settingChanges = new List<SettingChanges>();
        private List<WebAddress> webAddresses = new List<WebAddress>();

        public List<SettingChanges> SettingChanges
        {
            get { return settingChanges; }
            set { settingChanges = value; }
        }

        public List<WebAddress> WebAddresses
        {
            get { return webAddresses; }
            set { webAddresses = value; }
        }

        public String ApplicationName
        {
            get { return applicationName; }
            set { applicationName = value; }
        }

        public float LatestSettingsVersion
        {
            get { return latestSettingsVersion; }
            set { latestSettingsVersion = value; }
        }

        public float LatestApplicationVersion
        {
            get { return latestApplicationVersion; }
            set { latestApplicationVersion = value; }
        }

        #region xml save load



        /// <summary>
        /// Any exception thrown while loading yields null instead of propagating to the caller.
        /// </summary>
        public static UpdateInfo LoadFromFile(String filename)
        {
            try
            {
                return (UpdateInfo)SerializationHelper.Deserialize(typeof(UpdateInfo), filename);
            }
            catch (Exception)
            {
            }

            return null;
        }


        /// <summary>
        /// Returns whatever SerializationHelper.Serialize reports; exceptions are not caught here.
        /// </summary>
        public static bool WriteToFile(UpdateInfo ui, String filename)
        {
            return SerializationHelper.Serialize(ui, filename);
        }

        #endregion xml save load
    }
}
