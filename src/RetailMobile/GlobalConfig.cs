/*
 * Holds the device settings of the inventory app and keeps them in two places. The storage
 * location and license value live in static fields backed by the registry key
 * SOFTWARE\MelviNo\RetailMobileInventory under HKEY_LOCAL_MACHINE. The static constructor reads
 * them once, and their setters write them back. The storage location also fixes BaseDirectoryName
 * and therefore where config.xml sits. Every other setting is an instance member that
 * XmlSerializer round-trips through config.xml. Instance loads that file lazily through
 * ReadFromFile, and WriteToFile saves whatever Instance currently holds.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.IO;
using System.Windows.Forms;
using RetailMobileLib.Localization;
using System.Net;
using System.Net.Sockets;
using Timer = System.Windows.Forms.Timer;
using System.Globalization;

namespace RetailMobile {
    public class GlobalConfig {
        public static readonly log4net.ILog log = log4net.LogManager.GetLogger("RetailMobile.GlobalConfig");

        private static string storageLocationName;
        private static string baseDirectoryName;
        /// <summary>
        /// Static, so every GlobalConfig object, including ones deserialized from config.xml, sees
        /// the value loaded from the registry at type initialization.
        /// </summary>
        private static LicenseStatus licensed;

        /// <summary>
        /// The fallback whenever the registered storage location does not exist or cannot be read;
        /// the static constructor and ReadFromFile both reset to it.
        /// </summary>
        public static string DefaultStorageLocationName = "\\Application";
        public static string DefaultBaseDirName = DefaultStorageLocationName + "\\MelviNo\\RetailMobileInv";

        /// <summary>
        /// Runs once before the type is first used. CreateSubKey opens the MelviNo keys or creates
        /// them if absent, so a fresh device starts with StorageLocation defaulting to \Application
        /// and Alloc to 0. Any exception, such as OpenSubKey returning null for a missing SOFTWARE
        /// key, is logged and resets the location, leaving licensed at its default value.
        /// </summary>
        static GlobalConfig() {
            try {
                using (RegistryKey rk = Registry.LocalMachine.OpenSubKey("SOFTWARE", true)) {
                    using (RegistryKey rk2 = rk.CreateSubKey("MelviNo")) {
                        using (RegistryKey rk3 = rk2.CreateSubKey("RetailMobileInventory")) {
                            storageLocationName = (string)rk3.GetValue("StorageLocation", DefaultStorageLocationName);
                            baseDirectoryName = Path.Combine(storageLocationName, "MelviNo\\RetailMobileInv");
                            // Alloc holds the LicenseStatus as an integer; when the value is
                            // absent it reads as 0.
                            licensed = (LicenseStatus)Convert.ToInt32(rk3.GetValue("Alloc", 0));
                        }
                    }
                }
                if (!Directory.Exists(storageLocationName)) {
                    Messages.OKExclamation("0466", storageLocationName, DefaultStorageLocationName);
                    // Goes through the property setter so BaseDirectoryName is recomputed and the
                    // default is also written back to the registry.
                    StorageLocationName = DefaultStorageLocationName;
                }
            }
            catch (Exception ex) {
                log.Error(ex);
                StorageLocationName = DefaultStorageLocationName;
            }
        }

		/// <summary>
		/// Normally derived from StorageLocationName. Assigning it directly moves config.xml
		/// without touching the registry, and the next StorageLocationName assignment overwrites
		/// it.
		/// </summary>
		public static string BaseDirectoryName {
            get { return baseDirectoryName; }
			set { baseDirectoryName = value; }
        }

		public static string StorageLocationName {
			get { return storageLocationName; }
			// Memory is updated before the registry, and a registry failure is only logged, so the
			// in-memory location changes either way. Example: \Storage Card gives a base directory
			// of \Storage Card\MelviNo\RetailMobileInv.
			set {
				storageLocationName = value;
				baseDirectoryName = Path.Combine(storageLocationName, "MelviNo\\RetailMobileInv");
				try {
					using (RegistryKey rk = Registry.LocalMachine.OpenSubKey("SOFTWARE", true)) {
						using (RegistryKey rk2 = rk.CreateSubKey("MelviNo")) {
							using (RegistryKey rk3 = rk2.CreateSubKey("RetailMobileInventory")) {
								rk3.SetValue("StorageLocation", value);
							}
						}
					}
				}
				catch (Exception ex) {
					log.Error(ex);
				}
			}
		}

		/// <summary>
		/// Instance accessor over the static field. It is excluded from XML so that deserializing
		/// config.xml neither overrides the registry value nor writes to the registry. The enum is
		/// stored as an int under Alloc, and write errors are only logged, which can leave memory
		/// and registry out of step.
		/// </summary>
		[XmlIgnore]
        public LicenseStatus Licensed {
            get { return licensed; }
            set {
                licensed = value;
                try {
                    using (RegistryKey rk = Registry.LocalMachine.OpenSubKey("SOFTWARE", true)) {
                        using (RegistryKey rk2 = rk.CreateSubKey("MelviNo")) {
                            using (RegistryKey rk3 = rk2.CreateSubKey("RetailMobileInventory")) {
                                rk3.SetValue("Alloc", (int)value);
                            }
                        }
                    }
                }
                catch (Exception ex) {
                    log.Error(ex);
                }
            }
        }

		/// <summary>
		/// Read from the NAME value of HKLM\IDENT on every access. A missing value yields the
		/// generic fallback text; a missing key does the same after the resulting exception is
		/// logged.
		/// </summary>
		[XmlIgnore]
		public string DeviceName {
			get {
                string deviceName = "Windows Mobile/CE Device";
				try {
                    using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"IDENT", true)) {
						deviceName = (string)rk.GetValue("NAME", deviceName);
					}
				}
				catch (Exception ex) {
                    log.Error(ex);
				}
                return deviceName;
			}
		}

        private string licenseKey;
        public string LicenseKey {
            get { return licenseKey; }
            set { licenseKey = value; }
        }

        private bool consolidateCounts = true;
        public bool ConsolidateCounts {
            get { return consolidateCounts; }
            set { consolidateCounts = value; }
        }

        private int scanFormSummaryView;
        public int ScanFormSummaryView {
            get { return scanFormSummaryView; }
            set { scanFormSummaryView = value; }
        }

        /// <summary>
        /// XmlSerializer calls this parameterless constructor before applying the elements in
        /// config.xml, so these values are the defaults for any setting the file lacks. Setting
        /// DecimalSeparator here also pushes the current culture's separator into the shared
        /// Localizer formats each time an object is created.
        /// </summary>
        public GlobalConfig() {
            isAuditable = false;
            _blindPI = true;
			_blindReceive = true;
			_blindTransferIn = true;
			_blindTransferOut = true;
			_receivingPOValidation = false;
            useScanKeys = true;
            scanKeys = new List<int>();
            trimAluLeadingZeros = true;
            trimItemNoLeadingZeros = true;
            allowUnknownItems = false;
            lookupMasks = new List<string>();
            // Defaults to the UI culture name, for example en-US, until config.xml supplies one.
            language = System.Globalization.CultureInfo.CurrentUICulture.Name;
            retailMobileWebServiceHost = "";
            retailMobileWebServicePort = "6131";
            firstDocNo = 1;
            lastDocNo = 999999999;
            ShowInventoryCost = true;

            DecimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            GroupSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;
        }

        private bool isAuditable;
        public bool IsAuditable {
            get { return isAuditable; }
            set { isAuditable = value; }
        }

        private bool allowUnknownItems;
        public bool AllowUnknownItems {
            get { return allowUnknownItems; }
            set { allowUnknownItems = value; }
        }

        private string _storeName;
        public string StoreName {
            get { return _storeName; }
            set { _storeName = value; }
        }

        private bool showInventoryCost;

        public bool ShowInventoryCost { get => showInventoryCost; set => showInventoryCost = value; }

        private bool _blindPI;
        public bool BlindPI {
            get { return _blindPI; }
            set { _blindPI = value; }
        }

        /// <summary>
        /// Shares the static storage location with StorageLocationName, but its setter leaves
        /// BaseDirectoryName and the registry unchanged. Being public read/write, it is also
        /// written to and read from config.xml.
        /// </summary>
        public string UseStorageCardName {
            get { return storageLocationName; }
            set { storageLocationName = value; }
        }

        private bool useRetailMobileWebService;
        public bool UseRetailMobileWebService {
            get { return useRetailMobileWebService; }
            set { useRetailMobileWebService = value; }
        }

        private string retailMobileWebServiceHost;
        public string RetailMobileWebServiceHost {
            get { return retailMobileWebServiceHost; }
            set { retailMobileWebServiceHost = value; }
        }

        private string retailMobileWebServicePort;
        public string RetailMobileWebServicePort {
            get { return retailMobileWebServicePort; }
            set { retailMobileWebServicePort = value; }
        }

        private string retailMobileWebServiceChannel;
        public string RetailMobileWebServiceChannel {
            get { return retailMobileWebServiceChannel; }
            set { retailMobileWebServiceChannel = value; }
        }

        private int serverTotalTimeout = 3 * 60 * 1000;
        public int ServerTotalTimeout {
            get { return serverTotalTimeout; }
            set { serverTotalTimeout = value; }
        }

        private int serverResponseTimeout = 30 * 1000;
        public int ServerResponseTimeout {
            get { return serverResponseTimeout; }
            set { serverResponseTimeout = value; }
        }

        private double refreshFrequency = 0;
        public double RefreshFrequency {
            get { return refreshFrequency; }
            set { refreshFrequency = value; }
        }

        /// <summary>
        /// Built anew on each access. With no configured host it resolves ppp_peer, then dtpt_peer,
        /// and falls back to the fixed address only when neither lookup yields any address.
        /// </summary>
        [XmlIgnore]
        public Uri RetailMobileWebServiceUri {
            get {
                string host = retailMobileWebServiceHost;
                IPHostEntry ipHostEntry = null;
                Uri u = null;
                if (string.IsNullOrEmpty(host)) {
                    try {
                        ipHostEntry = Dns.GetHostEntry("ppp_peer");
                    }
                    catch { }
                    if (ipHostEntry == null || ipHostEntry.AddressList.Length == 0) {
                        try {
                            ipHostEntry = Dns.GetHostEntry("dtpt_peer");
                        }
                        catch { }
					    if (ipHostEntry == null || ipHostEntry.AddressList.Length == 0) {
						    host = "169.254.2.2";
					    }
                    }
                }
                // Reached with an empty host only when a DNS lookup did return addresses; the loop
                // keeps the last IPv4 one. If all were IPv6, host stays empty and the Uri
                // constructor below fails.
                if (string.IsNullOrEmpty(host)) {
                    foreach (IPAddress ip in ipHostEntry.AddressList) {
                        if (ip.AddressFamily == AddressFamily.InterNetwork) {
                            host = ip.ToString();
                        }
                    }
                }
                string port = retailMobileWebServicePort;
                // An empty configured port falls back to the same 6131 the constructor uses as its
                // default.
                if (string.IsNullOrEmpty(port)) {
                    port = "6131";
                }
                try {
                    u = new Uri("http://" + host + ":" + port + "/");
                }
                catch (Exception e) {
                    Messages.OKExclamation("0472", host, port);
                    log.Error(e);
                }
                return u;
            }
        }

        private bool _blindReceive;
        private bool _blindTransferIn;
        private bool _blindTransferOut;
        private bool _receivingPOValidation;

        public bool BlindReceive {
            get { return this._blindReceive; }
            set { this._blindReceive = value; }
        }
        public bool BlindTransferIn {
            get { return this._blindTransferIn; }
            set { this._blindTransferIn = value; }
        }
        public bool BlindTransferOut {
            get { return this._blindTransferOut; }
            set { this._blindTransferOut = value; }
        }

        public bool ReceivingPOValidation {
            get { return this._receivingPOValidation; }
            set { this._receivingPOValidation = value; }
        }

		/// <summary>
		/// Follows BaseDirectoryName, so changing the storage location changes which file is read
		/// and written. With the default location it is
		/// \Application\MelviNo\RetailMobileInv\config.xml.
		/// </summary>
		public static string ConfigFilePath {
			get { return BaseDirectoryName + "\\config.xml"; }
		}

		public int MaxHistories {
			get {
				return -1;
			}
			set {
			}
		}

        private int itemLookupOrder = 0;
        public int ItemLookupOrder {
            get { return itemLookupOrder; }
            set { itemLookupOrder = value; }
        }

        private bool trimItemNoLeadingZeros;
        public bool TrimItemNoLeadingZeros {
            get { return trimItemNoLeadingZeros; }
            set { trimItemNoLeadingZeros = value; }
        }

        private bool trimAluLeadingZeros;
        public bool TrimAluLeadingZeros {
            get { return trimAluLeadingZeros; }
            set { trimAluLeadingZeros = value; }
        }

        [XmlArray, XmlArrayItem(ElementName = "LookupMask")]
        private List<string> lookupMasks;
        public List<string> LookupMasks {
            get { return lookupMasks; }
            set { lookupMasks = value; }
        }

        private string activeEmployee = null;

        public string ActiveEmployee {
            get { return activeEmployee; }
            set { activeEmployee = value; }
        }

        private int firstDocNo = 1;

        public int FirstDocNo {
            get { return firstDocNo; }
            set { firstDocNo = value; }
        }

        private int lastDocNo = 999999999;

        public int LastDocNo {
            get { return lastDocNo; }
            set { lastDocNo = value; }
        }

        private string workstation = null;

        public string Workstation {
            get { return workstation; }
            set { workstation = value; }
        }

        private string station = null;

        public string Station {
            get {return station; }
            set { station = value; }
        }

        private static GlobalConfig instance;
        /// <summary>
        /// Loads config.xml on first access. The setter lets a caller swap in another object, which
        /// WriteToFile then saves.
        /// </summary>
        public static GlobalConfig Instance {
            get {
                if(instance == null) {
                    ReadFromFile();
                    if(instance == null)
                        instance = new GlobalConfig();
                }
                return instance;
            }
            set { instance = value; }
        }

        /// <summary>
        /// Key codes, after modifier masking, that IsScanKey treats as scanner triggers in addition
        /// to control characters.
        /// </summary>
        protected List<int> scanKeys;
        protected bool useScanKeys = true;
        public bool UseScanKeys {
            get { return useScanKeys; }
            set { useScanKeys = value; }
        }
        public List<int> ScanKeys {
            get { return scanKeys; }
            set { scanKeys = value; }
        }

        protected string language;
        public string Language {
            get { return language; }
            set { language = value; }
        }

        protected string printerPortName;
        public string PrinterPortName {
            get { return printerPortName; }
            set { printerPortName = value; }
        }

        protected string msrPortName;
        public string MsrPortName {
            get { return msrPortName; }
            set { msrPortName = value; }
        }

        protected string printLabelTemplate;
        public string PrintLabelTemplate {
            get { return printLabelTemplate; }
            set { printLabelTemplate = value; }
        }

        protected string decimalSeparator;
        public string DecimalSeparator {
            get { return decimalSeparator; }
            // Besides storing the value, rewrites the decimal separators of the shared Localizer
            // currency format and of QtyFormats 0 through 4, so QtyFormats must hold at least five
            // entries. GroupSeparator, by contrast, is only stored.
            set {
                decimalSeparator = value;

                RetailMobileLib.Localization.Localizer.CurrencyFormat.NumberDecimalSeparator = value;
                RetailMobileLib.Localization.Localizer.CurrencyFormat.CurrencyDecimalSeparator = value;

                RetailMobileLib.Localization.Localizer.QtyFormats[0].NumberDecimalSeparator = value;
                RetailMobileLib.Localization.Localizer.QtyFormats[0].CurrencyDecimalSeparator = value;
                RetailMobileLib.Localization.Localizer.QtyFormats[1].NumberDecimalSeparator = value;
                RetailMobileLib.Localization.Localizer.QtyFormats[1].CurrencyDecimalSeparator = value;
                RetailMobileLib.Localization.Localizer.QtyFormats[2].NumberDecimalSeparator = value;
                RetailMobileLib.Localization.Localizer.QtyFormats[2].CurrencyDecimalSeparator = value;
                RetailMobileLib.Localization.Localizer.QtyFormats[3].NumberDecimalSeparator = value;
                RetailMobileLib.Localization.Localizer.QtyFormats[3].CurrencyDecimalSeparator = value;
                RetailMobileLib.Localization.Localizer.QtyFormats[4].NumberDecimalSeparator = value;
                RetailMobileLib.Localization.Localizer.QtyFormats[4].CurrencyDecimalSeparator = value;
            }
        }

        protected string groupSeparator;
        public string GroupSeparator {
            get { return groupSeparator; }
            set { groupSeparator = value; }
        }

        /// <summary>
        /// True only when scan keys are enabled, the masked code is either listed in scanKeys or a
        /// control character, and it is none of the excluded codes. Example: Enter (13) is a
        /// control character but excluded, so the result is false. A listed code pressed with Shift
        /// still matches because the mask strips the modifier bits.
        /// </summary>
        public bool IsScanKey(int keyValue) {
            keyValue &= (int)Keys.KeyCode; // Mono's KeyValue carries the modifier keys too
            return (useScanKeys && (scanKeys.Contains(keyValue)
                || Char.IsControl((char)keyValue))
                && keyValue != 0 //numpad rotate
                && keyValue != (int)Keys.Alt
                && keyValue != (int)Keys.ShiftKey
                && keyValue != (int)Keys.NumLock
                && keyValue != (int)Keys.Escape
                && keyValue != (int)Keys.Tab
                && keyValue != (int)Keys.Enter
                && keyValue != (int)Keys.Back
                && keyValue != (int)Keys.Delete
                );
        }

        /// <summary>
        /// Returns null rather than throwing when the file cannot be opened or parsed; the error is
        /// only logged.
        /// </summary>
        public static GlobalConfig ReadFromFile(string path) {
            GlobalConfig gConfig = null;
            try {
                XmlSerializer s = new XmlSerializer(typeof(GlobalConfig));
                using (FileStream fs = new FileStream(path, FileMode.Open)) {
                    gConfig = (GlobalConfig)s.Deserialize(fs);
                }
            }
            catch (Exception ex) {
                log.Error(ex);
            }
            return gConfig;
        }

        /// <summary>
        /// Replaces instance from disk. When the file is missing, it creates the base directory; if
        /// that fails, message 0467 is shown and the storage location resets to the default. A
        /// missing or unreadable file both end with a default object being saved, so a corrupt
        /// config.xml is overwritten with defaults.
        /// </summary>
        public static void ReadFromFile() {
            instance = null;
            if (File.Exists(ConfigFilePath)) {
                instance = ReadFromFile(ConfigFilePath);
            }
            else {
                try {
                    Directory.CreateDirectory(BaseDirectoryName);
                }
                catch (Exception) {
                    Messages.OKExclamation("0467", BaseDirectoryName);
                    StorageLocationName = DefaultStorageLocationName;
                }
            }
            if (instance == null) {
                // instance must be assigned before WriteToFile, which reads Instance; without it
                // that getter would call ReadFromFile again.
                instance = new GlobalConfig();
                WriteToFile();
            }
        }


        /// <summary>
        /// Saves the current Instance, creating the base directory first because StreamWriter does
        /// not create missing folders. Unlike the readers it has no catch, so I/O and serialization
        /// errors reach the caller.
        /// </summary>
        public static void WriteToFile() {
            GlobalConfig gConfig = Instance;
            XmlSerializer s = new XmlSerializer(gConfig.GetType());

			Directory.CreateDirectory(BaseDirectoryName);

            using (StreamWriter sw = new StreamWriter(ConfigFilePath)) {
                s.Serialize(sw, gConfig);
            }
        }
    }
}
