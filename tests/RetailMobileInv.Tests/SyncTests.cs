/*
 * These tests run the sync as the Sync button does and check what the user sees and what it leaves
 * behind. Each test builds a fresh storage with its inventory loaded and a store server on a copy
 * of the CSV data. It then runs a progress window on its own UI thread and starts the download
 * thread with it. That thread ends when the window closes, so joining it waits for the whole sync.
 * Dispose closes leftover forms, stops the server and restores the download thread's Enabled flag.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RetailMobile;
using RetailMobileLib.Localization;
using RetailMobileLib.Mobile;
using Xunit;

namespace RetailMobileInv.Tests
{
    public class SyncTests : IDisposable
    {
        /// <summary>
        /// xUnit builds one instance per test, so this holds the flag as it was before the test,
        /// for Dispose to put back.
        /// </summary>
        private readonly bool enabled = DownloadThread.Instance.Enabled;
        private StoreServer.StoreServer server;

        public void Dispose()
        {
            // Closes the forms first; CloseAll also waits for the threads Ui.Run started, such as
            // a sync still showing its window.
            Ui.CloseAll();
            if (server != null)
                server.Stop();
            // Without this, a test that disables the thread would leave the next test's sync
            // waiting.
            DownloadThread.Instance.Enabled = enabled;
        }

        /// <summary>
        /// A fresh storage with its inventory opened and the thread enabled, as the program starts,
        /// and the stand-in serving a copy of its data.
        /// </summary>
        private string NewStorageAndServer()
        {
            string storage = Ui.NewStorage();
            Inventory.Instance.UpdateInventory();
            DownloadThread.Instance.Enable();
            string data = Path.Combine(storage, "server");
            // The server reads and may change this copy under the test's storage, never the shared
            // data folder.
            foreach (string file in Directory.GetFiles(TestServer.DataDir, "*.csv"))
                File.Copy(file, Path.Combine(Directory.CreateDirectory(data).FullName, Path.GetFileName(file)));
            // Ui.NewStorage has reset GlobalConfig, so Start writes the server's host and port
            // into the fresh settings the sync will read.
            server = TestServer.Start(data, Path.Combine(storage, "uploads"));
            return storage;
        }

        /// <summary>
        /// Shows a progress window on a UI thread and starts a sync with it, as the Sync button does.
        /// </summary>
        private static Thread Sync(List<string> texts)
        {
            return Ui.Run(() =>
            {
                ProgressWindow progress = new ProgressWindow();
                // Records each text the label shows; the test reads the list only after the thread
                // has ended.
                progress.Controls.Find("TextLabel", true)[0].TextChanged += (s, e) => texts.Add(((Control)s).Text);
                // Set after the handler is attached, so this is the first recorded text.
                progress.SetText("Synchronizing...");
                DownloadThread.Instance.Start(progress);
                // Blocks until the window closes, so the returned thread ends with the sync.
                progress.ShowDialog();
            });
        }

        [Fact]
        public void P11_SyncShowsItsStepsFetchesTheDeviceConfigAndInventoryThenCloses()
        {
            string storage = NewStorageAndServer();
            string device = Path.Combine(storage, "server", "devices", WinAPIs.GetDeviceId());
            Directory.CreateDirectory(device);
            File.WriteAllText(Path.Combine(device, "config.xml"), "<GlobalConfig><StoreName>Riverside</StoreName>"
                + "<UseStorageCardName>\\Application</UseStorageCardName><RetailMobileWebServiceHost>127.0.0.1</RetailMobileWebServiceHost>"
                + "<RetailMobileWebServicePort>" + GlobalConfig.Instance.RetailMobileWebServicePort + "</RetailMobileWebServicePort></GlobalConfig>");
            Assert.Empty(Inventory.Instance.FindItem("1001"));

            List<string> texts = new List<string>();
            Assert.True(Sync(texts).Join(Ui.Timeout));

            Assert.Equal(new[] { "Synchronizing...", "Downloading configuration...", "Downloading inventory...", "Loading inventory..." }, texts);
            Assert.Equal("Riverside", GlobalConfig.Instance.StoreName);
            Assert.Contains("<StoreName>Riverside</StoreName>", File.ReadAllText(Path.Combine(storage, "config.xml")));
            Assert.Equal("Basic Tee", Inventory.Instance.FindItem("1001").Single().Desc1);
        }

        [Fact]
        public void SyncWithTheServerStoppedEndsWithAMessage()
        {
            NewStorageAndServer();
            // The field is cleared so Dispose does not stop the server a second time.
            server.Stop();
            server = null;
            // Registers the message resources only when the lookup of "0701" returns null, so the
            // failure message has its text.
            if (ResourceFileManager.GetString("0701") == null)
                ResourceFileManager.RegisterResourceFile("Languages\\Message.resources", CultureInfo.CurrentUICulture);

            Thread sync = Sync(new List<string>());
            // Answer waits for the message box, clicks OK and returns its text.
            Assert.StartsWith("The sync did not complete: ", Ui.Answer(DialogResult.OK));
            Assert.True(sync.Join(Ui.Timeout));
            Assert.Empty(Inventory.Instance.FindItem("1001"));
        }

        [Fact]
        public void SyncWaitsWhileDisabledAndGoesOnWhenEnabled()
        {
            NewStorageAndServer();
            DownloadThread.Instance.Disable();

            Thread sync = Sync(new List<string>());
            // Still running after 2000 ms shows the sync is waiting on the disabled thread.
            Assert.False(sync.Join(2000));
            Assert.Empty(Inventory.Instance.FindItem("1001"));
            DownloadThread.Instance.Enable();
            Assert.True(sync.Join(Ui.Timeout));
            Assert.Single(Inventory.Instance.FindItem("1001"));
        }

        [Fact]
        public void CancelInTheProgressWindowStopsTheSync()
        {
            string storage = NewStorageAndServer();
            DownloadThread.Instance.Disable();

            Thread sync = Sync(new List<string>());
            // Cancel is a menu item on the progress window.
            Ui.Click(Ui.WaitFor<ProgressWindow>(), "Cancel");
            Assert.True(sync.Join(Ui.Timeout));
            DownloadThread.Instance.Enable();
            // Gives a download that was not stopped a second to write its files, so the empty
            // check below proves the cancel.
            Thread.Sleep(1000);
            Assert.Empty(Directory.GetFiles(Path.Combine(storage, "Database"), "inventory-*"));
        }
    }
}
