/*
 * Keeps a merchant's licence allocations as a list of per-device records, each holding a list of
 * application name and version pairs. MerchantDevice finds a device's record by its UID and passes
 * add, remove, exists and count requests on to that record, which keeps at most one entry per name
 * and version. It also totals how many devices hold each application and checks whether a device
 * still holds a licence under its recorded name. Both levels build signing text by joining field
 * values, with no separators, in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
namespace RetailMobileLib.Services
{
    #region DeviceLicenseAlloc
    [Serializable]
    public class DeviceLicenseAlloc
    {
        public DeviceLicenseAlloc()
        {
            // The list is created here, and the getter recreates it if it is set to null, so
            // LicenseAllocs never returns null.
            _LicenseAllocs = new List<LicenseAlloc>();
        }
        private List<LicenseAlloc> _LicenseAllocs;
        private string _CreatedDate;
        private string _DeviceUID;
        private string _DeviceName;
        private string _LicenseKey;
        private string _Signature;
        public string CreatedDate
        {
            get { return _CreatedDate; }
            set { _CreatedDate = value; }
        }
        public string DeviceUID
        {
            get { return _DeviceUID; }
            set { _DeviceUID = value; }
        }
        public string DeviceName
        {
            get { return _DeviceName; }
            set { _DeviceName = value; }
        }
        public string LicenseKey
        {
            get { return _LicenseKey; }
            set { _LicenseKey = value; }
        }
        public string Signature
        {
            get { return _Signature; }
            set { _Signature = value; }
        }
        public void ClearAlloc(string app, int appVersion)
        {
            // Removes every entry with this name and version. The list is unchanged if there is no
            // such entry.
            LicenseAllocs.RemoveAll(LA => LA.AppName == app && LA.AppVersion == appVersion);
        }
        public void ClearAllAllocs()
        {
            LicenseAllocs.Clear();
        }
        public bool LicenseAllocExists(string app, int appVersion)
        {
            return LicenseAllocs.Exists(
               LA => LA.AppName == app && LA.AppVersion == appVersion
            );

        }
        /// <summary>
        /// Null fields add nothing to the concatenation. DeviceName and Signature are never part of
        /// the text, so changing either one leaves the result unchanged.
        /// </summary>
        public string ToSignatureString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append (CreatedDate + DeviceUID + this.LicenseKey);
            getLASignatureStrings(sb);
            return sb.ToString();
        }
        protected void getLASignatureStrings(StringBuilder sb)
        {
            // Entries are appended in list order, so the same allocations held in a different
            // order give a different string.
            foreach (LicenseAlloc la in LicenseAllocs)
            {
                sb.Append(la.ToSignatureString());
            }
        }
        public List<LicenseAlloc> LicenseAllocs
        {
            get
            {
                if (_LicenseAllocs == null)
                {
                    _LicenseAllocs = new List<LicenseAlloc>();
                }
                return _LicenseAllocs;
            }
            set { _LicenseAllocs = value; }
        }
        public int AllocCount()
        {
            int count = 0;
            // The getter never returns null, so this test always passes.
            if (LicenseAllocs != null)
            {
                count = LicenseAllocs.Count;
            }
            return count;
        }
        public int AllocCount(string appName, int appVersion)
        {
            int count = 0;
            if (LicenseAllocs != null)
            {
                foreach (LicenseAlloc la in LicenseAllocs)
                {
                    // Equals is called on the stored AppName. AddAlloc never stores a null or
                    // empty name, and this call relies on that.
                    if (la.AppName.Equals(appName) && la.AppVersion == appVersion)
                    {
                        count++;
                    }
                }
            }
            return count;
        }
        public void AddAlloc(string appName, int appVersion)
        {
            // A null or empty name is ignored, so no entry ever has an empty AppName.
            if (string.IsNullOrEmpty(appName))
                return;
            // Duplicates are skipped, so a device holds each name and version at most once.
            // AllocCount(name, version) is then 0 or 1 for a device built through this method.
            if (!LicenseAllocs.Exists(LA => LA.AppName.Equals(appName) && LA.AppVersion.Equals(appVersion)))
            {
                LicenseAllocs.Add(new LicenseAlloc()
                {
                    AppName = appName,
                    AppVersion = appVersion
                });
            }
        }
    }
    #endregion
    #region MerchantDevice
    public class MerchantDevice
    {
        public MerchantDevice()
        {
            DeviceLicenseAllocs = new List<DeviceLicenseAlloc>();
        }
        private string _MerchantUID;
        private string _CreatedDate;
        private string _Signature;
        private List<DeviceLicenseAlloc> _DeviceLicenseAllocs;
        public string MerchantUID
        {
            get { return _MerchantUID; }
            set { _MerchantUID = value; }
        }
        public string CreatedDate
        {
            get { return _CreatedDate; }
            set { _CreatedDate = value; }
        }
        public string Signature
        {
            get { return _Signature; }
            set { _Signature = value; }
        }

        public string ToSignatureString()
        {
            // Only MerchantUID and CreatedDate are joined. The device allocations are not part of
            // this text.
            return MerchantUID + CreatedDate;
        }
        public void Reset()
        {
            // Empties the device list and clears MerchantUID and Signature. CreatedDate keeps its
            // value.
            DeviceLicenseAllocs.Clear();
            MerchantUID = null;
            Signature = null;
        }
        /// <summary>
        /// This indexer only reads. It returns null for an unknown UID and cannot add a device.
        /// </summary>
        public DeviceLicenseAlloc this[string DeviceUID]
        {
            get
            {
                return getDeviceLicenseAlloc(DeviceUID);
            }
            
        }
        private DeviceLicenseAlloc getDeviceLicenseAlloc(string deviceUID)
        {
            DeviceLicenseAlloc rtn = null;
            if (DeviceLicenseAllocs == null)
            {
                return rtn;
            }
            foreach (DeviceLicenseAlloc DLA in DeviceLicenseAllocs)
            {
                // Equals is called on deviceUID, so the key must not be null. The loop stops at
                // the first matching record.
                if (deviceUID.Equals(DLA.DeviceUID))
                {
                    rtn = DLA;
                    break;
                }
            }
            return rtn;
        }
        public int AllocCount(string appName, int appVersion)
        {
            int count = 0;
            if (DeviceLicenseAllocs != null)
            {
                // AddAlloc keeps each device's count at 0 or 1. The total is therefore the number
                // of devices that hold the app. For example, devices A (Sales v2) and B (Sales v2,
                // Sales v3) give AllocCount("Sales", 2) = 2.
                foreach (DeviceLicenseAlloc DLA in DeviceLicenseAllocs)
                {
                    count += DLA.AllocCount(appName, appVersion);
                }
            }
            return count;
        }
        public List<DeviceLicenseAlloc> DeviceLicenseAllocs
        {
            // The setter accepts null. The counting methods check for null, but
            // GetLicenseAllocCounts, DeviceLicenseReplaceAdd and AddDeviceAlloc expect a list.
            get { return _DeviceLicenseAllocs; }
            set { _DeviceLicenseAllocs = value; }
        }
        /// <summary>
        /// App count list of all applications
        /// </summary>
        public List<LicenseAllocCount> LicenseAllocCounts
        {
            get
            {
                // A new list is built on every read, so changes made to the returned items are not
                // kept.
                return GetLicenseAllocCounts();
            }
        }
        private List<LicenseAllocCount> GetLicenseAllocCounts()
        {
            List<LicenseAllocCount> rtn = new List<LicenseAllocCount>();
            foreach (DeviceLicenseAlloc DLA in DeviceLicenseAllocs)
            {
                foreach (LicenseAlloc LA in DLA.LicenseAllocs)
                {
                    // Entries are grouped by name and version, in order of first appearance. With
                    // the devices A and B above, the result is Sales v2 with Qty 2, then Sales v3
                    // with Qty 1.
                    LicenseAllocCount LAC = rtn.Find(lac => lac.AppName.Equals(LA.AppName) && lac.AppVersion.Equals(LA.AppVersion));
                    if (LAC == null)
                    {
                        LAC = new LicenseAllocCount
                        {
                            AppName = LA.AppName,
                            AppVersion = LA.AppVersion,
                            Qty = 1
                        };
                        rtn.Add(LAC);
                    }
                    else
                    {
                        LAC.Qty = LAC.Qty + 1;
                    }
                }
            }
            return rtn;
        }
        /// <summary>
        /// Replace a specific DeviceUIDs device license alloc
        /// </summary>
        public void DeviceLicenseReplaceAdd(DeviceLicenseAlloc deviceLicenseAlloc)
        {
            // Removes every record with the same UID, then appends the new one, so the device
            // moves to the end of the list. The object passed in is stored, not copied.
            DeviceLicenseAllocs.RemoveAll(DevLic => DevLic.DeviceUID == deviceLicenseAlloc.DeviceUID);
            DeviceLicenseAllocs.Add(deviceLicenseAlloc);
        }
        /// <summary>
        /// Remove all licenses from a specific DeviceUID
        /// </summary>
        public bool DeviceLicenseRemove(string deviceId)
        {
            if (DeviceLicenseAllocs != null)
            {
                // Clears the allocations but keeps the device record with its UID and name. An
                // unknown deviceId changes nothing, and the method always returns true.
                DeviceLicenseAlloc dla = DeviceLicenseAllocs.Find(DevLic => DevLic.DeviceUID == deviceId);
                if (dla != null)
                {
                    dla.ClearAllAllocs();
                }
            }
            return true;
        }
        /// <summary>
        /// Remove a specific app license from a specific DeviceUID
        /// </summary>
        public bool DeviceAppRemove(string deviceId, string appName, int appVersion)
        {
            if (DeviceLicenseAllocs != null)
            {
                // An unknown deviceId, or an app the device doesn't hold, changes nothing. The
                // method always returns true.
                DeviceLicenseAlloc dla = DeviceLicenseAllocs.Find(DevLic => DevLic.DeviceUID == deviceId);
                if (dla != null)
                {
                    dla.ClearAlloc(appName, appVersion);
                }
            }
            return true;
        }
        public bool DeviceLicenseAllocExists(string deviceId, string deviceName, string appName, int appVersion, out string message)
        {
            // message stays null only when the method returns true.
            message = null;
            if (DeviceLicenseAllocs != null)
            {
                DeviceLicenseAlloc dla = DeviceLicenseAllocs.Find(DevLic => DevLic.DeviceUID == deviceId);
                if (dla != null)
                {
                    // An empty deviceName skips the name check only when the app is held.
                    // Otherwise control goes on to the comparison below.
                    if (string.IsNullOrEmpty(deviceName))
                    {
                        if (dla.LicenseAllocExists(appName, appVersion))
                            return true;
                    }
                    // Equals is called on the stored DeviceName, so a record that passes here
                    // needs a name. A matching name without the app falls through to "No device
                    // allocation found." A different name gives "Device name has changed." whether
                    // or not the app is held.
                    if (dla.DeviceName.Equals(deviceName))
                    {
                        if (dla.LicenseAllocExists(appName, appVersion))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        message = "Device name has changed.";
                        return false;
                    }
                }
            }
            message = "No device allocation found.";
            return false;
        }
        public void AddDeviceAlloc(string deviceID, string deviceName, string appName, int appVersion)
        {
            // For a known device, deviceName is ignored and the stored name is not updated.
            DeviceLicenseAlloc dla = DeviceLicenseAllocs.Find(DLA => DLA.DeviceUID == deviceID);
            if (dla != null)
            {
                dla.AddAlloc(appName, appVersion);
            }
            else
            {
                dla = new DeviceLicenseAlloc()
                {
                    DeviceUID = deviceID,
                    DeviceName = deviceName,
                };
                // An empty appName still adds the device, with no allocations. This lets a device
                // be registered before it holds any app.
                if (!string.IsNullOrEmpty(appName))
                {
                    dla.AddAlloc(appName, appVersion);
                }
                DeviceLicenseAllocs.Add(dla);
            }
        }
        public int DeviceAllocCount(string appName, int appVersion)
        {
            int count = 0;
            if (DeviceLicenseAllocs != null)
            {
                foreach (DeviceLicenseAlloc DLA in DeviceLicenseAllocs)
                {
                    // Totals each device's count for this name and version, so the result is the
                    // number of devices holding it.
                    count += DLA.AllocCount(appName, appVersion);
                }
            }
            return count;
        }
    }
    #endregion
    #region DeviceLicenseFind
    /// <summary>
    /// Carries the same merchant fields as MerchantDevice on a TransactionResponse.
    /// DeviceLicenseAllocs stays null until it is set, because the constructor does not create it.
    /// </summary>
    public class DeviceLicenseFindResponse : TransactionResponse
    {
        private string _MerchantUID;
        private string _CreatedDate;
        private string _Signature;
        private List<DeviceLicenseAlloc> _DeviceLicenseAllocs;
        public DeviceLicenseFindResponse()
        {
        }
        public string MerchantUID
        {
            get { return _MerchantUID; }
            set { _MerchantUID = value; }
        }
        public string CreatedDate
        {
            get { return _CreatedDate; }
            set { _CreatedDate = value; }
        }
        public string Signature
        {
            get { return _Signature; }
            set { _Signature = value; }
        }
        public List<DeviceLicenseAlloc> DeviceLicenseAllocs
        {
            get { return _DeviceLicenseAllocs; }
            set { _DeviceLicenseAllocs = value; }
        }
    }
    #endregion
}
