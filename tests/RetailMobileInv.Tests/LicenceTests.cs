/*
 * Drives licensing through the running program: LicenseForm refusing a key that does not fit the
 * device id, the License tab's Allocate button going through LoginForm and ProgressWindow to the
 * server and back, ProgressWindow holding on once IgnoreCancel is set, and Cancel on the login
 * leaving everything as it was. GlobalConfig.Instance is shared by all tests, so the licence
 * status is captured when the class is created. Dispose writes that status back after closing all
 * forms and stopping any started server.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RetailMobile;
using RetailMobileLib.Mobile;
using Xunit;

namespace RetailMobileInv.Tests
{
    public class LicenceTests : IDisposable
    {
        private readonly LicenseStatus licensed = GlobalConfig.Instance.Licensed;
        /// <summary>
        /// Set only by OpenLicenseTab; the first part of P13 runs the program without a server.
        /// </summary>
        private StoreServer.StoreServer server;

        public void Dispose()
        {
            Ui.CloseAll();
            if (server != null)
                server.Stop();
            GlobalConfig.Instance.Licensed = licensed;
        }

        /// <summary>
        /// Starts the program with the stand-in running and opens Options on its License tab.
        /// </summary>
        private ConfigFormVga OpenLicenseTab()
        {
            Ui.NewStorage();
            server = TestServer.Start(TestServer.DataDir, Path.GetTempPath());
            Ui.Run(() => App.Main(new string[0]));
            // Cancel on the licence prompt still leads on to the main form.
            Ui.Click(Ui.WaitFor<LicenseForm>(), "Cancel");
            MainFormScalable main = Ui.WaitFor<MainFormScalable>();
            Ui.Click(main, "Menu", "Options...");
            ConfigFormVga options = Ui.WaitFor<ConfigFormVga>();
            // The device id box is filled once Options has loaded, so waiting for it keeps the tab
            // switch from racing the load.
            Ui.WaitUntil(() => Ui.Text(options, "DeviceIdTextBox") != "", "Options filled");
            TabControl tabs = Ui.Find<TabControl>(options, "Tabs");
            Ui.Do(options, () => tabs.SelectedTab = tabs.TabPages["LicenseTab"]);
            return options;
        }

        [Fact]
        public void P13_LicenceFormRefusesAWrongKeyAndAllocateShowsTheServersRefusal()
        {
            Ui.NewStorage();
            Ui.Run(() => App.Main(new string[0]));
            LicenseForm form = Ui.WaitFor<LicenseForm>();
            Ui.WaitUntil(() => Ui.Text(form, "DeviceIdTextBox") != "", "licence form filled");
            Assert.Equal(WinAPIs.GetDeviceId(), Ui.Text(form, "DeviceIdTextBox"));
            TextBox key = Ui.Find<TextBox>(form, "LicenseKeyTextBox");
            // A key of the right shape that does not fit this device.
            Ui.Do(form, () => key.Text = "0123-4567-89AB-CDEF");
            Ui.Click(form, "OK");
            Assert.Equal("The license key is not valid for this device.", Ui.Answer(DialogResult.OK));
            // After the refusal the form stays open and no key is stored.
            Assert.True(Ui.Get(form, () => form.Visible));
            Assert.Null(GlobalConfig.Instance.LicenseKey);
            // The forms are closed before OpenLicenseTab starts the program again.
            Ui.CloseAll();

            ConfigFormVga options = OpenLicenseTab();
            string status = Ui.Text(options, "LicenseStatusLabel");
            Ui.ClickButton(options, "AllocDeallocButton");
            LoginForm login = Ui.WaitFor<LoginForm>();
            Ui.Do(login, () => login.Controls.Find("UserNameTextBox", true)[0].Text = "admin");
            Ui.Click(login, "OK");
            Ui.WaitClosed(login);
            // After the login the request runs under a progress window, and the server's refusal
            // comes back as a message naming ProtocolError.
            ProgressWindow progress = Ui.WaitFor<ProgressWindow>();
            Assert.Equal("Allocating...", Ui.Text(progress, "TextLabel"));
            Assert.Equal("This device is not authorized for a license (ProtocolError).", Ui.Answer(DialogResult.OK));
            Ui.WaitUntil(() => !Ui.OpenForms().OfType<ProgressWindow>().Any(), "progress window closed");

            // A refused allocation leaves the status, its label and the button's text as they
            // were.
            Assert.NotEqual(LicenseStatus.Licensed, GlobalConfig.Instance.Licensed);
            Assert.Equal(status, Ui.Text(options, "LicenseStatusLabel"));
            Assert.Equal("Allocate", Ui.Text(options, "AllocDeallocButton"));
        }

        [Fact]
        public void ProgressCancelIsIgnoredOnceTheRequestIsSent()
        {
            ManualResetEvent sent = new ManualResetEvent(false);
            ProgressWindow progress = null;
            Thread t = Ui.Run(() =>
            {
                progress = new ProgressWindow();
                // The work sets IgnoreCancel and then blocks, so the Cancel click below arrives
                // after the request counts as sent.
                progress.Execute("Allocating...", () => { progress.IgnoreCancel = true; sent.WaitOne(); });
            });
            Ui.Click(Ui.WaitFor<ProgressWindow>(), "Cancel");
            // The thread is still running a second later and IsAborting stays false, so Cancel
            // neither ended Execute nor set an abort.
            Assert.False(t.Join(1000));
            Assert.False(progress.IsAborting);
            sent.Set();
            Assert.True(t.Join(Ui.Timeout));
        }

        [Fact]
        public void CancelOnTheLoginChangesNothing()
        {
            ConfigFormVga options = OpenLicenseTab();
            LicenseStatus before = GlobalConfig.Instance.Licensed;
            string status = Ui.Text(options, "LicenseStatusLabel");

            Ui.ClickButton(options, "AllocDeallocButton");
            LoginForm login = Ui.WaitFor<LoginForm>();
            Ui.Click(login, "Cancel");
            Ui.WaitClosed(login);
            // The pause gives any unwanted window time to open before the open forms are listed.
            Thread.Sleep(1000);

            // Only Options and the main form remain, so no progress window was opened.
            Assert.Equal(new[] { "ConfigFormVga", "MainFormScalable" }, Ui.OpenForms().Select(f => f.GetType().Name).OrderBy(n => n));
            Assert.Equal(before, GlobalConfig.Instance.Licensed);
            Assert.Equal(status, Ui.Text(options, "LicenseStatusLabel"));
        }
    }
}
