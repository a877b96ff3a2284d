// Stand-in for the maker's library ZenviRio, which can't be had: the application's settings store,
// kept in memory.
using System;
using System.Collections.Generic;

namespace ZenviRio
{
    /// <summary>
    /// One setting: its key, its category (null for none) and its value as text.
    /// </summary>
    public class SettingEntry
    {
        private String key;
        private String category;
        private String value;

        public SettingEntry(String key, String category, String value)
        {
            this.key = key;
            this.category = category;
            this.value = value;
        }

        public String Key
        {
            get { return key; }
        }

        public String Category
        {
            get { return category; }
        }

        public String Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }

    /// <summary>
    /// Settings by key and category.
    /// </summary>
    public class SettingsKeeper
    {
        private List<SettingEntry> entries = new List<SettingEntry>();

        public SettingsKeeper()
        {
        }

        /// <summary>
        /// Null when there is no entry for the key in the category.
        /// </summary>
        public SettingEntry GetEntry(String key, String category)
        {
            return entries.Find(e => e.Key == key && e.Category == category);
        }

        /// <summary>
        /// A new list, so the caller may remove entries while going through it.
        /// </summary>
        public List<SettingEntry> GetAllEntries(String category)
        {
            return entries.FindAll(e => e.Category == category);
        }

        public void RemoveEntry(SettingEntry entry)
        {
            entries.Remove(entry);
        }

        public void SetEntry(String key, String category, String value)
        {
            SettingEntry entry = GetEntry(key, category);
            if (entry == null)
            {
                entries.Add(new SettingEntry(key, category, value));
            }
            else
            {
                entry.Value = value;
            }
        }

        /// <summary>
        /// Stores the entry without a category.
        /// </summary>
        public void SetEntry(String key, String value)
        {
            SetEntry(key, null, value);
        }

        /// <summary>
        /// Stores the number as text in the current culture, as float.Parse reads it back.
        /// </summary>
        public void SetEntry(String key, String category, double value)
        {
            SetEntry(key, category, value.ToString());
        }
    }
}
