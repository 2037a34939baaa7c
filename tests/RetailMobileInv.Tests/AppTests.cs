/*
 * Tests the inventory program end to end. Most tests start App.Main on a thread through Ui, cancel
 * the licence form and then drive the main menu, the About form or Exit. One test starts the built
 * program twice as separate mono processes. Another runs the --genResources mode and reads back
 * the resources file it writes. StartToMainMenu must come first in any test that needs
 * MainFormScalable.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using log4net;
using RetailMobile;
using RetailMobileLib.Localization;
using RetailMobileLib.Mobile;
using Xunit;

namespace RetailMobileInv.Tests
{
    public class AppTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test and disposes it afterwards, so this runs after
        /// every test, whether it passed or failed.
        /// </summary>
        public void Dispose()
        {
            Ui.CloseAll();
        }

        private static string ExeDir
        {
            get { return Path.GetDirectoryName(new Uri(typeof(App).Assembly.CodeBase).LocalPath); }
        }

        /// <summary>
        /// Starts the program up to its main menu, cancelling the licence form on the way.
        /// </summary>
        private static MainFormScalable StartToMainMenu(out Thread ui)
        {
            ui = Ui.Run(() => App.Main(new string[0]));
            LicenseForm license = Ui.WaitFor<LicenseForm>();
            // The device ID box is filled after the form appears, so its text is polled until it
            // is not empty before it is compared with the device's ID.
            Ui.WaitUntil(() => Ui.Text(license, "DeviceIdTextBox") != "", "licence form filled");
            Assert.Equal(WinAPIs.GetDeviceId(), Ui.Text(license, "DeviceIdTextBox"));
            // Cancelling the licence form is what lets start-up go on to the main menu in these
            // tests.
            Ui.Click(license, "Cancel");
            return Ui.WaitFor<MainFormScalable>();
        }

        [Fact]
        public void P1_StartOpensLicenceFormThenMainMenuWithDataOpened()
        {
            // The storage path is used below to check the files that start-up must create:
            // config.xml, Database/session.db3 and Database/inventory.db3.
            string storage = Ui.NewStorage();
            Thread ui;
            MainFormScalable main = StartToMainMenu(out ui);

            Assert.True(LogManager.GetRepository(typeof(App).Assembly).Configured);
            Assert.Equal("Item not found.", ResourceFileManager.GetString("0313"));
            Assert.True(File.Exists(Path.Combine(storage, "config.xml")));
            Assert.True(File.Exists(Path.Combine(storage, "Database", "session.db3")));
            Assert.True(File.Exists(Path.Combine(storage, "Database", "inventory.db3")));
            Assert.True(UploadThread.Instance.Enabled);
            Assert.True(DownloadThread.Instance.Enabled);
            Assert.Equal("Physical Inventory", Ui.Text(main, "PIButton"));

            // Closing the main form is expected to end App.Main, so the UI thread must finish
            // within Ui.Timeout.
            Ui.Do(main, () => main.Close());
            Assert.True(ui.Join(Ui.Timeout));
        }

        [Fact]
        public void P1_SecondStartExitsWhileTheFirstRuns()
        {
            using (Process first = StartExe())
            {
                try
                {
                    // The three-second pause gives the first process time to start before the
                    // second one is launched. The second must then exit by itself with code 0,
                    // while the first keeps running.
                    Thread.Sleep(3000);
                    Assert.False(first.HasExited);
                    using (Process second = StartExe())
                    {
                        Assert.True(second.WaitForExit(Ui.Timeout));
                        Assert.Equal(0, second.ExitCode);
                    }
                    Assert.False(first.HasExited);
                }
                finally
                {
                    // Killing the first process in finally keeps it from outliving the test when
                    // an assertion fails.
                    first.Kill();
                }
            }
        }

        private static Process StartExe(params string[] args)
        {
            // This starts RetailMobileInv.exe under mono from the folder of App's assembly. The
            // arguments are joined with single spaces and are not quoted.
            ProcessStartInfo info = new ProcessStartInfo("mono", "RetailMobileInv.exe " + string.Join(" ", args));
            info.WorkingDirectory = ExeDir;
            info.UseShellExecute = false;
            return Process.Start(info);
        }

        [Fact]
        public void P2_GenResourcesWritesEveryFormsTexts()
        {
            string file = "\\Application\\MelviNo\\RetailMobileInv\\RetailMobileInv.resources";
            // File.Delete does not throw when the file is absent, so the test always starts with
            // no resources file.
            File.Delete(file);

            App.Main(new[] { "--genResources" });

            ResourceFile texts = new ResourceFile(file);
            using (StreamReader reader = new StreamReader(file))
            {
                texts.Read(reader);
            }
            Assert.Equal("Physical Inventory", texts["MainFormScalable.PIButton.Text"]);
            Assert.Equal("About", texts["AboutForm.Text"]);
            Assert.Equal("License Key", texts["LicenseForm.LicenseKeyLabel.Text"]);
            Assert.Contains("ConfigFormVga.Text", texts.Keys);
        }

        [Fact]
        public void P14_AboutShowsNameVersionAndDeviceIdAndCloses()
        {
            Ui.NewStorage();
            Thread ui;
            MainFormScalable main = StartToMainMenu(out ui);

            Ui.Click(main, "Menu", "About");
            AboutForm about = Ui.WaitFor<AboutForm>();
            // As with the licence form, the label is filled after the form shows, so it is polled
            // before the name, version and device ID are compared.
            Ui.WaitUntil(() => Ui.Text(about, "-DeviceIdValueLabel") != "", "About filled");
            Assert.Equal("RetailMobile Inventory", Ui.Text(about, "NameLabel"));
            Assert.Equal(typeof(App).Assembly.GetName().Version.ToString(), Ui.Text(about, "-VersionValueLabel"));
            Assert.Equal(WinAPIs.GetDeviceId(), Ui.Text(about, "-DeviceIdValueLabel"));
            Ui.Click(about, "OK");
            Ui.WaitClosed(about);

            Ui.Do(main, () => main.Close());
            Assert.True(ui.Join(Ui.Timeout));
        }

        [Fact]
        public void P15_ExitInTheMenuEndsTheProgram()
        {
            Ui.NewStorage();
            Thread ui;
            MainFormScalable main = StartToMainMenu(out ui);

            Ui.Click(main, "Menu", "Exit");

            // Exit must end the program: the UI thread finishes, and the main form is no longer
            // among the open forms.
            Assert.True(ui.Join(Ui.Timeout));
            Assert.DoesNotContain(main, Ui.OpenForms());
        }
    }
}
