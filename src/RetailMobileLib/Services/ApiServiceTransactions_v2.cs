using Newtonsoft.Json.Linq;
using RetailMobileLib.Util;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace RetailMobileLib.Services
{
    #region JSON Deserialization

    public class DynamicViewJsonCreationConverter : JsonCreationConverter<DynamicView>
    {
        protected override DynamicView Create(Type objectType, JObject jsonObject)
        {
            // determine child type to use
            string viewType = (string)jsonObject["Type"];

            switch (viewType)
            {
                case "Table":
                    return new DynamicTableView();

                case "Default":
                    return new DynamicView();

                case "Custom":
                    return new DynamicCustomView();
            }
            return null;
        }
    }
    #endregion

    #region Administration Services V3

    public class DeviceSaveRequest : TransactionRequest<DeviceSaveResponse>
    {
        private List<Device> devices;

        public DeviceSaveRequest()
        {
            Devices = new List<Device>();
        }

        /// <summary>
        // Collection of Devices Saved
        // </summary>
        public List<Device> Devices
        {
            get { return devices; }
            set { devices = value; }
        }
    }

    public class DeviceSaveResponse : TransactionResponse
    {
        private List<Device> devices;

        public DeviceSaveResponse()
        {
            Devices = new List<Device>();
        }

        /// <summary>
        // Collection of devices saved.
        // </summary>
        public List<Device> Devices
        {
            get { return devices; }
            set { devices = value; }
        }
    }

    public class DeviceDeleteRequest : TransactionRequest<DeviceDeleteResponse>
    {
        private List<string> ids;

        /// <summary>
        // Collection of Identifiers
        // </summary>
        public List<string> Ids
        {
            get { return ids; }
            set { ids = value; }
        }
    }

    public class DeviceDeleteResponse : TransactionResponse
    {
    }

    public class DeviceFindResponse : TransactionResponse
    {
        private List<Device> devices;

        public DeviceFindResponse()
        {
            Devices = new List<Device>();
        }

        /// <summary>
        // Collection of devices found.
        // </summary>
        public List<Device> Devices
        {
            get { return devices; }
            set { devices = value; }
        }
    }

    public class DeviceConnectRequest : TransactionRequest<DeviceConnectResponse>
    {
    }

    #endregion

    #region Enterprise Services

    public class EnterpriseLicenseDeallocationRequest : TransactionRequest<EnterpriseLicenseDeallocationResponse>
    {
        private string merchantUid;
        private string deviceUid;
        private string appName;
        private int appVersion;

        /// <summary>
        /// Gets or Sets the merchant identifier.
        /// </summary>
        public string MerchantUID
        {
            get { return merchantUid; }
            set { merchantUid = value; }
        }

        /// <summary>
        /// Gets or Sets the deviceUid
        /// </summary>
        public string DeviceUID
        {
            get { return deviceUid; }
            set { deviceUid = value; }
        }

        /// <summary>
        /// Gets or Sets the appName
        /// </summary>
        public string AppName
        {
            get { return appName; }
            set { appName = value; }
        }

        /// <summary>
        /// Gets or Sets the appVersion
        /// </summary>
        public int AppVersion
        {
            get { return appVersion; }
            set { appVersion = value; }
        }
    }

    public class EnterpriseLicenseDeallocationResponse : TransactionResponse
    {
        private string merchantUid;
        private bool removed;

        /// <summary>
        /// Gets or Sets the merchant identifier.
        /// </summary>
        public string MerchantUID
        {
            get { return merchantUid; }
            set { merchantUid = value; }
        }

        /// <summary>
        /// Gets or Sets whether or not the activation has been sucessfully removed.
        /// </summary>
        public bool Removed
        {
            get { return removed; }
            set { removed = value; }
        }
    }

    public class EnterpriseDeviceFindRequest : TransactionRequest<EnterpriseDeviceFindResponse>
    {
        private string merchantUid;

        /// <summary>
        /// Gets or Sets the merchant identifier.
        /// </summary>
        public string MerchantUID
        {
            get { return merchantUid; }
            set { merchantUid = value; }
        }
    }

    public class EnterpriseDeviceFindResponse : TransactionResponse
    {
        private string merchantUid;
        private List<DeviceLicenseAlloc> deviceLicenseAllocs;

        public EnterpriseDeviceFindResponse()
        {
            DeviceLicenseAllocs = new List<DeviceLicenseAlloc>();
        }

        /// <summary>
        /// Gets or Sets the merchant identifier.
        /// </summary>
        public string MerchantUID
        {
            get { return merchantUid; }
            set { merchantUid = value; }
        }

        /// <summary>
        /// Gets or Sets the device license allocations.
        /// </summary>
        public List<DeviceLicenseAlloc> DeviceLicenseAllocs
        {
            get { return deviceLicenseAllocs; }
            set { deviceLicenseAllocs = value; }
        }

    }

    public class EnterpriseLicensesFindRequest : TransactionRequest<EnterpriseLicensesFindResponse>
    {
        private string merchantUid;

        /// <summary>
        /// Gets or Sets the merchant identifier.
        /// </summary>
        public string MerchantUID
        {
            get { return merchantUid; }
            set { merchantUid = value; }
        }
    }
    #endregion
}
