/*
 * Runs one manual update check from the command line: it builds an in-memory settings store and a
 * language from the arguments, downloads the update description, then applies a settings update
 * and/or reports a major-update download address. Exit code 2 means too few arguments, 1 means the
 * download failed, and 0 covers every other outcome, including "no update".
 */
using System;
using System.Collections.Generic;
using AlbeLix.Enums;
using CalviRa;
using VelroRix;
using VelroRix.Languages;
using VelroRix.Model;
using VelroRix.Model.Consts;
using VelroRix.Model.Languages;
using ZenviRio;

namespace VelroRix.Example
{
    /// <summary>
    /// Does an application's part: usage is Example APPNAME CULTURE SUBCULTURE [none|full].
    /// </summary>
    public class Program
    {
        public static int Main(String[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("usage: Example APPNAME CULTURE SUBCULTURE [none|full]");
                return 2;
            }
            // The optional fourth argument is parsed as an enum member name or number, so "none"
            // and "full" work; any other text throws here and is not caught.
            LicenseTypeEnum licence = args.Length > 3 ? Enum.Parse<LicenseTypeEnum>(args[3]) : LicenseTypeEnum.none;

            SettingsKeeper sk = new SettingsKeeper();
            // This stored version is what HasSettingsUpdate compares with the downloaded latest
            // settings version. The double overload writes it as text in the current culture.
            sk.SetEntry(Constants.SETTINGS_VERSION_NUMBER_KEY, Constants.SETTINGS_VERSION_CATEGORY, 1.0);
            sk.SetEntry("theme", "display", "light");
            sk.SetEntry("proxy", "network", "none");
            // The translation dictionary is empty, so the language only carries culture and
            // subculture; the printed messages come from the German or English class chosen below.
            LanguageInfo language = new LanguageInfo(args[1], args[2], new Dictionary<String, String>());
            UpdateMessages messages = args[1] == "de" ? new UpdateMessagesDE() : new UpdateMessagesEN();

            // The same settings store is handed to the check, which changes it in
            // PerformSettingsUpdate; the loop below then reads those changes back from it.
            ManualUpdateCheck check = new ManualUpdateCheck(args[0], 1.0f, licence, language, sk);
            Console.WriteLine("online: " + ManualUpdateCheck.IsOnline());
            Console.WriteLine("update service available: " + check.IsUpdateServiceAvailable());
            Console.WriteLine(messages.MessageConnect);
            try
            {
                // Any exception, for example an application the server does not serve, ends the
                // run with the failure message and exit code 1.
                check.DownloadUpdateInfo();
            }
            catch (Exception)
            {
                Console.WriteLine(messages.MessageFailure);
                return 1;
            }

            // Both answers are saved first because HasSettingsUpdate turns false once
            // PerformSettingsUpdate has stored the new version, and the final check relies on the
            // saved values.
            bool settingsUpdate = check.HasSettingsUpdate();
            bool majorUpdate = check.HasMajorUpdate();
            if (settingsUpdate)
            {
                Console.WriteLine("settings version " + check.GetLatestSettingsVersion() + " found");
                check.PerformSettingsUpdate();
                Console.WriteLine(messages.MessageSuccessSettingUpdate);
                // The null category lists entries stored without a category; entries in categories
                // not named here are not printed.
                foreach (String category in new String[] { Constants.SETTINGS_VERSION_CATEGORY, "display", "network", null })
                {
                    foreach (SettingEntry e in sk.GetAllEntries(category))
                    {
                        Console.WriteLine("  [" + (category ?? "no category") + "] " + e.Key + " = " + e.Value);
                    }
                }
            }
            if (majorUpdate)
            {
                Console.WriteLine("version " + check.GetLatestAppVersion() + ": " + messages.MessageSuccessMajorUpdate);
                // Null when the description offers no download address.
                WebAddress wa = check.PerformMajorUpdate();
                Console.WriteLine("download: " + (wa == null ? "none" : wa.Url));
            }
            if (!settingsUpdate && !majorUpdate)
            {
                Console.WriteLine(messages.MessageSuccessNoUpdate);
            }
            return 0;
        }
    }
}
