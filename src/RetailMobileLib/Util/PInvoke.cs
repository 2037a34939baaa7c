/*
 * Windows CE system calls of the utility classes.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace RetailMobileLib.Util
{
    internal class PInvoke
    {
        private const int SPI_GETPLATFORMTYPE = 257;

        [DllImport("coredll.dll", CharSet = CharSet.Unicode)]
        private static extern int SystemParametersInfo(int uiAction, int uiParam, StringBuilder pvParam, int fWinIni);

        [DllImport("aygshell.dll")]
        internal static extern bool SHFullScreen(IntPtr hwndRequester, int dwState);

        [DllImport("aygshell.dll")]
        internal static extern int SHSetInputContext(IntPtr hwnd, int dwFeature, ref int lpValue);

        /// <summary>
        /// The device's platform type, such as "PocketPC" or "SmartPhone", or "" when unknown.
        /// </summary>
        public static string GetPlatformType()
        {
            StringBuilder platformType = new StringBuilder(64);
            if (SystemParametersInfo(SPI_GETPLATFORMTYPE, platformType.Capacity, platformType, 0) == 0)
                return "";
            return platformType.ToString();
        }
    }
}
