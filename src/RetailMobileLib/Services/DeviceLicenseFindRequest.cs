/*
 * Describes a device license lookup for one merchant, device and app version, with optional
 * paging; its generic base type pairs it with DeviceLicenseFindResponse.
 */
using System.Runtime.CompilerServices;

namespace RetailMobileLib.Services
{
    public class DeviceLicenseFindRequest : TransactionRequest<DeviceLicenseFindResponse>
    {
    private string merchantUID;
        public string MerchantUID
        {
            get { return merchantUID; }
            set { merchantUID = value; }
        }
    private string deviceUID;
        public string DeviceUID
        {
            get { return deviceUID; }
            set { deviceUID = value; }
        }
    private string appName;
        public string AppName
        {
            get { return appName; }
            set { appName = value; }
        }
    /// <summary>
    /// A plain int, so it reads 0 when never set, unlike the nullable paging fields below.
    /// </summary>
    private int appVersion;
        public int AppVersion
        {
            get { return appVersion; }
            set { appVersion = value; }
        }
    private string lastUpdate;
        public string LastUpdate
        {
            get { return lastUpdate; }
            set { lastUpdate = value; }
        }
    /// <summary>
    /// Nullable, so an unset offset stays distinct from an offset of zero.
    /// </summary>
    private int? offset;
        public int? Offset
        {
            get { return offset; }
            set { offset = value; }
        }
        /// <summary>
        /// Alias with no field of its own: setting Max = 50 makes Limit return 50, and setting
        /// Limit changes Max too.
        /// </summary>
        public int? Max
        {
            get { return Limit; }
            set { Limit = value; }
        }
    private int? limit;
        public int? Limit
        {
            get { return limit; }
            set { limit = value; }
        }
    }
}
