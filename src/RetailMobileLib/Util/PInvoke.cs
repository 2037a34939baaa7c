/*
 * Windows CE system calls of the utility classes.
 */
using System;
using System.Runtime.InteropServices;
using RetailMobileLib.Mobile;

namespace RetailMobileLib.Util
{
    internal class PInvoke
    {
        [DllImport("aygshell.dll")]
        internal static extern bool SHFullScreen(IntPtr hwndRequester, int dwState);

        [DllImport("aygshell.dll")]
        internal static extern int SHSetInputContext(IntPtr hwnd, int dwFeature, ref int lpValue);

        /// <summary>
        /// The device's platform type, such as "PocketPC" or "SmartPhone", or "" when unknown.
        /// </summary>
        public static string GetPlatformType()
        {
            string platformType = new string((char)0, 64);
            if (WinAPIs.SystemParametersInfo(WinAPIs.SPI_GETPLATFORMTYPE, platformType.Length, platformType, 0) == 0)
                return "";
            return platformType.Substring(0, platformType.IndexOf((char)0));
        }
    }
}
