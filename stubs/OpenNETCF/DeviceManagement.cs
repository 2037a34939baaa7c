/*
 * Stand-in for OpenNETCF.WindowsCE.DeviceManagement (OpenNETCF Smart Device Framework). This
 * machine has no device power notifications, so DeviceWake is never raised.
 */
namespace OpenNETCF.WindowsCE
{
    public delegate void DeviceNotification();

    public static class DeviceManagement
    {
        public static event DeviceNotification DeviceWake;
    }
}
