/*
 * Tests the update model without a server. An UpdateInfo with one setting change and one web
 * address is written to an XML file and read back field by field. LoadFromFile is shown to give
 * null for broken or missing files. Generic messages are read from a translation by property name,
 * and the Language property of WebAddress round-trips through its type converter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using AlbeLix.Enums;
using AlbeLix.Language;
using CalviRa;
using VelroRix.Languages;
using VelroRix.Model;
using Xunit;

namespace VelroRix.Tests
{
    public class ModelTests
    {
        [Fact]
        public void WriteToFileThenLoadFromFileGivesTheDescriptionBack()
        {
            UpdateInfo ui = new UpdateInfo();
            ui.LatestSettingsVersion = 1.5f;
            SettingChanges sc = new SettingChanges();
            sc.Category = "display";
            sc.RemoveAllEntriesOfThisCategoryFirst = false;
            sc.Entries.Add(new NameValuePair("theme", "dark"));
            ui.SettingChanges.Add(sc);
            WebAddress wa = new WebAddress();
            wa.Type = LicenseTypeEnum.full;
            wa.Language = new LanguageSelection("de", "DE");
            wa.Url = "https://downloads.example/full";
            ui.WebAddresses.Add(wa);
            // GetTempFileName creates an empty file, which WriteToFile then overwrites.
            String file = Path.GetTempFileName();

            Assert.True(UpdateInfo.WriteToFile(ui, file));
            UpdateInfo loaded = UpdateInfo.LoadFromFile(file);

            Assert.Equal(1.5f, loaded.LatestSettingsVersion);
            Assert.False(loaded.SettingChanges[0].RemoveAllEntriesOfThisCategoryFirst);
            Assert.Equal("display", loaded.SettingChanges[0].Category);
            Assert.Equal("dark", loaded.SettingChanges[0].Entries[0].Value);
            Assert.Equal(LicenseTypeEnum.full, loaded.WebAddresses[0].Type);
            Assert.Equal("DE", loaded.WebAddresses[0].Language.Subculture);
            Assert.Equal("https://downloads.example/full", loaded.WebAddresses[0].Url);
            File.Delete(file);
        }

        [Fact]
        public void LoadFromFileGivesNullForAMissingOrBrokenFile()
        {
            String file = Path.GetTempFileName();
            // Truncated XML: LoadFromFile returns null rather than throwing. The second call shows
            // that a file that no longer exists gives null too.
            File.WriteAllText(file, "<UpdateInfo><LatestSettingsVersion>x");

            Assert.Null(UpdateInfo.LoadFromFile(file));
            File.Delete(file);
            Assert.Null(UpdateInfo.LoadFromFile(file));
        }

        [Fact]
        public void GenericMessagesComeFromTheTranslationUnderThePropertysName()
        {
            Dictionary<String, String> texts = new Dictionary<String, String>();
            // Each public property gets a text keyed by its own name, except MessageFailure. Its
            // missing key must give null, as LanguageInfo.GetEntry does for keys the translation
            // lacks.
            foreach (var p in typeof(UpdateMessagesGeneric).GetProperties())
            {
                texts[p.Name] = "text of " + p.Name;
            }
            texts.Remove("MessageFailure");
            UpdateMessagesGeneric messages = new UpdateMessagesGeneric(new LanguageInfo("fr", "FR", texts));

            foreach (var p in typeof(UpdateMessagesGeneric).GetProperties())
            {
                Assert.Equal(p.Name == "MessageFailure" ? null : "text of " + p.Name, p.GetValue(messages));
            }
        }

        [Fact]
        public void WebAddressLanguageConvertsToOneStringAndBack()
        {
            // The converter is taken from WebAddress's Language property through TypeDescriptor.
            // This checks what that property actually uses, including the language name, not only
            // culture and subculture.
            TypeConverter converter = TypeDescriptor.GetProperties(typeof(WebAddress))["Language"].Converter;
            LanguageSelection ls = new LanguageSelection("en", "US");
            ls.Language = "English";

            String text = converter.ConvertToString(ls);
            LanguageSelection back = (LanguageSelection)converter.ConvertFromString(text);

            Assert.Equal("en", back.Culture);
            Assert.Equal("US", back.Subculture);
            Assert.Equal("English", back.Language);
        }
    }
}
