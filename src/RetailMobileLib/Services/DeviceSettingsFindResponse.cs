/*
 * Holds the result of a DeviceSettings find. The constructor starts DeviceSettings as an empty
 * list, so a response with no matches has zero items and is not null unless a caller replaces it.
 */
using System.Collections.Generic;
using RetailMobileLib.Services;

namespace RetailMobileLib.Services
{
    /// <summary>
    /// Encapsulates the find response for DeviceSettings
    /// </summary>
    public class DeviceSettingsFindResponse : TransactionResponse
    {
        #region Constructors
        public DeviceSettingsFindResponse()
        {
            this.DeviceSettings = new List<DeviceSettings>();
        }
        #endregion
        #region Public Properties
        public List<DeviceSettings> DeviceSettings { get; set; }
        #endregion
    }
}
