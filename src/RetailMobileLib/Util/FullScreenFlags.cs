/*
 * Bit flags for full-screen display; SwRestore 9 shares bits with ShowTaskbar 1 and HideSipButton
 * 8.
 */
using System;

namespace RetailMobileLib.Util
{
	[FlagsAttribute]
		public enum FullScreenFlags
		{
			SwHide = 0,
			ShowTaskbar = 0x00000001,
			HideTaskbar = 0x00000002,
			ShowSipButton = 0x00000004,
			HideSipButton = 0x00000008,
			SwRestore = 9,
			ShowStartIcon = 0x10,
			HideStartIcon = 0x20
	}


}
