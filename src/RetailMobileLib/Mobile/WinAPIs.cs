/*
 * Reads device information on Windows CE through coredll P/Invoke: the platform type, the OEM
 * string, a MAC address and several forms of device identifier. GetDeviceId tries the HAL UUID
 * ioctl first, then GetDeviceUniqueID, and caches the first non-null result in a static field. A
 * total miss returns a message string that is not cached, so later calls try again. Most ID
 * readers render bytes as uppercase hex and pass them through FormatDeviceId, which groups digits
 * by four with dashes and pads with zeros.
 */
using System;
using System.Data;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using OpenNETCF.Net.NetworkInformation;

namespace RetailMobileLib.Mobile {
	public class WinAPIs {

		/// <summary>
		/// Written only by GetDeviceId after a successful lookup, so later calls skip the native
		/// calls.
		/// </summary>
		private static string s_UniqueDeviceID = null;

		// WinAPI internal constants
		internal const Int32 SPI_GETPLATFORMTYPE	= 257;
		/// <summary>
		/// Actions passed to SystemParametersInfo by GetPlatform and GetOEMInfo.
		/// </summary>
		internal const Int32 SPI_GETOEMINFO			= 258;
        /// <summary>
        /// Win32 error codes compared against Marshal.GetLastWin32Error after KernelIoControl
        /// reports failure.
        /// </summary>
        private const Int32 ERROR_NOT_SUPPORTED = 50;
        private const Int32 ERROR_INVALID_PARAMETER = 87;
        private const Int32 ERROR_INSUFFICIENT_BUFFER = 122;

        // variables used for HAL calls
        static Int32 FILE_DEVICE_HAL									= 0x101;
        static Int32 FILE_ANY_ACCESS									= 0;
        static Int32 METHOD_BUFFERED									= 0;
        /// <summary>
        /// Computed during static initialization, after the three fields above because static
        /// initializers run in text order; CTL_CODE(0x101, 21, 0, 0) gives 0x01010054, and function
        /// 13 below gives 0x01010034.
        /// </summary>
        static Int32 IOCTL_HAL_GET_DEVICEID								= CTL_CODE(FILE_DEVICE_HAL, 21, METHOD_BUFFERED, FILE_ANY_ACCESS);
        static Int32 IOCTL_HAL_GET_UUID									= CTL_CODE(FILE_DEVICE_HAL, 13, METHOD_BUFFERED, FILE_ANY_ACCESS);



		#region Enumerations

		/// <summary>
		///  Type of operating systems installed on a device
		/// </summary>
		public enum Platform {
			/// <summary>
			/// Chosen by GetPlatform from the OS major version plus the platform-type string.
			/// </summary>
			PocketPC2000		= 0,		// Pocket PC 2000
			PocketPC2002		= 1,		// Pocket PC 2002
			PocketPC2003		= 2,		// Pocket PC 2003
        	Unknown				= 3			// Unknown..
		}

		#endregion Enumerations

		/// <summary>
		/// GetPlatform and GetOEMInfo pass a string pre-filled with spaces and read the answer back
		/// from it up to the first NUL character.
		/// </summary>
		[DllImport("coredll.dll", CharSet = CharSet.Unicode)]
		internal extern static int SystemParametersInfo(int  uiAction, int uiParam, string pvParam, int fWinIni);

        /// <summary>
        /// SetLastError is needed so the ioctl loops can read the failure reason with
        /// Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("coredll.dll", SetLastError=true)]
        private extern static bool KernelIoControl(Int32 IoControlCode, IntPtr InputBuffer,
                                          Int32 InputBufferSize,byte [] OutputBuffer,
                                          Int32 OutputBufferSize,ref Int32 BytesReturned);

        [DllImport("coredll.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Success is judged by the returned byte count in the last argument, not by the return
        /// value.
        /// </summary>
        [DllImport("coredll.dll")]
        private extern static Int32 GetDeviceUniqueID(
                            [In, Out] Byte[] appdata,
                            Int32 cbApplictionData,
                            Int32 dwDeviceIDVersion,
                            [In, Out] Byte[] deviceIDOuput,
                            ref UInt32 pcbDeviceIDOutput);

        /// <summary>
        /// Only static members are offered, so no instances are created.
        /// </summary>
        private WinAPIs() { }


		#region Methods

		/// <summary> Get the type of operating system installed on a device</summary>
		/// <returns> The platform of the devices operating system</returns>
		public static Platform GetPlatform() {
			// Holds 32 spaces; its length is also passed as the buffer size.
			string	platformType = new string((char) 32, 32);
			string  platform	 = string.Empty;

			OperatingSystem os	 = System.Environment.OSVersion;
			int result			 = WinAPIs.SystemParametersInfo(SPI_GETPLATFORMTYPE, platformType.Length, platformType, 0);

			if( result != 0 ) {
				// Keeps only the text before the first NUL the call wrote.
				platform = platformType.Substring(0 , platformType.IndexOf((char)0));	// Trim off the NULL
			}

			// Major 3 gives 2002 when the type reads "PocketPC", otherwise 2000; major 4 gives
			// 2003 only for "PocketPC". If the call failed, platform stays empty, so it never
			// matches "PocketPC".
			if( os.Version.Major == 3 ) {
				if( platform == "PocketPC" ) return Platform.PocketPC2002;
				else						 return Platform.PocketPC2000;
			} else if( os.Version.Major == 4 ) {
				if( platform == "PocketPC" ) return Platform.PocketPC2003;
				else						 return Platform.Unknown;
			}

			return Platform.Unknown;

		}

		/// <summary> Get the OEM Info stored in the device</summary>
		/// <returns> The OEM string configured on the device</returns>
		public static string GetOEMInfo() {
			string	oemType = new string((char) 32, 256);
			StringBuilder builder	 = new StringBuilder(256);

            // A zero result or a missing NUL leaves the builder empty, so the method returns an
            // empty string.
            int result = WinAPIs.SystemParametersInfo(SPI_GETOEMINFO, 256, oemType, 0);

            int nullIndex = oemType.IndexOf((char)0);
            if (result != 0 && nullIndex >= 0) {
                builder.Append(oemType.Substring(0, nullIndex));	// Trim off the NULL
            }

			return builder.ToString();

        }


        #region HAL API


        /// <summary>
        /// Builds a device I/O control code.
        /// </summary>
        public static Int32 CTL_CODE(Int32 deviceType, Int32 function, Int32 method, Int32 access) {
            // Device type fills bits 16 and up, access bits 14–15, function bits 2–13 and method
            // bits 0–1.
            return (Int32)(((deviceType) << 16) | ((access) << 14) | ((function) << 2) | (method));
        }

        /// <summary>
        /// Get the MAC address from network interface on a Windows Mobile device.<br/>
        /// Opennetcf is used to access the networkinterface class.<br/>
        /// </summary>
        /// <returns>MAC Address as string.</returns>
        public static string GetMacAddress() {
            // Returns the first Ethernet or wireless interface that passes the address check, or
            // null when none does.
            INetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
            foreach (INetworkInterface networkInterface in networkInterfaces) {
                // skip compact flash network interface
                if (networkInterface.NetworkInterfaceType == NetworkInterfaceType.Ethernet ||
                    networkInterface.NetworkInterfaceType == NetworkInterfaceType.Wireless80211) {

                    if ("169.254.2.1".Equals(networkInterface.CurrentIpAddress.ToString())) // compact flash interface
                        continue;

                    PhysicalAddress pa = networkInterface.GetPhysicalAddress();
                    byte[] addrBytes = pa.GetAddressBytes();

                    StringBuilder sb = new StringBuilder();
                    // Two uppercase hex digits per byte.
                    for (int i = 0; i < addrBytes.Length; i++) {
                        sb.Append(addrBytes[i].ToString("X2"));
                    }

                    // pad the right side of the string with zeros
                    for (int i = 0; i < 16 - sb.Length; i++) {   // 16 is 8 bytes in hex
                        // Both i and sb.Length grow on each pass, so a 6-byte MAC (12 digits) gets
                        // two passes and 4 zeros, reaching 16 digits.
                        sb.Append("00");
                    }

                    // For example, 001122334455 padded to 0011223344550000 becomes
                    // "0011-2233-4455-0000".
                    return FormatDeviceId(sb.ToString());

                }
            }
            return null;
        }

        public static String GetDeviceId() {
            if (s_UniqueDeviceID != null)
                return s_UniqueDeviceID;

            String id = null;
            // The UUID ioctl takes precedence; GetDeviceUniqueID is tried only when it yields
            // null.
            id = IoctlHalGetUuid();
            if (id == null) {
                id = GetUniqueDeviceID3();
            }
            if (id == null) {
                // Not stored in s_UniqueDeviceID, so the next call repeats both lookups.
                return "No Device Id found.";

            }
            s_UniqueDeviceID = id;
            return s_UniqueDeviceID;
        }

        /// <summary>
        /// IOCTL_HAL_GET_DEVICEID
        /// </summary>
        /// <returns></returns>
        public static String IoctlHalGetDeviceId() {
            // allocate buffer; get required size
            Byte[] outBuff = new Byte[20];	// do not know the size yet!
            Int32 bytesReturned;
            Boolean ok = false;

            Int32 outBuffSize = outBuff.Length;

            // The first four bytes of the output buffer carry its size into the call and, on a
            // size error, the required size back out.
            BitConverter.GetBytes(outBuffSize).CopyTo(outBuff, 0);

            bytesReturned = 0;

            // Repeats until the call succeeds. A size error reallocates to the size the call
            // reported and tries again; not-supported and any other error return null.
            while (!ok) {
                // request information
                if (KernelIoControl(IOCTL_HAL_GET_DEVICEID, System.IntPtr.Zero, 0, outBuff, outBuffSize, ref bytesReturned)) {
                    ok = true;	// success
                }
                else {
                    switch (Marshal.GetLastWin32Error()) {
                        case ERROR_NOT_SUPPORTED:
                            return null;

                        case ERROR_INVALID_PARAMETER:
                        case ERROR_INSUFFICIENT_BUFFER:
                            // Reads the required size the call wrote into the first four bytes of
                            // the old buffer.
                            outBuffSize = BitConverter.ToInt32(outBuff, 0);		// get proper size
                            outBuff = new Byte[outBuffSize];						// allocate a buffer
                            BitConverter.GetBytes(outBuffSize).CopyTo(outBuff, 0);
                            break;

                        default:
                            return null;
                    }
                }
            }

            // get preset ID and platform ID offsets and sizes
            Int32 dwPresetIDOffset = BitConverter.ToInt32(outBuff, 4);
            // With the preset offset above, the four Int32 header fields at bytes 4, 8, 12 and 16
            // locate the preset-ID and platform-ID byte ranges inside outBuff.
            Int32 dwPresetIDSize = BitConverter.ToInt32(outBuff, 8);
            Int32 dwPlatformIDOffset = BitConverter.ToInt32(outBuff, 12);
            Int32 dwPlatformIDSize = BitConverter.ToInt32(outBuff, 16);
            StringBuilder sb = new StringBuilder();

            // concatenate both IDs as HEX, just XOR'ing them, have more randomness in it
            for (Int32 i = dwPresetIDOffset, j = dwPlatformIDOffset; ((i < dwPresetIDOffset + dwPresetIDSize) && (j < dwPlatformIDOffset + dwPlatformIDSize)); ++i, ++j) {
                // Each platform-ID byte is XORed in place with the matching preset-ID byte,
                // stopping at the shorter range. For example, 0x0F with 0xF0 gives 0xFF.
                outBuff[j] = (Byte)(outBuff[j] ^ outBuff[i]);
            }

            // Only the platform range, now holding the XOR result, is turned into hex.
            for (Int32 i = dwPlatformIDOffset; i < (dwPlatformIDOffset + dwPlatformIDSize); ++i) {
                sb.Append(String.Format("{0:X2}", outBuff[i]));
            }

            return FormatDeviceId(sb.ToString());
        }



        /// <summary>
        /// IOCTL_HAL_GET_UUID 
        /// </summary>
        /// <returns></returns>
        public static String IoctlHalGetUuid() {
            // allocate buffer; get required size
            Byte[] outBuff = new Byte[64];	// do not know the size yet!
            Int32 bytesReturned;
            Boolean ok = false;

            Int32 outBuffSize = outBuff.Length;

            BitConverter.GetBytes(outBuffSize).CopyTo(outBuff, 0);

            bytesReturned = 0;

            // Unlike IoctlHalGetDeviceId, any failure returns null right away, with no retry using
            // a larger buffer.
            while (!ok) {
                // request information
                if (KernelIoControl(IOCTL_HAL_GET_UUID, System.IntPtr.Zero, 0, outBuff, outBuffSize, ref bytesReturned)) {
                    ok = true;	// success
                }
                else {
                    switch (Marshal.GetLastWin32Error()) {
                        case ERROR_NOT_SUPPORTED:
                        case ERROR_INVALID_PARAMETER:
                        case ERROR_INSUFFICIENT_BUFFER:
                            return null;

                        default:
                            return null;
                    }
                }
            }

            StringBuilder sb = new StringBuilder();
            // Uses only the bytes the call reports. For example, 16 bytes give 32 digits, or eight
            // groups of four, so FormatDeviceId adds no padding.
            for (Int32 i = 0; i < bytesReturned; i++) {
                sb.Append(outBuff[i].ToString("X2"));
            }
            return FormatDeviceId(sb.ToString());
        }



        /// <summary>
        /// GetDeviceUniqueID
        /// </summary>
        /// <returns></returns>
        public static String GetUniqueDeviceID3() {
            // The application data goes to the native call as ASCII bytes, alongside version 1 and
            // a 20-byte output buffer.
            String appData = "RetailMobileMobile 3.x";
            Byte[] appDataArray = System.Text.Encoding.ASCII.GetBytes(appData);
            Int32 cbApplictionData = appDataArray.Length;
            UInt32 pcbDeviceIDOutput = 20;
            Byte[] deviceIdOutput = new Byte[(Int32)pcbDeviceIDOutput];

            try {
                GetDeviceUniqueID(appDataArray, cbApplictionData, 1, deviceIdOutput, ref pcbDeviceIDOutput);

                // A zero output size counts as failure and falls through to return null.
                if (pcbDeviceIDOutput != 0) {
                    // Print out the ID
                    StringBuilder sb = new StringBuilder();
                    // Emits the whole 20-byte buffer, which is 40 digits, or ten groups of four
                    // with no padding.
                    for (Int32 count = 0; count < deviceIdOutput.Length; count++) {
                        sb.Append(deviceIdOutput[count].ToString("X2"));
                    }
                    return FormatDeviceId(sb.ToString());
                }
            }
            catch (Exception) { }
            // Also reached when the native call throws, because the empty catch swallows it.
            return null;
        }

        public static String GetUniqueDeviceID2() {
            String appData = "RetailMobileMobile 3.x";
            Byte[] appDataArray = System.Text.Encoding.ASCII.GetBytes(appData);
            Int32 cbApplictionData = appDataArray.Length;
            // Only 8 output bytes are requested here.
            UInt32 pcbDeviceIDOutput = 8;
            Byte[] deviceIdOutput = new Byte[(Int32)pcbDeviceIDOutput];

            try {
                GetDeviceUniqueID(appDataArray, cbApplictionData, 1, deviceIdOutput, ref pcbDeviceIDOutput);

                if (pcbDeviceIDOutput != 0) {
                    // Print out the ID
                    StringBuilder sb = new StringBuilder();
                    int temp = 0;
                    // Builds lowercase "aabb-ccdd-eeff-gghh" by hand from the 8 bytes, without
                    // FormatDeviceId.
                    sb.Append(String.Format("{0:x2}", deviceIdOutput[temp++]));  // 0 - 1
                    sb.Append(String.Format("{0:x2}-", deviceIdOutput[temp++]));
                    sb.Append(String.Format("{0:x2}", deviceIdOutput[temp++]));  // - 3
                    sb.Append(String.Format("{0:x2}-", deviceIdOutput[temp++]));
                    sb.Append(String.Format("{0:x2}", deviceIdOutput[temp++]));  // 4-5
                    sb.Append(String.Format("{0:x2}-", deviceIdOutput[temp++]));
                    sb.Append(String.Format("{0:x2}", deviceIdOutput[temp++]));  // 6-7
                    sb.Append(String.Format("{0:x2}", deviceIdOutput[temp++]));
                    return sb.ToString();
                }
            }
            catch (Exception) { }
            return null;
        }

        /// <summary>
        /// Format in groups of four digits, padded to 16 digits
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static String FormatDeviceId(String id) {
            StringBuilder sb = new StringBuilder();

            String s = "";
            // The separator starts empty, so a dash goes before every fourth digit except the
            // first.
            for (Int32 count = 0; count < id.Length; count++) {
                if (count % 4 == 0) sb.Append(s);
                s = "-";
                sb.Append(id[count]);
            }

            // pad the rest of the string if this is 3.x 
            // (tx11 is about 13 and it's annoying not to padd there)
            // 4.x will work most of the time
            if (id.Length < 16 || (id.Length % 4) != 0) {
                // Appends zeros, still grouped by four, until there are at least 16 digits and the
                // count is a multiple of 4. For example, 13 digits "ABCDEFGHIJKLM" become
                // "ABCD-EFGH-IJKL-M000", and 18 digits are padded to 20.
                for (Int32 count = id.Length; count < 16 || count % 4 != 0; count++) {
                    if (count % 4 == 0) sb.Append(s);
                    sb.Append("0");
                }
                
            }

            return sb.ToString();
        }


        #endregion // end hal api

        #endregion Methods

    }
}
