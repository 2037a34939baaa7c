/*
 * Describes removing one device for a merchant and app version; its generic base type pairs it
 * with DeviceRemoveResponse, and it has no paging fields.
 */
using System.Runtime.CompilerServices;

namespace RetailMobileLib.Services
{
    public class DeviceRemoveRequest : TransactionRequest<DeviceRemoveResponse>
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
    /// Reads 0 when the caller never sets it.
    /// </summary>
    private int appVersion;
        public int AppVersion
        {
            get { return appVersion; }
            set { appVersion = value; }
        }
    }
}
