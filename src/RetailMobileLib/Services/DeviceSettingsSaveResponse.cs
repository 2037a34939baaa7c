/*
 * Carries the DeviceSettings back as the typed response of DeviceSettingsSaveRequest.
 */
using RetailMobileLib.Services;

namespace RetailMobileLib.Services
{
    public class DeviceSettingsSaveResponse : TransactionResponse
    {
        public DeviceSettings DeviceSettings { get; set; }
    }
}
