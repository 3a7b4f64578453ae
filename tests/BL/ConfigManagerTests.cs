/*
 * Tests the single, process-wide ConfigManager against its XML settings file. Each test first
 * writes or deletes that file, then reads properties, sets some of them, and checks what the file
 * holds. The expectations are that a read picks up an outside edit of the file, that a broken file
 * is replaced by defaults, and that a pending ".new" file takes the place of the settings file.
 * Most setters change only memory until WriteXML saves. All tests share one instance and one file,
 * so they rely on the assembly-wide attribute in Ui.cs that turns off parallel test runs.
 */
using System;
using System.IO;
using System.Threading;
using System.Xml.Linq;
using Microsoft.Win32;
using Tallatix.InternetUpdate.BL;
using Tallatix.InternetUpdate.BL.Configuration;
using Tallatix.InternetUpdate.BL.Properties;
using Xunit;

namespace Tallatix.Tests.BL
{
    /// <summary>
    /// Runs against the settings file under the common application data folder, through the one
    /// ConfigManager of the process; every test first writes the file it starts from.
    /// </summary>
    public class ConfigManagerTests
    {
        /// <summary>
        /// WebAccessTests uses this same instance, so each test here rewrites the file first and
        /// reads start from known content.
        /// </summary>
        private static readonly IConfigManager Config = ConfigManager.Instance;

        private static string FileName
        {
            get { return Config.FullConfigFileName; }
        }

        /// <summary>
        /// An outside edit; the comment makes each edit's hash new.
        /// </summary>
        private static void Edit(string nodes)
        {
            // Nodes are written straight under the Konfiguration root, so a nested value such as
            // Connection must be passed together with its parent tags.
            File.WriteAllText(FileName, "<Konfiguration><!-- " + Guid.NewGuid() + " -->" + nodes + "</Konfiguration>");
        }

        private static XElement Saved()
        {
            // Reads what is on disk, not the manager's memory, so checks made through Saved() show
            // only what was actually written.
            return XDocument.Load(FileName).Root;
        }

        [Fact]
        public void TheFileIsCreatedLoadedReplacedAndRestored()
        {
            // With no file present, the first read is expected to give the default and to create a
            // file that already holds default nodes such as UpdateInterval.
            File.Delete(FileName);
            Assert.Equal(28800, Config.WaitForExitSeconds);
            Assert.Equal("1800000", Saved().Element("UpdateInterval").Value);

            Edit("<WaitForExitSeconds>60</WaitForExitSeconds>");
            Assert.Equal(60, Config.WaitForExitSeconds);

            // The file is not well-formed XML. The test expects the default again and a rewritten
            // file in which LoggingEnabled is 0.
            File.WriteAllText(FileName, "<Konfiguration><broken");
            Assert.Equal(28800, Config.WaitForExitSeconds);
            Assert.Equal("0", Saved().Element("LoggingEnabled").Value);

            Edit("<WaitForExitSeconds>60</WaitForExitSeconds>");
            // A ".new" file beside the settings file wins on the next read and is gone afterwards,
            // so 77 comes from it rather than from the 60 just edited.
            File.WriteAllText(FileName + ".new", "<Konfiguration><WaitForExitSeconds>77</WaitForExitSeconds></Konfiguration>");
            Assert.Equal(77, Config.WaitForExitSeconds);
            Assert.False(File.Exists(FileName + ".new"));
        }

        [Fact]
        public void SettersChangeMemoryUntilWriteXmlSaves()
        {
            Edit("<DiagnosticsMode>0</DiagnosticsMode>");
            Assert.False(Config.DiagnosticsMode);
            // These setters change memory only; the file keeps 0 until WriteXML runs.
            Config.DiagnosticsMode = true;
            // The "old" value does not survive saving: after WriteXML both the file and the
            // property hold CurrentVersion.
            Config.LastVersion = "old";

            Assert.True(Config.DiagnosticsMode);
            Assert.Equal("0", Saved().Element("DiagnosticsMode").Value);

            Config.WriteXML();

            Assert.Equal("1", Saved().Element("DiagnosticsMode").Value);
            Assert.Equal(Config.CurrentVersion, Saved().Element("LastVersion").Value);
            Assert.Equal(Config.CurrentVersion, Config.LastVersion);
            // Saving leaves neither a ".tmp" nor a ".new" file behind.
            Assert.False(File.Exists(FileName + ".tmp") || File.Exists(FileName + ".new"));
        }

        [Fact]
        public void UpdateModeAndProgressNotificationAreSavedAtOnce()
        {
            // The value written here is not accepted as an UpdateMode, so the default AutoUpdate
            // applies, and it counts as auto-install.
            Edit("<UpdateMode>Manuell</UpdateMode>");
            Assert.Equal(UpdateMode.AutoUpdate, Config.UpdateMode);
            Assert.True(Config.IsAutoInstall);

            // Unlike the setters above, UpdateMode and IsAlwaysShowProgressNotification reach the
            // file at once, without WriteXML. AutoLoadNewsboard counts as auto-download but not
            // auto-install.
            Config.UpdateMode = UpdateMode.AutoLoadNewsboard;
            Assert.Equal("AutoLoadNewsboard", Saved().Element("UpdateMode").Value);
            Assert.False(Config.IsAutoInstall);
            Assert.True(Config.IsAutoDownload);

            Assert.True(Config.IsAlwaysShowProgressNotification);
            Config.IsAlwaysShowProgressNotification = false;
            Assert.Equal("0", Saved().Element("ShowProgressNotification").Value);
            Assert.False(Config.IsAlwaysShowProgressNotification);
        }

        [Fact]
        public void NumbersAndConnectionValuesFallBackToTheirDefaultsInNestedNodes()
        {
            // LoggingEnabled 2 is not taken as true. The padded " 0" still reads as false instead
            // of falling back to the default true seen below. A missing ConnectIntervall gives
            // 300000.
            Edit("<LoggingEnabled>2</LoggingEnabled><MutexTimeout>500</MutexTimeout><Connection><CheckAfter>5</CheckAfter><UseRandomValues> 0 </UseRandomValues></Connection>");
            Assert.False(Config.LoggingEnabled);
            Assert.Equal(500, Config.MutexTimeout);
            Assert.Equal(5, Config.GetCheckAfterTime());
            Assert.False(Config.GetUseRandomValues());
            Assert.Equal(300000, Config.GetConnectIntervall());

            // Without these nodes each value falls back to its default, and WriteXML writes those
            // defaults into the Connection node, for example CheckAfter 3*60*60*1000 = 10800000.
            Edit("<LoggingEnabled>1</LoggingEnabled>");
            Assert.True(Config.LoggingEnabled);
            Assert.Equal(30000, Config.MutexTimeout);
            Assert.Equal(28800, Config.WaitForExitSeconds);
            Assert.True(Config.GetUseRandomValues());
            Assert.Equal(3 * 60 * 60 * 1000, Config.GetCheckAfterTime());
            Config.WriteXML();

            XElement connection = Saved().Element("Connection");
            Assert.Equal("1", connection.Element("UseRandomValues").Value);
            Assert.Equal("10800000", connection.Element("CheckAfter").Value);
        }

        [Fact]
        public void DatesAreKeptInGermanFormat()
        {
            var date = new DateTime(2023, 12, 31, 14, 5, 0);
            Edit(string.Empty);
            // A missing LastPopupDate reads as DateTime.MinValue.
            Assert.Equal(DateTime.MinValue, Config.LastPopupDate);

            Config.LastSuccessfulBlocksAndAnglesUpdateDate = date;
            Config.SetLastSuccessfulCheckDate(date.AddDays(-1));
            // A popup date one day ahead is expected to read back as MinValue, while the fixed
            // date set afterwards reads back unchanged.
            Config.LastPopupDate = DateTime.Now.AddDays(1);
            Config.WriteXML();

            // LastSuccessfulBlocksAndAnglesUpdateDate is stored in the LastSuccessfulNewsUpdate
            // node, as day.month.year followed by a 24-hour time with seconds.
            Assert.Equal("31.12.2023 14:05:00", Saved().Element("LastSuccessfulNewsUpdate").Value);
            Assert.Equal(date, Config.LastSuccessfulBlocksAndAnglesUpdateDate);
            Assert.Equal(date.AddDays(-1), Config.GetLastSuccessfulCheckDate());
            Assert.Equal(DateTime.MinValue, Config.LastPopupDate);
            Config.LastPopupDate = date;
            Assert.Equal(date, Config.LastPopupDate);
        }

        [Fact]
        public void TestModeComesFromTheRegistryAndTheSetupFromItsMutex()
        {
            // The registry value "1" gives true, while "0" and a missing value both give false.
            // IsTestMode is read again on every access.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Tallatix\Update Manager"))
            {
                key.SetValue("TestMode", "1");
                Assert.True(Config.IsTestMode);
                key.SetValue("TestMode", "0");
                Assert.False(Config.IsTestMode);
                key.DeleteValue("TestMode");
                Assert.False(Config.IsTestMode);
            }

            Assert.False(Config.IsTallatixSetupRunning);
            // The property detects a named mutex with the setup's name; once the mutex is disposed
            // it reads false again.
            using (new Mutex(false, ResourcesEx.SetupMutexName))
            {
                Assert.True(Config.IsTallatixSetupRunning);
            }
            Assert.False(Config.IsTallatixSetupRunning);

            Assert.Equal(ResourcesEx.ProgramTitle, Config.LISA);
            Assert.Equal(Resources.UpdateComponents, Config.GetUpdateComponents());
            // CurrentVersion begins with the first three parts of the assembly version.
            Assert.StartsWith(typeof(ConfigManager).Assembly.GetName().Version.ToString(3), Config.CurrentVersion);
        }

        [Fact]
        public void LogPathsAndManagersAreReachable()
        {
            string common = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

            // The archive folder lies inside the log folder and is joined to it with '/'.
            Assert.StartsWith(common, PathProvider.GetLogFolder());
            Assert.StartsWith(PathProvider.GetLogFolder() + "/", PathProvider.GetLogArchive());
            // The managers come from the DownloadManager singleton, so the config hands out the
            // very same objects.
            Assert.Same(DownloadManager.Instance, Config.DownloadManager);
            Assert.NotNull(Config.InstallationManager);
            Assert.Same(DownloadManager.Instance.InstallationManager, Config.InstallationManager);
        }
    }
}
