/*
 * Runs the settings dialog. ShowDialog creates the form, and the Load handler localizes it and
 * fills it from GlobalConfig. The OK handler copies the values back, using fixed fallbacks for
 * numeric fields that fail to parse. The upload and download threads are paused while a change of
 * storage location moves the data and reopens the database and inventory. Static helpers copy and
 * empty directories, and always leave "Languages" and, when emptying, "Barcode.ico" in place.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.IO;
using System.Timers;
using System.Data.SQLite;
using System.Globalization;

using RetailMobileLib.Localization;
using RetailMobileLib.Util;

namespace RetailMobile {
    public class ConfigFormController : FormController {
        ConfigForm configForm;

        public ConfigFormController(App app): base(app) {
        }

        public DialogResult ShowDialog() {
            configForm = new ConfigFormVga(this);
            // ConsolidateCounts is set before the dialog is shown; the Load handler sets the same
            // value again.
            configForm.ConsolidateCounts = GlobalConfig.Instance.ConsolidateCounts;
            using ((Form)configForm) {
                return configForm.ShowDialog();
            }
        }

        public void cancelButton_Click(object sender, EventArgs e) {
            configForm.Close();
        }

        public void SaveServerSettingsToGlobalConfig() {
            // If host value changed, reset licensed flag for refresh
            GlobalConfig gc = GlobalConfig.Instance;
            // A change of host or port resets the license state to Unknown in both the config and
            // the form, so the comparison in okButton_Click then finds them equal and leaves it
            // Unknown.
            if (!gc.RetailMobileWebServiceHost.Equals(configForm.RetailMobileWebServiceHost)
                || !gc.RetailMobileWebServicePort.Equals(configForm.RetailMobileWebServicePort)) {
                gc.RetailMobileWebServiceHost = configForm.RetailMobileWebServiceHost;
                gc.RetailMobileWebServicePort = configForm.RetailMobileWebServicePort;
                gc.Licensed = LicenseStatus.Unknown;
                configForm.Licensed = LicenseStatus.Unknown;
            }
            try {
                // The parsed port is not used; the parse only checks the text. If it fails, the
                // stored port is replaced by the fixed default "6131".
                int port = int.Parse(configForm.RetailMobileWebServicePort);
            } catch {
                gc.RetailMobileWebServicePort = "6131";
            }
            try {
                // Each field that fails to parse falls back to a fixed value: 0 for
                // RefreshFrequency, 180000 for ServerTotalTimeout and 30000 for
                // ServerResponseTimeout.
                gc.RefreshFrequency = double.Parse(configForm.RefreshFrequency);
            } catch {
                gc.RefreshFrequency = 0d;
            }
            try {
                gc.ServerTotalTimeout = int.Parse(configForm.ServerTotalTimeout);
            } catch {
                gc.ServerTotalTimeout = 180000;
            }
            try {
                gc.ServerResponseTimeout = int.Parse(configForm.ServerResponseTimeout);
            } catch {
                gc.ServerResponseTimeout = 30000;
            }
        }

        public void okButton_Click(object sender, EventArgs e) {
            GlobalConfig gc = GlobalConfig.Instance;
            gc.BlindPI = configForm.BlindPI;
            gc.ConsolidateCounts = configForm.ConsolidateCounts;
            gc.UseScanKeys = configForm.UseScanKeys;
            gc.ScanKeys = configForm.ScanKeys;
            gc.AllowUnknownItems = configForm.AllowUnknownItems;
            // The screen strings are refreshed before Language is saved. An invalid culture name
            // throws from GetCultureInfo, and the catch then leaves the old language in place.
            if (!gc.Language.Equals(configForm.Language)) {
                try {
                    CultureInfo newCulture = CultureInfo.GetCultureInfo(configForm.Language);
                    if (newCulture != null) {
                        ResourceFileManager.RefreshStrings(newCulture);
                    }
                    gc.Language = configForm.Language;
                } catch {
                }
            }

            gc.ItemLookupOrder = configForm.ItemLookupOrder;
            gc.TrimItemNoLeadingZeros = configForm.TrimItemNoLeadingZeros;
            gc.TrimAluLeadingZeros = configForm.TrimAluLeadingZeros;
            gc.UseRetailMobileWebService = configForm.UseRetailMobileWebService;

            SaveServerSettingsToGlobalConfig();

            // Both background threads stay stopped from here until the storage handling below
            // ends, so no transfer uses the database while it is moved or reopened.
            DownloadThread.Instance.Disable();
            UploadThread.Instance.Enabled = false;

            if (!configForm.Licensed.Equals(gc.Licensed)) {
                gc.Licensed = configForm.Licensed;
            }
            #region Storage card selection

            String newName = configForm.UseStorageCardName;

            String oldName = gc.UseStorageCardName;
            // A null card name means the default base directory, so a first change is compared
            // against that.
            if (oldName == null) {
                oldName = GlobalConfig.DefaultBaseDirName;
            }

            // Both paths add the app's fixed subdirectory to the chosen card name.
            String oldDir = oldName + "\\MelviNo\\RetailMobileInv";
            String newDir = newName + "\\MelviNo\\RetailMobileInv";
            bool copied = true;

            if (string.Equals(oldDir, newDir)) {
                // If the location is unchanged, the settings are written at once, with no copy and
                // no database reopen.
                GlobalConfig.WriteToFile();
            } else { 
                GlobalConfig.StorageLocationName = newName;
                DirectoryInfo oldDirInfo = new DirectoryInfo(oldDir);
                DirectoryInfo newDirInfo = new DirectoryInfo(newDir);
                // The target is created first, so the empty and copy steps below find it existing.
                newDirInfo.Create();

                // Yes empties the target (except Barcode.ico and Languages), copies the old data
                // into it and saves the config; a failed copy goes back to the old location. No
                // reloads the config from file, which drops the changes made above.
                if (Messages.NoYesQuestion("0462") == DialogResult.Yes) {
                    // delete all contents on destination drive
                    DeleteFileEntries(newDir);
                    copied = CopyData(oldDir, newDir);
                    if (!copied) {
                        GlobalConfig.StorageLocationName = oldName;
                    }
                    GlobalConfig.WriteToFile();
                } else {
                    GlobalConfig.ReadFromFile();
                    gc = GlobalConfig.Instance;
                }

                // close the database connection and then re-open it
                // for all databases.
                Database2.Instance().Close();
                // The database is closed and opened again in either case, so it picks up the
                // location now in effect; the inventory is then reloaded from it.
                Database2.Instance().Open();

                Inventory.Instance.ReloadInventory();

                // delete directory? Not after a failed copy, which left the data there.
                if (copied && Messages.NoYesQuestion("0463") == DialogResult.Yes) {
                    // A failure while emptying the old location is ignored, so the dialog still
                    // closes.
                    try {
                        // delete all contents on original drive
                        DeleteFileEntries(oldName + "\\MelviNo\\RetailMobileInv");
                    } catch {
                    }
                }
            }
            #endregion

            UploadThread.Instance.Enabled = true;
            DownloadThread.Instance.Enable();
            configForm.Close();
        }

        /// <summary>
        /// Any copy error shows message 0464, stops the copy and returns false, so the target may
        /// hold only part of the data.
        /// </summary>
        protected bool CopyData(string src, string dest) {
            try {
                CopyDirectory(new DirectoryInfo(src), new DirectoryInfo(dest), true);
            } catch (Exception) {
                Messages.OKExclamation("0464");
                return false;
            }
            return true;
        }

        public void ConfigForm_Load(object sender, EventArgs e) {
            // Localization runs before the fields are filled, so resource text for input controls
            // cannot overwrite the loaded settings.
            RetailMobileLib.Localization.Localizer.Instance.ApplyFormResources(configForm);

            GlobalConfig gc = GlobalConfig.Instance;
            configForm.BlindPI = gc.BlindPI;
            configForm.AllowUnknownItems = gc.AllowUnknownItems;
            configForm.ConsolidateCounts = gc.ConsolidateCounts;
            configForm.ScanKeys = gc.ScanKeys;
            configForm.UseScanKeys = gc.UseScanKeys;
            configForm.Language = gc.Language;
            configForm.ItemLookupOrder = gc.ItemLookupOrder;
            configForm.ServerTotalTimeout = gc.ServerTotalTimeout.ToString();
            configForm.ServerResponseTimeout = gc.ServerResponseTimeout.ToString();
            configForm.TrimItemNoLeadingZeros = gc.TrimItemNoLeadingZeros;
            configForm.TrimAluLeadingZeros = gc.TrimAluLeadingZeros;

            configForm.UseRetailMobileWebService = gc.UseRetailMobileWebService;
            configForm.RetailMobileWebServiceHost = gc.RetailMobileWebServiceHost;
            configForm.RetailMobileWebServicePort = gc.RetailMobileWebServicePort;
            // "N1" gives one decimal, so a frequency of 5 is shown as "5.0" in a culture that uses
            // "." as its decimal separator.
            configForm.RefreshFrequency = gc.RefreshFrequency.ToString("N1");

            String did = RetailMobileLib.Mobile.WinAPIs.GetDeviceId();
            configForm.DeviceId = did;
            configForm.DeviceName = gc.DeviceName;
            configForm.Licensed = gc.Licensed;
        }

        public void ReloadInventoryButton_Click(object sender, EventArgs e) {
            try {
                Inventory.Instance.ReloadInventory();
                Messages.OKInformation("0505");
            } catch {
                Messages.OKExclamation("0307");
            }

        }

        public void ClearInventory(object sender, EventArgs e) {
            if (Messages.YesNoQuestion("0308") == DialogResult.Yes) {
                Inventory.Instance.ClearInventory();
                Messages.OKInformation("0503");
            }
        }

        public void ClearAllData() {
            // The inventory is cleared first; the database is then closed, re-initialized with
            // Init, and opened again, in that order.
            Inventory.Instance.ClearInventory();

            // clear all the databases
            Database2.Instance().Close();
            Database2.Instance().Init();
            Database2.Instance().Open();            
        }

        public static void CopyDirectory(string srcPath, string destPath, bool recursive) {
            CopyDirectory(new DirectoryInfo(srcPath), new DirectoryInfo(destPath), recursive);
        }

        /// <summary>
        /// Files already in the target are overwritten. The "Languages" check is case-sensitive and
        /// is applied at every level of the recursion; with recursive false, only the top-level
        /// files are copied.
        /// </summary>
        public static void CopyDirectory(DirectoryInfo srcPath, DirectoryInfo destPath, bool recursive) {
            if (!destPath.Exists)
                destPath.Create();

            foreach (FileInfo file in srcPath.GetFiles()) {
                file.CopyTo(System.IO.Path.Combine(destPath.FullName, file.Name), true);
            }

            if (recursive) {
                foreach (DirectoryInfo dir in srcPath.GetDirectories()) {
                    // don't copy the Languages directory
                    if (dir.Name.Equals("Languages")) {
                        continue;
                    }
                    CopyDirectory(dir, new DirectoryInfo(System.IO.Path.Combine(destPath.FullName, dir.Name)), recursive);
                }
            }
        }

        public static void DeleteFileEntries(string dirPath) {
            // Only the top level is filtered: "Barcode.ico" and the "Languages" folder are kept,
            // both matched case-sensitively, and every other subfolder is deleted with all of its
            // contents.
            DirectoryInfo dirInfo = new DirectoryInfo(dirPath);

            foreach (FileInfo file in dirInfo.GetFiles()) {
                // don't delete the barcode.ico file
                if (file.Name.Equals("Barcode.ico")) {
                    continue;
                }

                // A file that cannot be deleted is skipped silently, so the directory may not be
                // empty afterwards.
                try {
                    file.Delete();
                } catch {
                }
            }

            foreach (DirectoryInfo dir in dirInfo.GetDirectories()) {
                // don't delete the Languages directory
                if (dir.Name.Equals("Languages")) {
                    continue;
                }

                try {
                    dir.Delete(true);
                } catch {
                }
            }
        }
    }
}
