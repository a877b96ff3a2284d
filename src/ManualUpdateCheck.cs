/*
 * Checks a remote update description for one application and acts on it. The constructor records
 * the running app version, license type, language and the settings version stored in the
 * SettingsKeeper; DownloadUpdateInfo then fetches and parses the XML update info into the ui
 * field. HasSettingsUpdate, HasMajorUpdate and the version getters read that field and return
 * false or null until a download has succeeded, while PerformSettingsUpdate and PerformMajorUpdate
 * dereference it and so need that download first. PerformSettingsUpdate rewrites entries in the
 * keeper; PerformMajorUpdate only chooses the WebAddress matching license and language.
 */
using System;
using System.Collections.Generic;

using VelroRix.Model;
using System.Net;
using ZenviRio;
using System.IO;
using AlbeLix.Internet;
using ICSharpCode.SharpZipLib.Zip;
using AlbeLix.Enums;
using AlbeLix.Language;
using Consts = VelroRix.Model.Consts;

namespace VelroRix
{
    public class ManualUpdateCheck
    {
        /// <summary>
        /// Null until DownloadUpdateInfo succeeds; a later download that yields an empty
        /// application name leaves the previous value in place.
        /// </summary>
        private UpdateInfo ui;
        private string appname = String.Empty;
        private float curappversion = 1.0f;
        private float currentSettingsVersion = 1.0f;
        private LicenseTypeEnum licenseType = LicenseTypeEnum.none;
        private LanguageSelection curLang = new LanguageSelection();
        public bool IsCdVersion = false;
        private SettingsKeeper sk;

        public ManualUpdateCheck(String appName, float currentAppVersion, LicenseTypeEnum licenseType, CalviRa.LanguageInfo language, SettingsKeeper settingsKeeper)
        {
            this.appname = appName;
            curappversion = currentAppVersion;
            this.licenseType = licenseType;
            this.curLang = new LanguageSelection(language.LanguageCultureName, language.LanguageSubcultureName);
            this.sk = settingsKeeper;

            // A missing entry, a missing value or text that float.Parse rejects all leave the
            // settings version at 1.0, which is then what the server's version is compared
            // against.
            try
            {
                if (settingsKeeper.GetEntry(Consts.Constants.SETTINGS_VERSION_NUMBER_KEY, Consts.Constants.SETTINGS_VERSION_CATEGORY) != null &&
                    settingsKeeper.GetEntry(Consts.Constants.SETTINGS_VERSION_NUMBER_KEY, Consts.Constants.SETTINGS_VERSION_CATEGORY).Value != null)
                {
                    currentSettingsVersion = float.Parse( settingsKeeper.GetEntry(Consts.Constants.SETTINGS_VERSION_NUMBER_KEY, Consts.Constants.SETTINGS_VERSION_CATEGORY).Value );
                }
                else
                {
                    currentSettingsVersion = 1.0f;
                }
            }
            catch (Exception)
            {
                currentSettingsVersion = 1.0f;
            }
        }

        public String ApplicationName
        {
            get { return appname; }
        }

        #region update check functions

        public static bool IsOnline()
        {
            return InternetTools.IsOnline();
        }

        public bool IsUpdateServiceAvailable()
        {
            try
            {
                // Checking connectivity first lets the offline case return false without
                // attempting a web request.
                if (!IsOnline())
                    return false;

                // Always requests the plain XML address; a reply counts as usable only if it
                // parses and carries an application name of at least one character.
                UpdateInfo u = DeserializeUpdateStream(GetUrl(false));

                if (u != null && u.ApplicationName.Length > 0)
                {
                    return true;
                }
            }
            catch (Exception)
            {

            }
            return false;
        }

        private String GetUrl(bool encrypted)
        {
            // Example: for appname "Foo" and encrypted false, the result is UPDATE_SITE_PREFIX
            // followed by "Foo/UpdateInfo.xml".
            String u = Consts.Constants.UPDATE_SITE_PREFIX + appname;

            u += (encrypted) ? Consts.Constants.UPDATE_SITE_SUFFIX_ENCRYPTED : Consts.Constants.UPDATE_SITE_SUFFIX;

            return u;
        }

        public void DownloadUpdateInfo()
        {
            try
            {
                // DeserializeUpdateStream returns null on any failure, so the ApplicationName
                // access then throws; that exception, like any other here, is replaced by an
                // Exception with a fixed German message.
                UpdateInfo u = DeserializeUpdateStream(GetUrl(false));

                // An empty name counts as no data: ui keeps its previous value and no exception is
                // raised.
                if (u.ApplicationName.Length > 0)
                {
                    this.ui = u;
                }
            }
            catch (Exception)
            {
                throw new Exception("Fehler Downloaden und Parsen Update Infos");
            }
        }

        /// <summary>
        /// Returns null rather than throwing when the request, the read or the XML parse fails,
        /// because the outer catch swallows every exception.
        /// </summary>
        private UpdateInfo DeserializeUpdateStream(String url)
        {
            UpdateInfo updateInfo = null;

            try
            {
                using WebClient client = new WebClient();

                using Stream st = client.OpenRead(url);

                // The whole response is copied into memory in 4096-byte chunks, so parsing works
                // on a seekable, fully received copy rather than on the network stream.
                MemoryStream ms = new MemoryStream();

                int read;
                byte[] buffer = new byte[4096];
                while ((read = st.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }

                // Rewinds after writing; without this the parser would start at the end and find
                // no XML.
                ms.Position = 0;

                try
                {
                    updateInfo = (UpdateInfo)StreamBasedSerializationHelper.Deserialize(typeof(UpdateInfo), ms);
                }
                finally
                {
                    // Deserialize closes the stream itself only when it succeeds, so this finally
                    // covers the failing case; closing a MemoryStream a second time has no effect.
                    ms.Close();
                }
            }
            catch
            {
            }
            return updateInfo;
        }

        /// <summary>
        /// Reads the first entry of a password-protected ZIP from s, appends its uncompressed bytes
        /// to output in 2048-byte chunks and rewinds output; when the archive has no entries,
        /// output gets no new data but is still rewound.
        /// </summary>
        private void DecryptUpdateStream(Stream s, ref MemoryStream output)
        {
            String pw = "UPDATE_INFO_PASSWORD_PLACEHOLDER";

            ZipInputStream z = new ZipInputStream(s);

            try
            {
                z.Password = pw;
                ZipEntry entry = z.GetNextEntry();

                if (entry != null)
                {
                    int size = 2048;
                    byte[] data = new byte[2048];
                    while (true)
                    {
                        size = z.Read(data, 0, data.Length);
                        if (size > 0)
                        {
                            output.Write(data, 0, size);
                        }
                        else
                        {
                            break;
                        }
                    }
                    output.Seek(0, SeekOrigin.Begin);
                }
            }
            finally
            {
                // Disposing in finally releases the zip reader even when GetNextEntry or Read
                // throws, for example on a wrong password or a corrupt archive.
                z.Dispose();
            }
            output.Position = 0;
        }

        public bool HasSettingsUpdate()
        {
            if (ui == null)
                return false;

            // Strict comparison, so equal versions mean no update. Example: stored 1.0 and server
            // 1.2 gives true; stored 1.2 and server 1.2 gives false.
            if (currentSettingsVersion < ui.LatestSettingsVersion)
                return true;

            return false;
        }

        /// <summary>
        /// Nullable so callers can tell whether update info was downloaded at all, apart from any
        /// real version number.
        /// </summary>
        public float? GetLatestSettingsVersion()
        {
            if (ui == null)
                return null;

            return ui.LatestSettingsVersion;
        }

        public float? GetLatestAppVersion()
        {
            if (ui == null)
                return null;

            return ui.LatestApplicationVersion;
        }

        public bool HasMajorUpdate()
        {
            if (ui == null)
                return false;

            // Same strict rule as the settings check: running 2.0 against server 2.0 gives false,
            // against 2.1 gives true.
            if (curappversion < ui.LatestApplicationVersion)
                return true;

            return false;
        }

        /// <summary>
        /// Requires a prior successful DownloadUpdateInfo, since ui is used without a check. Blocks
        /// are applied in list order, so a later block can overwrite or wipe what an earlier one
        /// wrote to the same category.
        /// </summary>
        public float PerformSettingsUpdate()
        {
            foreach (SettingChanges sc in ui.SettingChanges)
            {
                // Clearing comes before writing, so the entries listed in this block survive while
                // every other entry of that category is dropped.
                if (sc.RemoveAllEntriesOfThisCategoryFirst)
                {
                    List<SettingEntry> to_delete = sk.GetAllEntries(sc.Category);
                    foreach (SettingEntry td in to_delete)
                    {
                        sk.RemoveEntry(td);
                    }
                }

                foreach (NameValuePair nvp in sc.Entries)
                {
                    // A null or empty category writes the entry through the SetEntry overload that
                    // takes no category.
                    if (sc.Category != null && sc.Category.Length > 0)
                    {
                        sk.SetEntry(nvp.Name, sc.Category, nvp.Value);
                    }
                    else
                    {
                        sk.SetEntry(nvp.Name, nvp.Value);
                    }
                }
            }

            // Records the new version both in the keeper and in memory, so HasSettingsUpdate
            // returns false afterwards for the same server info.
            sk.SetEntry(Consts.Constants.SETTINGS_VERSION_NUMBER_KEY, Consts.Constants.SETTINGS_VERSION_CATEGORY, (double)ui.LatestSettingsVersion);
            currentSettingsVersion = ui.LatestSettingsVersion;

            return ui.LatestSettingsVersion;
        }

        /// <summary>
        /// Requires a prior download. Keeps addresses that ignore the license type or match it,
        /// narrows them by the current language and then by en-US, and returns the first survivor;
        /// if none survives, it returns the first address of the unfiltered list regardless of
        /// license, and null only when the server listed no addresses.
        /// </summary>
        public WebAddress PerformMajorUpdate()
        {
            List<WebAddress> list = ui.WebAddresses;
            List<WebAddress> filteredByLicence = new List<WebAddress>();

            foreach (WebAddress wa in list)
            {
                if (wa.IgnoreType)
                {
                    filteredByLicence.Add(wa);
                    continue;
                }

                if (wa.Type == licenseType)
                {
                    filteredByLicence.Add(wa);
                }
            }

            /* find the webaddress basing on the language */
            List<WebAddress> filteredByLanguage = filterByLanguage(filteredByLicence, this.curLang);

            // Fallback used only when the current language matches none of the license-filtered
            // addresses.
            LanguageSelection ls = new LanguageSelection();
            ls.Culture = "en"; ls.Subculture = "US"; ls.Language = "English";

            if (filteredByLanguage.Count < 1)
            {
                filteredByLanguage = filterByLanguage(filteredByLicence, ls);
            }

            if (filteredByLanguage.Count > 0)
            {
                return filteredByLanguage[0];
            }

            if (list.Count > 0)
            {
                return list[0];
            }

            return null;
        }

        /// <summary>
        /// Three tiers, each tried only if the previous one found nothing: culture and subculture
        /// together, culture alone, then the language name. Example: current de-AT with addresses
        /// for de-DE and en-US finds no de-AT pair, then matches de-DE on culture "de".
        /// </summary>
        private List<WebAddress> filterByLanguage(List<WebAddress> list, LanguageSelection ls)
        {
            List<WebAddress> filtered = new List<WebAddress>();

            foreach (WebAddress wa in list)
            {
                // A null subculture skips this exact tier instead of matching addresses that have
                // no subculture.
                if (ls.Culture.Equals(wa.Language.Culture) &&
                    ls.Subculture != null && ls.Subculture.Equals(wa.Language.Subculture))
                {
                    filtered.Add(wa);
                }
            }

            if (filtered.Count < 1)
            {
                // find the webaddress basing on the culture only
                foreach (WebAddress wa in list)
                {
                    if (ls.Culture.Equals(wa.Language.Culture))
                    {
                        filtered.Add(wa);
                    }
                }
            }

            if (filtered.Count < 1)
            {
                /* find the webaddress basing on the language only */
                foreach (WebAddress wa in list)
                {
                    if (ls.Language.Equals(wa.Language.Language))
                    {
                        filtered.Add(wa);
                    }
                }
            }

            return filtered;
        }

        #endregion update check functions


    }
}
