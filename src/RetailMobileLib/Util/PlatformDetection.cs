/*
 * Wraps the platform-type string from PInvoke.GetPlatformType in two boolean checks, one for each
 * device kind.
 */
namespace RetailMobileLib.Util
{
    /// <summary>
    /// Class that detects the platform and provides utility methods around the platform.
    /// </summary>
    internal class PlatformDetection
    {
        /// <summary>
        /// Method that detects if the current device is a smartphone.
        /// </summary>
        /// <returns>True if the current device is a smartphone.</returns>
        public static bool IsSmartphone()
        {
            // An exact, case-sensitive comparison; any other value, including a differently cased
            // one, returns false.
            return PInvoke.GetPlatformType() == "SmartPhone";
        }

        /// <summary>
        /// Method that detects if the current device is a Pocket PC.
        /// </summary>
        /// <returns>True if the current device is a Pocket PC.</returns>
        public static bool IsPocketPC()
        {
            // Uses the same exact comparison, so a device can match at most one of these two
            // checks.
            return PInvoke.GetPlatformType() == "PocketPC";
        }
    }
}
