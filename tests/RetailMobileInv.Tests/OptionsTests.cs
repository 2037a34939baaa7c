/*
 * Tests the Options form through the running program. Settings seeded in GlobalConfig show on its
 * tabs, and OK stores changes that a fresh start reads back. The server test reports both a
 * reachable and a stopped server, and a port that is not a number is refused. The data buttons
 * reload and clear the inventory and the sessions, and OK on a new storage location moves the data
 * there. StartToMainMenu runs App.Main on the thread kept in ui, OpenOptions waits for the form to
 * load and picks a tab, and Close ends the program and joins that thread. Dispose restores the
 * licence status and the storage location.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RetailMobile;
using RetailMobileLib.Data;
using RetailMobileLib.Localization;
using RetailMobileLib.Mobile;
using RetailMobileInv;
using Xunit;

namespace RetailMobileInv.Tests
{
    public class OptionsTests : IDisposable
    {
        private readonly LicenseStatus licensed = GlobalConfig.Instance.Licensed;
        /// <summary>
        /// StorageLocationName is static, and Dispose sets it back only when a test changed it.
        /// </summary>
        private readonly string storageLocation = GlobalConfig.StorageLocationName;
        private StoreServer.StoreServer server;
        private Thread ui;

        public void Dispose()
        {
            Ui.CloseAll();
            if (server != null)
                server.Stop();
            GlobalConfig.Instance.Licensed = licensed;
            if (GlobalConfig.StorageLocationName != storageLocation)
                GlobalConfig.StorageLocationName = storageLocation;
        }

        private MainFormScalable StartToMainMenu()
        {
            ui = Ui.Run(() => App.Main(new string[0]));
            Ui.Click(Ui.WaitFor<LicenseForm>(), "Cancel");
            return Ui.WaitFor<MainFormScalable>();
        }

        private static ConfigFormVga OpenOptions(MainFormScalable main, string tab)
        {
            Ui.Click(main, "Menu", "Options...");
            ConfigFormVga options = Ui.WaitFor<ConfigFormVga>();
            // DeviceIdTextBox is filled once loading has finished; reading or changing fields
            // earlier could race the load.
            Ui.WaitUntil(() => Ui.Text(options, "DeviceIdTextBox") != "", "Options filled");
            TabControl tabs = Ui.Find<TabControl>(options, "Tabs");
            Ui.Do(options, () => tabs.SelectedTab = tabs.TabPages[tab]);
            return options;
        }

        private static void Close(MainFormScalable main, Thread ui)
        {
            // Closing the main form ends App.Main, so its thread must exit within Ui.Timeout.
            Ui.Do(main, () => main.Close());
            Assert.True(ui.Join(Ui.Timeout));
        }

        private static void Set(Form form, string name, string text)
        {
            Control c = Ui.Find<Control>(form, name);
            Ui.Do(form, () =>
            {
                // A combo box gets the entry with exactly that text; FindStringExact returns -1
                // when there is none, which leaves nothing selected. Any other control takes the
                // text itself.
                ComboBox combo = c as ComboBox;
                if (combo != null)
                    combo.SelectedIndex = combo.FindStringExact(text);
                else
                    c.Text = text;
            });
        }

        private static string Shown(Form options)
        {
            // The values come out in this order, joined by '|', with the two check boxes last as
            // True or False.
            string[] names = { "RetailMobileServiceHostTextBox", "RetailMobileServicePortTextBox", "ServerTotalTimeoutTextBox",
                "ServerResponseTimeoutTextBox", "ItemLookupOrderComboBox", "LanguageComboBox", "UseStorageCardComboBox", "DeviceIdTextBox" };
            string[] checks = { "AllowUnknownItemsCheckBox", "ConsolidateCountsCheckBox" };
            return string.Join("|", names.Select(n => Ui.Text(options, n))
                .Concat(checks.Select(n => Ui.Find<CheckBox>(options, n)).Select(c => Ui.Get(options, () => c.Checked).ToString())));
        }

        [Fact]
        public void P12_OptionsShowsEverySettingAndOkSavesThemForTheNextStart()
        {
            Ui.NewStorage();
            server = TestServer.Start(TestServer.DataDir, Path.GetTempPath());
            GlobalConfig gc = GlobalConfig.Instance;
            gc.AllowUnknownItems = true;
            gc.ConsolidateCounts = false;
            // These settings are made before the start, so the form must show them.
            gc.ServerTotalTimeout = 120000;
            gc.ServerResponseTimeout = 20000;
            gc.ItemLookupOrder = 2;
            gc.Language = "de-DE";
            string port = gc.RetailMobileWebServicePort;
            MainFormScalable main = StartToMainMenu();

            ConfigFormVga options = OpenOptions(main, "LookupTab");
            // The lookup order is shown as localized text, so the expected value is read from the
            // same resource.
            string lookupOrder = ResourceFileManager.GetString("0355");
            // The language is shown by its display name, so de-DE appears as German (Germany).
            Assert.Equal("127.0.0.1|" + port + "|120000|20000|" + lookupOrder + "|German (Germany)|\\Application|"
                + WinAPIs.GetDeviceId() + "|True|False", Shown(options));
            // Only the response timeout, the language and the consolidate box change; every other
            // field must come back as before.
            Set(options, "ServerResponseTimeoutTextBox", "25000");
            Set(options, "LanguageComboBox", "French (France)");
            Ui.Do(options, () => Ui.Find<CheckBox>(options, "ConsolidateCountsCheckBox").Checked = true);
            Ui.Click(options, "OK");
            Ui.WaitClosed(options);
            Close(main, ui);

            // Dropping the shared instance makes the next start read the settings back from what
            // OK stored.
            GlobalConfig.Instance = null;
            main = StartToMainMenu();
            options = OpenOptions(main, "LookupTab");
            Assert.Equal("127.0.0.1|" + port + "|120000|25000|" + lookupOrder + "|French (France)|\\Application|"
                + WinAPIs.GetDeviceId() + "|True|True", Shown(options));
            Assert.True(GlobalConfig.Instance.UseRetailMobileWebService);
            Ui.Click(options, "Cancel");
            Ui.WaitClosed(options);
            Close(main, ui);
        }

        [Fact]
        public void ServerTestReportsAnsweringAndStoppedServerAndOkRefusesAPortThatIsNotANumber()
        {
            Ui.NewStorage();
            server = TestServer.Start(TestServer.DataDir, Path.GetTempPath());
            string port = GlobalConfig.Instance.RetailMobileWebServicePort;
            ConfigFormVga options = OpenOptions(StartToMainMenu(), "ServerTab");

            // The test button reports a working connection while the server runs, and a failure
            // with a reason after the colon once the server is stopped.
            Ui.ClickButton(options, "RetailMobileServiceTestButton");
            Assert.Equal("The server answered: the connection works.", Ui.Answer(DialogResult.OK));
            server.Stop();
            // Set to null so Dispose does not stop the server a second time.
            server = null;
            Ui.ClickButton(options, "RetailMobileServiceTestButton");
            Assert.StartsWith("The server could not be reached: ", Ui.Answer(DialogResult.OK));

            // OK refuses a port with a letter in it: the form stays open and the stored port keeps
            // its value.
            Set(options, "RetailMobileServicePortTextBox", "61x1");
            Ui.Click(options, "OK");
            Assert.Equal("Port must be a whole number, not \"61x1\".", Ui.Answer(DialogResult.OK));
            Assert.True(Ui.Get(options, () => options.Visible));
            Assert.Equal(port, GlobalConfig.Instance.RetailMobileWebServicePort);
        }

        [Fact]
        public void DataButtonsReloadAndClearTheInventoryAndClearTheSessions()
        {
            string storage = Ui.NewStorage();
            server = TestServer.Start(TestServer.DataDir, Path.GetTempPath());
            ConfigFormVga options = OpenOptions(StartToMainMenu(), "DataTab");
            // An update as a sync leaves it, and a session.
            using (HttpUtil.GetFile(GlobalConfig.Instance.RetailMobileWebServiceUri + "inventory/update",
                Path.Combine(storage, "Database", "inventory-1.db3.zip")))
            {
            }
            // A session row written straight to the database, for Clear sessions to remove.
            Database2.Instance().SessionInfoDb.UpsertSessionInfo(1, "Count 1", SessionStatus.New, SessionType.PI, 0, ObjectDb.Now, ObjectDb.Now);

            // Reload reads the update downloaded from the server, after which item 1001 can be
            // found.
            Ui.ClickButton(options, "ReloadDataButton");
            Assert.Equal("The inventory has been reloaded.", Ui.Answer(DialogResult.OK));
            Assert.Equal("Basic Tee", Inventory.Instance.FindItem("1001").Single().Desc1);

            // Clear asks first; after Yes an OK message follows, and 1001 is gone.
            Ui.ClickButton(options, "ClearDataButton");
            Assert.Equal("Clear all inventory data on this device?", Ui.Answer(DialogResult.Yes));
            Assert.Equal("The inventory data has been cleared.", Ui.Answer(DialogResult.OK));
            Assert.Empty(Inventory.Instance.FindItem("1001"));

            // Clear sessions also asks first, and afterwards the session table is empty.
            Ui.ClickButton(options, "ClearSessionsButton");
            Assert.Equal("Delete all session data on this device?", Ui.Answer(DialogResult.Yes));
            Assert.Equal("The session data has been cleared.", Ui.Answer(DialogResult.OK));
            Assert.Empty(Database2.Instance().SessionInfoDb.Select());
        }

        [Fact]
        public void OkMovesTheDataToTheChosenStorageLocation()
        {
            Ui.NewStorage();
            // A random folder name keeps this test's folder apart from any other run; "\\" + root
            // is that folder at the root of the current drive.
            string root = "rmi" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Directory.CreateDirectory("\\" + root);
            try
            {
                MainFormScalable main = StartToMainMenu();
                ConfigFormVga options = OpenOptions(main, "DataTab");
                Set(options, "UseStorageCardComboBox", "\\" + root);
                Ui.Click(options, "OK");
                // Yes copies the data to the new location, and No keeps the data at the old one.
                Assert.Equal("Copy this device's data to the new storage location? Data already there will be replaced.", Ui.Answer(DialogResult.Yes));
                Assert.Equal("Delete the data at the old storage location?", Ui.Answer(DialogResult.No));
                Ui.WaitClosed(options);

                // The same folder written with forward slashes; config.xml and the data sit below
                // it in MelviNo/RetailMobileInv.
                string moved = "/" + root + "/MelviNo/RetailMobileInv";
                Assert.Equal("\\" + root, GlobalConfig.StorageLocationName);
                Assert.Contains("<UseStorageCardName>\\" + root + "</UseStorageCardName>", File.ReadAllText(moved + "/config.xml"));
                // The session database now opens from the new location.
                Assert.StartsWith("\\" + root, Database2.Instance().SessionInfoDb.FileName);

                // A location below a root folder, which the list does not hold, stays as it is.
                GlobalConfig.StorageLocationName = "\\" + root + "\\Card";
                options = OpenOptions(main, "DataTab");
                Ui.Click(options, "OK");
                Ui.WaitClosed(options);
                Assert.Equal("\\" + root + "\\Card", GlobalConfig.StorageLocationName);
            }
            finally
            {
                // Forms are closed before the folder is deleted, also when an assertion failed.
                Ui.CloseAll();
                Directory.Delete("/" + root, true);
            }
        }
    }
}
