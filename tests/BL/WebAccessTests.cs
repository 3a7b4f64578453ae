/*
 * Tests the web-access part of ConfigManager through the LxWebAccess class. Configure writes the
 * XML that LxWebAccess loads on every call, so each test sees exactly the proxy values it wrote.
 * The tests check the description text chosen from those values, the session flags a request is
 * created with, and that the configuration dialog, owned by the given form, saves the user's
 * choice.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Tallatix.Components.LxWebAccess;
using Tallatix.InternetUpdate.BL;
using Tallatix.InternetUpdate.BL.Configuration;
using Xunit;

namespace Tallatix.Tests.BL
{
    /// <summary>
    /// Web access through the LxWebAccess stand-in, whose settings file each test writes first.
    /// </summary>
    public class WebAccessTests
    {
        private static readonly IConfigManager Config = ConfigManager.Instance;

        private static void Configure(string useSystemProxy, string mode)
        {
            // This is the same path as ConfigFile in LxWebAccess. The content nests mode and
            // useSystemProxy under proxy, matching the paths proxy/mode and proxy/useSystemProxy.
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Tallatix/LxWebAccess/Konfiguration.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "<LxWebAccess><proxy><mode>" + mode + "</mode><useSystemProxy>" + useSystemProxy + "</useSystemProxy></proxy></LxWebAccess>");
        }

        /// <summary>
        /// The request context: ManualMode decides the session flags, the handle is zero and no
        /// window is given.
        /// </summary>
        private class Context : IContextMode
        {
            public bool ManualMode { get; set; }

            public IntPtr IntHandle
            {
                get { return IntPtr.Zero; }
            }

            public IWin32Window Window
            {
                get { return null; }
            }
        }

        /// <summary>
        /// useSystemProxy "true" wins over any mode. With "false", each mode from 0 to 3 has its
        /// own text, and an unknown mode such as 7 gives an empty description.
        /// </summary>
        [Theory]
        [InlineData("true", "0", "Standardeinstellungen übernehmen")]
        [InlineData("false", "0", "Kein Proxy")]
        [InlineData("false", "1", "Automatische Proxyauswahl")]
        [InlineData("false", "2", "Manuelle Proxyeinstellung")]
        [InlineData("false", "3", "Proxyermittlung durch Script")]
        [InlineData("false", "7", "")]
        public void TheDescriptionFollowsTheProxySettings(string useSystemProxy, string mode, string expected)
        {
            Configure(useSystemProxy, mode);

            Assert.Equal(expected, Config.WebAccess.GetConfigurationDescription());
        }

        [Fact]
        public void RequestsAskForAManualSessionInManualMode()
        {
            // ManualMode true gives CSF_MANUAL and false gives CSF_NONE; in both cases the request
            // is a GET for the given URL.
            var manual = (LxWebRequest)Config.WebAccess.GetRequest(new Context { ManualMode = true }, "http://localhost/updates.xml");
            var automatic = (LxWebRequest)Config.WebAccess.GetRequest(new Context(), "http://localhost/updates.xml");

            Assert.Equal(CreateSessionFlags.CSF_MANUAL, manual.Flags);
            Assert.Equal(CreateSessionFlags.CSF_NONE, automatic.Flags);
            Assert.Equal("GET", manual.Request.Method);
            Assert.Equal("http://localhost/updates.xml", manual.Request.RequestUri.ToString());
            // WebAccessVersion is the "Version" info, which GetInfo takes from the LxWebAccess
            // assembly.
            Assert.Equal(typeof(LxWebAccess).Assembly.GetName().Version.ToString(), Config.WebAccess.WebAccessVersion);
        }

        [Fact]
        public void TheConfigurationDialogSavesWhatTheUserChose()
        {
            Configure("true", "0");
            Form owner = null;
            using (var parent = new Form())
            using (var timer = new Timer { Interval = 50 })
            {
                // ShowWebConfig blocks in the modal dialog, so this timer, ticking in the same
                // message loop, finds the dialog, picks mode 2, unchecks the system proxy and
                // presses OK. Stopping the timer first keeps a later tick from acting again.
                timer.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.OfType<ConfigurationDialog>().FirstOrDefault();
                    if (dialog != null)
                    {
                        timer.Stop();
                        // The owner is recorded to check that the parent form is passed through as
                        // the dialog's owner.
                        owner = dialog.Owner;
                        dialog.Controls.OfType<ComboBox>().Single().SelectedItem = "2";
                        dialog.Controls.OfType<CheckBox>().Single().Checked = false;
                        ((Button)dialog.AcceptButton).PerformClick();
                    }
                };
                parent.Show();
                timer.Start();

                Config.ShowWebConfig(parent);

                Assert.Same(parent, owner);
            }
            // After OK the file holds mode 2 and useSystemProxy false, so the description becomes
            // the manual-proxy text.
            Assert.Equal("Manuelle Proxyeinstellung", Config.WebAccess.GetConfigurationDescription());
        }
    }
}
