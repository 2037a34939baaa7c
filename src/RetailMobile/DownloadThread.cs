/*
 * Syncs the device with the store server on its own thread. Start(progress) asks for a sync shown
 * in that progress window; the thread syncs only when asked. A sync downloads the device config
 * (App.DownloadGlobalConfig), then the inventory update into the database folder as
 * inventory-<timestamp>.db3.zip, and reloads the inventory, which applies it. A sync that fails
 * ends with message 0701. While disabled (Options moving the data) the steps wait, and Disable
 * waits for a running step to end. The thread ends when it has nothing more to do.
 */
using System;
using System.IO;
using System.Threading;

namespace RetailMobile
{
    public class DownloadThread
    {
        public static readonly log4net.ILog log = log4net.LogManager.GetLogger("RetailMobile.DownloadThread");

        private static readonly string[] StepTexts = { "Downloading configuration...", "Downloading inventory...", "Loading inventory..." };

        private static DownloadThread instance;
        private volatile bool enabled;
        // stepLock is held by a running step and guards enabled; lockObj guards what follows.
        private readonly object stepLock = new object();
        private readonly object lockObj = new object();
        private Thread thread;
        private bool syncAsked;
        private ProgressWindow progress;

        public static DownloadThread Instance
        {
            get
            {
                if (instance == null)
                    instance = new DownloadThread();
                return instance;
            }
        }

        #region Properties
        public bool Enabled
        {
            get { return enabled; }
            set
            {
                lock (stepLock)
                {
                    enabled = value;
                    Monitor.PulseAll(stepLock);
                }
            }
        }
        #endregion

        #region Methods
        public void Enable()
        {
            Enabled = true;
        }

        public void Disable()
        {
            Enabled = false;
        }

        /// <summary>
        /// Syncs on the thread, showing the steps in the progress window, which is ended at the end.
        /// </summary>
        public void Start(ProgressWindow progress)
        {
            lock (lockObj)
            {
                this.progress = progress;
                syncAsked = true;
                if (thread == null)
                {
                    thread = new Thread(Run);
                    thread.Name = "DownloadThread";
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
        }

        private void Run()
        {
            while (true)
            {
                ProgressWindow window;
                lock (lockObj)
                {
                    if (!syncAsked)
                    {
                        thread = null;
                        return;
                    }
                    window = progress;
                    progress = null;
                    syncAsked = false;
                }
                try
                {
                    Sync(window);
                }
                catch (Exception ex)
                {
                    log.Error("Sync failed.", ex);
                }
            }
        }

        private void Sync(ProgressWindow window)
        {
            ThreadStart[] steps = { App.DownloadGlobalConfig, DownloadInventory, Inventory.Instance.ReloadInventory };
            string error = null;
            window.Begin(0, steps.Length);
            for (int i = 0; i < steps.Length && error == null; i++)
            {
                window.SetText(StepTexts[i]);
                lock (stepLock)
                {
                    while (!enabled)
                        Monitor.Wait(stepLock);
                    // Cancel in the window stops the sync before its next step.
                    if (window.IsAborting)
                        break;
                    try
                    {
                        steps[i]();
                    }
                    catch (Exception ex)
                    {
                        log.Error(StepTexts[i] + " failed.", ex);
                        error = ex.Message;
                    }
                }
                window.StepTo(i + 1);
            }
            if (error != null)
                Messages.OKExclamation("0701", error);
            window.End();
        }

        /// <summary>
        /// Downloads the inventory update beside the inventory database, where the next Init of the
        /// inventory applies it.
        /// </summary>
        private void DownloadInventory()
        {
            string uri = GlobalConfig.Instance.RetailMobileWebServiceUri + "inventory/update";
            string zip = Path.Combine(Database2.DatabaseDir, Inventory.InventoryDbName + "-" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".db3.zip");
            log.Info("Downloading the inventory from " + uri);
            Directory.CreateDirectory(Database2.DatabaseDir);
            // Saved under a .tmp name first, so a broken download is never applied.
            HttpUtil.GetFile(uri, zip + ".tmp").Close();
            File.Move(zip + ".tmp", zip);
        }
        #endregion
    }
}
