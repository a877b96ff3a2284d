/*
 * Tests ManualUpdateCheck end to end against the descriptions served for DemoApp and EmptyApp.
 * Check builds a check with de-DE, licence none, version 1.0 and no translations; Downloaded also
 * calls DownloadUpdateInfo, which the queries need first; Stored seeds the stored settings
 * version. The served values the assertions rely on: DemoApp's latest app version is 2.0 and its
 * settings version 1.5, while EmptyApp's settings version is 1.0 and it has no download address.
 */
using System;
using System.Collections.Generic;
using AlbeLix.Enums;
using CalviRa;
using VelroRix.Model.Consts;
using ZenviRio;
using Xunit;

namespace VelroRix.Tests
{
    /// <summary>
    /// Runs against the stand-in update server that tests/run starts (stubs/updates).
    /// </summary>
    public class ManualUpdateCheckTests
    {
        private static ManualUpdateCheck Check(String app, SettingsKeeper sk, String culture = "de", String subculture = "DE",
            LicenseTypeEnum licence = LicenseTypeEnum.none, float appVersion = 1.0f)
        {
            return new ManualUpdateCheck(app, appVersion, licence, new LanguageInfo(culture, subculture, new Dictionary<String, String>()), sk);
        }

        private static ManualUpdateCheck Downloaded(String app, SettingsKeeper sk, String culture = "de", String subculture = "DE",
            LicenseTypeEnum licence = LicenseTypeEnum.none, float appVersion = 1.0f)
        {
            ManualUpdateCheck check = Check(app, sk, culture, subculture, licence, appVersion);
            check.DownloadUpdateInfo();
            return check;
        }

        /// <summary>
        /// Takes text rather than a number so tests can store null or unparseable values; numbers
        /// are formatted with ToString in the current culture, as SettingsKeeper's double overload
        /// does.
        /// </summary>
        private static SettingsKeeper Stored(String version)
        {
            SettingsKeeper sk = new SettingsKeeper();
            sk.SetEntry(Constants.SETTINGS_VERSION_NUMBER_KEY, Constants.SETTINGS_VERSION_CATEGORY, version);
            return sk;
        }

        [Fact]
        public void StoredSettingsVersionDecidesTheSettingsUpdate()
        {
            // DemoApp's latest settings version is 1.5: stored 1.2 is older and gives an update,
            // while 1.5 equals it and gives none, so only a strictly newer version counts.
            Assert.True(Downloaded("DemoApp", Stored((1.2).ToString())).HasSettingsUpdate());
            Assert.False(Downloaded("DemoApp", Stored((1.5).ToString())).HasSettingsUpdate());
            // EmptyApp's latest settings version is 1.0: missing or unparseable counts as 1.0.
            Assert.True(Downloaded("EmptyApp", Stored((0.5).ToString())).HasSettingsUpdate());
            // No entry at all, an entry whose value is null, and text that does not parse each
            // compare equal to EmptyApp's 1.0.
            Assert.False(Downloaded("EmptyApp", new SettingsKeeper()).HasSettingsUpdate());
            Assert.False(Downloaded("EmptyApp", Stored(null)).HasSettingsUpdate());
            Assert.False(Downloaded("EmptyApp", Stored("abc")).HasSettingsUpdate());
        }

        [Fact]
        public void UpdateServiceIsAvailableOnlyForAServedApplication()
        {
            // Needs a real network connection.
            Assert.True(ManualUpdateCheck.IsOnline());
            Assert.True(Check("DemoApp", new SettingsKeeper()).IsUpdateServiceAvailable());
            Assert.False(Check("UnknownApp", new SettingsKeeper()).IsUpdateServiceAvailable());
        }

        [Fact]
        public void WithoutADownloadedDescriptionNothingIsFound()
        {
            ManualUpdateCheck check = Check("UnknownApp", new SettingsKeeper());

            // Assert.Throws matches the exact type, so the failure is a plain Exception.
            // Afterwards every query answers false or null instead of throwing, because no
            // description was kept.
            Exception e = Assert.Throws<Exception>(() => check.DownloadUpdateInfo());
            Assert.Equal("Fehler Downloaden und Parsen Update Infos", e.Message);
            Assert.False(check.HasSettingsUpdate());
            Assert.False(check.HasMajorUpdate());
            Assert.Null(check.GetLatestSettingsVersion());
            Assert.Null(check.GetLatestAppVersion());
        }

        [Fact]
        public void MajorUpdateNeedsANewerVersion()
        {
            // 1.9 is below the served 2.0, so a major update is found; 2.0 equals it and gives
            // none.
            ManualUpdateCheck older = Downloaded("DemoApp", new SettingsKeeper(), appVersion: 1.9f);

            Assert.True(older.HasMajorUpdate());
            Assert.Equal(2.0f, older.GetLatestAppVersion());
            Assert.Equal(1.5f, older.GetLatestSettingsVersion());
            Assert.False(Downloaded("DemoApp", new SettingsKeeper(), appVersion: 2.0f).HasMajorUpdate());
        }

        [Fact]
        public void SettingsUpdateAppliesTheChangesAndStoresTheNewVersion()
        {
            // Stored version 1.0 is below 1.5. The display category is cleared before theme is
            // written, so "stale" disappears, while "proxy" in network is kept beside the added
            // timeout.
            SettingsKeeper sk = Stored((1.0).ToString());
            sk.SetEntry("stale", "display", "x");
            sk.SetEntry("proxy", "network", "none");

            ManualUpdateCheck check = Downloaded("DemoApp", sk);
            Assert.Equal(1.5f, check.PerformSettingsUpdate());
            Assert.False(check.HasSettingsUpdate());

            Assert.Null(sk.GetEntry("stale", "display"));
            Assert.Equal("dark", sk.GetEntry("theme", "display").Value);
            Assert.Equal("none", sk.GetEntry("proxy", "network").Value);
            Assert.Equal("30", sk.GetEntry("timeout", "network").Value);
            Assert.Equal("weekly", sk.GetEntry("newsfeed", null).Value);
            // A fresh download on the same store finds no update, which shows that 1.5 was written
            // back into the store.
            Assert.False(Downloaded("DemoApp", sk).HasSettingsUpdate());
        }

        [Fact]
        public void MajorUpdatePicksTheAddressByLicenceThenLanguage()
        {
            // The common prefix is cut off so each result reads as licence folder and language.
            // Traced: de-DE full matches exactly; it-IT full gives the "any" folder; de-AT none
            // gets de-DE, the same culture with another subculture.
            String prefix = "https://downloads.example/";
            Func<String, String, LicenseTypeEnum, String> url = (culture, subculture, licence) =>
                Downloaded("DemoApp", new SettingsKeeper(), culture, subculture, licence).PerformMajorUpdate().Url.Substring(prefix.Length);

            Assert.Equal("full/de-DE", url("de", "DE", LicenseTypeEnum.full));
            Assert.Equal("any/it-IT", url("it", "IT", LicenseTypeEnum.full));
            Assert.Equal("none/en-US", url("en", "US", LicenseTypeEnum.none));
            Assert.Equal("none/de-DE", url("de", "AT", LicenseTypeEnum.none));
            // Nothing for the licence in French or en-US: the first address of all.
            Assert.Equal("none/de-DE", url("fr", "FR", LicenseTypeEnum.full));
            // EmptyApp's description has no addresses, so the result is null, not an exception.
            Assert.Null(Downloaded("EmptyApp", new SettingsKeeper()).PerformMajorUpdate());
        }

        [Fact]
        public void MajorUpdateFallsBackToEnUsBeforeOtherEnglish()
        {
            Assert.EndsWith("none/en-US", Downloaded("DemoApp", new SettingsKeeper(), "fr", "FR").PerformMajorUpdate().Url);
        }
    }
}
