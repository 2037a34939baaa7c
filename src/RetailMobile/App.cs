/*
 * Starts the inventory client on a mobile device and holds its static license and configuration
 * routines. Main stops if another instance is running, then configures logging and handles the
 * resource-generation argument. It then loads localized strings, checks the license key, opens the
 * local database and primes the inventory cache. Last, it enables the upload and download threads,
 * sets up the scan wedge process and hands control to the main form controller. License renewal
 * and release share the static progress field: the public method creates a progress window in it
 * and runs the matching request method inside, which reads it to check for abort and to block
 * cancel.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Data.SQLite;
using System.Diagnostics;
using System.Net;

using log4net;
using log4net.Appender;
using log4net.Config;

using RetailMobile;

using RetailMobileLib.Localization;
using RetailMobileLib.Mobile;
using RetailMobileLib.Util;

using OpenNETCF.WindowsCE;
using OpenNETCF.ToolHelp;
using RetailMobileLib.Services;

namespace RetailMobile
{
    public class App
    {
        public static readonly ILog log = LogManager.GetLogger(typeof(App));

        public static MainFormController mainFormController;
        /// <summary>
        /// Holds the progress window created by RenewLicense or ReleaseLicense while its request
        /// runs; the request methods read it to check for abort and to set IgnoreCancel, so they
        /// should only run inside those Execute calls.
        /// </summary>
        protected static ProgressWindow progress;

        public static void Main(string[] args) {

            // In addition to command line args we need to check
            // for an active instance already running under a different process.
            if (RunOnce()) {
                // RunOnce has already brought the other instance to the front, so this process
                // leaves before logging, the database or any thread is started.
                return;
            }

            // Start logging
            try {
                // The folder is taken from the assembly's CodeBase URI, so log4net.config is
                // looked up next to the executable whatever the current directory is.
                string exeDir = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
                FileInfo finfo = new FileInfo(Path.Combine(exeDir, "log4net.config"));
                XmlConfigurator.Configure(finfo);
                log.Info("Starting RetailMobileInv...");
            }
            catch (Exception e) {
                MessageBox.Show("Couldn't configure log4net: " + e.ToString());
                // Continue anyway, maybe we won't need the logging
            }
            
            int bad_arg = 0;
            // Any argument equal to --genResources writes the resource file and ends the process
            // without starting the UI; every other argument is only counted in bad_arg.
            foreach (string arg in args) {
                if (arg.CompareTo("--genResources") == 0) {
                    GenResources();
                    return;
                } else
                    {
                        bad_arg++;
                    }
            }

            // Resource files are first registered under the device's current UI culture;
            // RefreshStrings then switches them to the language stored in the global
            // configuration, which must be a culture name GetCultureInfo accepts or it throws.
            CultureInfo lastUsedUICulture = CultureInfo.CurrentUICulture;
            // Set up language handling
            ResourceFileManager.RegisterResourceFile("Languages\\Label.resources", lastUsedUICulture);
            ResourceFileManager.RegisterResourceFile("Languages\\Message.resources", lastUsedUICulture);

            CultureInfo selectedUICulture = CultureInfo.GetCultureInfo(GlobalConfig.Instance.Language);
            ResourceFileManager.RefreshStrings(selectedUICulture);
            
            // The license dialog appears only when the key is invalid, and startup goes on
            // whatever the dialog returns.
            if (!LicenseForm.IsLicenseKeyValid()) {
                using (LicenseForm licenseForm = new LicenseForm()) {
                    licenseForm.ShowDialog();
                }
            }

            // Create the application instance
            App app = new App();

            // Open local sqlite3 database
            Database2 db = Database2.Instance();
            // The database has to be open before UpdateInventory, which pulls existing data from
            // it.
            db.Open();


            // Kick off the update threads
            // instantiate the Inventory cache
            Inventory invt = Inventory.Instance;
            // trigger it to pull any existing data from DB
            invt.UpdateInventory();

            // Both worker singletons are created and then switched on through Enabled before the
            // main form is built.
            UploadThread ut = UploadThread.Instance;
            ut.Enabled = true;
            DownloadThread dt = DownloadThread.Instance;
            dt.Enabled = true;
            
            // The wake handler is registered and then called once straight away, so a scan wedge
            // already running at startup is restarted just as it would be after a wake.
            DeviceManagement.DeviceWake += new DeviceNotification(PowerManagement_PowerUp);
            PowerManagement_PowerUp();
            
            mainFormController = new MainFormController(app);

            // StartWedge launches the wedge only when no scanwedge.exe process exists after the
            // restart above.
            StartWedge();


            log.Info("RetailMobileInv started.");
            mainFormController.Run();
        }

        #region Global Config Management Methods
        /// <summary>
        /// Downloads the device config file from the server
        /// and executes all of the settings in the file.
        /// </summary>
        public static void DownloadGlobalConfig() {
            // The current configuration supplies the service URI; it is replaced only when a
            // downloaded file is fetched with an OK status and reads back as non-null.
            GlobalConfig localConfig = GlobalConfig.Instance;

            // Don't re-download global config when we have a valid license key.
            if (!LicenseForm.IsLicenseKeyValid()) {
                string deviceId = WinAPIs.GetDeviceId();
                string baseDirectoryName = GlobalConfig.BaseDirectoryName;

                // Server URL of device configuration is <service uri>device/backup/<device id>/config.xml
                string defaultUrl = localConfig.RetailMobileWebServiceUri + @"device/backup/" + deviceId + @"/config.xml";

                log.Info("Downloading config.xml from " + defaultUrl);
            
                try {
                    // Download the config.xml of designated PDA from the server and save it to a temp file
                    string tempLocalFile = Path.Combine(baseDirectoryName, "config.xml.tmp");
                    // Only the status is checked here; the body goes to the temp file. A non-OK
                    // status returns early and leaves the current configuration in place.
                    using (HttpWebResponse resp = HttpUtil.GetFile(defaultUrl, tempLocalFile)) {
                        if (resp.StatusCode != HttpStatusCode.OK) {
                            return;
                        }
                    }

                    // Read data from the temp file
                    GlobalConfig downloadedConfig = GlobalConfig.ReadFromFile(tempLocalFile);
                    // On a null result nothing is applied and the temp file is left on disk.
                    if (downloadedConfig == null) return;

                    // Execute the settings
                    if (!downloadedConfig.UseStorageCardName.Equals(GlobalConfig.DefaultStorageLocationName)) {
                        GlobalConfig.StorageLocationName = downloadedConfig.UseStorageCardName;
                    }

                    // The downloaded object replaces the singleton whole and is written out before
                    // the temp file is deleted, so a failure while writing leaves the temp file in
                    // place.
                    GlobalConfig.Instance = downloadedConfig;
                    GlobalConfig.WriteToFile();
                    File.Delete(tempLocalFile);
                }
                catch (Exception e) {
                    // Any failure, network or file, is only logged; the caller gets no result to
                    // tell success from failure.
                    log.Error("Downloading config.xml from " + defaultUrl + " failed.", e);
                }
            }
        }
        #endregion

        /// <summary>
        /// For each process whose executable name equals scanwedge.exe it kills it, waits for exit
        /// and starts a fresh copy with /nosplash; if none is running nothing is started. The whole
        /// step is skipped when the executable is not at the fixed path, and errors are logged.
        /// </summary>
        private static void PowerManagement_PowerUp() {
            // Restart ScanWedge when device wakes
            string sProc = "scanwedge.exe";
            string sPath = "\\program files\\power tools\\" + sProc;
            if (File.Exists(sPath)) {
                try {
                    ProcessEntry[] procs = ProcessEntry.GetProcesses();
                    foreach (ProcessEntry proc in procs) {
                        if (proc.ExeFile.Equals(sProc, StringComparison.InvariantCultureIgnoreCase)) {
                            Process p = Process.GetProcessById((int)proc.ProcessID);
                            p.Kill();
                            // Waiting for the old process to exit before starting the new one
                            // keeps two wedge processes from running at the same time.
                            p.WaitForExit();
                            Process p2 = new Process();
                            p2.StartInfo.FileName = sPath;
                            p2.StartInfo.Arguments = "/nosplash";
                            p2.Start();
                        }
                    }
                
                }
                catch (Exception e) {
                    log.Error(e);
                }
            }
        }

        /// <summary>
        /// Returns true after bringing forward the main window of another process whose executable
        /// name starts with RetailMobileInv. The current process id is excluded so this copy does
        /// not match itself. Errors while listing processes are logged and treated as no other
        /// instance.
        /// </summary>
        private static bool RunOnce() {
            int this_pid = Process.GetCurrentProcess().Id;
            // "RetailMobileInv" is the exe file name (but case insensitive)
            string curProgram = "RetailMobileInv";
            try {
                ProcessEntry[] procs = ProcessEntry.GetProcesses();
                foreach (ProcessEntry proc in procs) {
                    // StartsWith rather than Equals, so RetailMobileInv.exe and any longer name
                    // with that prefix match, compared without regard to case.
                    if (proc.ExeFile.StartsWith(curProgram, StringComparison.InvariantCultureIgnoreCase)) {
                        Process running_program = Process.GetProcessById((int)proc.ProcessID);
                        if (this_pid != running_program.Id) {
                            WinAPIs.SetForegroundWindow(running_program.MainWindowHandle);
                            Application.Exit();
                            return true;
                        }
                    }
                }
            }
            catch (Exception e) {
                log.Error(e);
            }
            return false;
        }

        /// <summary>
        /// Starts scanwedge.exe with /nosplash unless a process with that executable name already
        /// exists; does nothing when the file is missing, and logs any error.
        /// </summary>
        private static void StartWedge() {
            // Start ScanWedge
            string sProc = "scanwedge.exe";
            string sPath = "\\program files\\power tools\\" + sProc;
            if (File.Exists(sPath)) {
                try {
                    ProcessEntry[] procs = ProcessEntry.GetProcesses();
                    foreach (ProcessEntry proc in procs) {
                        if (proc.ExeFile.Equals(sProc, StringComparison.InvariantCultureIgnoreCase)) {
                            return;
                        }
                    }
                    Process p2 = new Process();
                    p2.StartInfo.FileName = sPath;
                    p2.StartInfo.Arguments = "/nosplash";
                    p2.Start();
                }
                catch (Exception e) {
                    log.Error(e);
                }
            }
        }

        /// <summary>
        /// Writes the localizable resources of each listed form into one fixed file, overwriting it
        /// as UTF-8 text. Forms whose constructors take a controller are built with null here, so
        /// those constructors have to accept null.
        /// </summary>
        public static void GenResources() {
            using (StreamWriter sw = new StreamWriter(@"\Application\MelviNo\RetailMobileInv\RetailMobileInv.resources", false, System.Text.Encoding.UTF8, 1024)) {
                Localizer l = Localizer.Instance;
                l.GenerateFormResources(sw, new AboutForm());
                l.GenerateFormResources(sw, new ConfigFormVga(null));
                l.GenerateFormResources(sw, new InventoryCheckFormVga(null));
                l.GenerateFormResources(sw, new RetailMobileInv.ItemChooserForm());
                l.GenerateFormResources(sw, new RetailMobileInv.ItemDetailForm());
                l.GenerateFormResources(sw, new LicenseForm());
                l.GenerateFormResources(sw, new MainFormScalable(null));
                l.GenerateFormResources(sw, new PrintLabelForm());
                l.GenerateFormResources(sw, new ProgressWindow());
                l.GenerateFormResources(sw, new RetailMobileInv.ScanItemListForm());
                l.GenerateFormResources(sw, new ScanSessionFormVga(null));
                l.GenerateFormResources(sw, new RetailMobileInv.StyleChooserForm());
            }
        }

        /// <summary>
        /// Returns true if this device is licensed to run RetailMobile.
        /// </summary>
        public static bool IsLicensed() {
            GlobalConfig config = GlobalConfig.Instance;
            if (config.Licensed == LicenseStatus.Licensed) {
                return true;
            }

            // When not licensed the user is asked question 0600; only Yes followed by a successful
            // RenewLicense returns true, and No or a failed renewal returns false.
            if (Messages.YesNoQuestion("0600") == DialogResult.Yes) {
                if (RenewLicense()) {
                    return true;
                }
                else {
                    return false;
                }
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// Returns true if this PDA can contact the Retail Mobile server.
        /// </summary>
        public static bool ServerAvailable() {
            // The ping path is appended directly, so the service URI must end with a path
            // separator. A non-OK status or any exception counts as unavailable, and exceptions
            // are also logged.
            GlobalConfig config = GlobalConfig.Instance;
            string uri = config.RetailMobileWebServiceUri + "ping";
            try {
                using (HttpWebResponse resp = HttpUtil.Get(uri)) {
                    if (resp.StatusCode != HttpStatusCode.OK) {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception e) {
                log.Error("Ping from " + uri + " failed.", e);
                return false;
            }
        }

        /// <summary>
        /// Asks the user for login information and attempts to 
        /// renew the licensing with that information.
        /// </summary>
        public static bool RenewLicense() {
            GlobalConfig config = GlobalConfig.Instance;
            // show the login form to get login info
            using (LoginForm loginForm = new LoginForm()) {
                // Cancelling the login returns the current status unchanged, which is false here
                // unless the device became licensed meanwhile.
                if (loginForm.ShowDialog() != DialogResult.OK) return config.Licensed == LicenseStatus.Licensed;
            }

            // Assigning the shared progress field is what lets RenewLicenseRequest check for abort
            // and block cancel; the window is disposed once Execute returns.
            using (progress = new ProgressWindow()) {
                progress.Execute("Allocating...",() => RenewLicenseRequest());
            }
            // Success is read back from the configuration, which RenewLicenseRequest sets only
            // after an OK reply.
            return config.Licensed == LicenseStatus.Licensed;
        }

        protected static void RenewLicenseRequest() {
            GlobalConfig config = GlobalConfig.Instance;
            string devName = config.DeviceName;
            string devId = WinAPIs.GetDeviceId();

            // make request to license controller with device id, device name, app id and version
            string uri = config.RetailMobileWebServiceUri + "licenseCheck/";

            // Both early returns leave the license status unchanged, so RenewLicense then reports
            // false.
            if (!ServerAvailable()) return;
            if (progress.IsAborting) return;
            // From here on the request is going out, so cancel is turned off before it is sent.
            progress.IgnoreCancel = true;

            try {
                // Sends the device id, device name, a fixed app id and a fixed app version as
                // name-value pairs.
                using (HttpWebResponse resp = HttpUtil.Get(uri,
                    "deviceId", devId,
                    "deviceName", devName,
                    "appId", "INV",
                    "appVersion", "4"
                )) {
                    if (resp.StatusCode != HttpStatusCode.OK) {
                        Messages.OKExclamation("0602",resp.StatusDescription);
                        return;
                    }
                }
            }
            catch (System.Net.WebException e) {
                log.Error("License Renewal from " + uri + " failed.", e);
                // A message containing 401 shows message 0614 and other web failures show 0602;
                // this branch returns without calling progress.Abort, unlike the generic branch
                // below.
                if (e.Message.IndexOf("401") > 0) {
                    // Not authorized
                    Messages.OKExclamation("0614", e.Status.ToString());
                }
                else {
                    // Other
                    Messages.OKExclamation("0602", e.Status.ToString());
                }
                return;
            }
            catch (Exception e) {
                log.Error("License Renewal from " + uri + " failed.", e);
                if (progress != null) {
                    progress.Abort();
                }
                Messages.OKExclamation("0602", e.Message);
                return;
            }
            // Reached only when no exception was thrown and the status was OK.
            config.Licensed = LicenseStatus.Licensed;
            Messages.OKInformation("0601");
        }

        /// <summary>
        /// Asks the user for login information and attempts to 
        /// deallocate this PDA's license with that information.
        /// </summary>
        public static bool ReleaseLicense() {
            GlobalConfig config = GlobalConfig.Instance;
            // Show the login form to get login info
            using (LoginForm loginForm = new LoginForm()) {
                // Cancelling the login returns true only if the device was already unlicensed.
                if (loginForm.ShowDialog() != DialogResult.OK) return config.Licensed != LicenseStatus.Licensed;
            }

            using (progress = new ProgressWindow()) {
                progress.Execute("Deallocating...",() => ReleaseLicenseRequest());
            }
            // True means the request marked the device unlicensed, either by an OK reply or by one
            // of the fibarray network failures.
            return config.Licensed != LicenseStatus.Licensed;
        }

        /// <summary>
        /// Sends a license deallocation request to the server.
        /// </summary>
        protected static void ReleaseLicenseRequest() {
            // Without a progress window there is nothing to check for abort, so a call outside
            // ReleaseLicense does nothing.
            if (progress == null) return;

            GlobalConfig config = GlobalConfig.Instance;
            string devName = config.DeviceName;
            string devId = WinAPIs.GetDeviceId();
            // Make request to license deallocation controller with device id, device name, app id and version
            string uri = config.RetailMobileWebServiceUri + "licenseDealloc/";

            if (!ServerAvailable()) return;
            if (progress.IsAborting) return;
            progress.IgnoreCancel = true;

            try {
                using (HttpWebResponse resp = HttpUtil.Get(uri,
                    "deviceId", devId,
                    "deviceName", devName,
                    "appId", "INV",
                    "appVersion", "4"
                )) {
                    // Only an OK reply marks the device unlicensed; any other status shows 0604,
                    // aborts the progress window and leaves the status as it was.
                    if (resp.StatusCode == HttpStatusCode.OK) {
                        Messages.OKInformation("0603");
                        config.Licensed = LicenseStatus.Unlicensed;
                    }
                    else {
                        Messages.OKExclamation("0604",resp.StatusDescription);
                        progress.Abort();
                    }
                }
            }
            catch (System.Net.WebException e) {
                string rValue = "0604";
                // A failure status listed in fibarray still marks the device unlicensed locally
                // and shows 0610; for example a Timeout ends with Unlicensed, while
                // NameResolutionFailure leaves the status unchanged and shows 0604.
                foreach (System.Net.WebExceptionStatus fib in fibarray) {
                    if (e.Status.Equals(fib)) {
                        config.Licensed = LicenseStatus.Unlicensed;
                        rValue = "0610";
                        break;
                    }
                }
                log.Error("License Release from " + uri + " failed.", e);
                Messages.OKExclamation(rValue,e.Message);
                progress.Abort();
            }
            catch (Exception e) {
                log.Error("License Release from " + uri + " failed.", e);
                Messages.OKExclamation("0604",e.Message);
                progress.Abort();
            }
        }

        /// <summary>
        /// Network failure statuses for which ReleaseLicenseRequest drops the local license even
        /// though the server never confirmed the release.
        /// </summary>
        protected static System.Net.WebExceptionStatus[] fibarray = {
            System.Net.WebExceptionStatus.Timeout,
            System.Net.WebExceptionStatus.ServerProtocolViolation,
            System.Net.WebExceptionStatus.RequestCanceled,
            System.Net.WebExceptionStatus.ReceiveFailure,
            System.Net.WebExceptionStatus.PipelineFailure,
            System.Net.WebExceptionStatus.ConnectionClosed
        };
    }
}
