using RetailMobileLib.Services;

namespace RetailMobileLib.Services
{
    /// <summary>
    /// The request to Save the DeviceSettings in the backend.
    /// </summary>
    public class DeviceSettingsSaveRequest : TransactionRequest<DeviceSettingsSaveResponse>
    {
        public DeviceSettings DeviceSettings { get; set; }
    }
}
