/*
 * Input settings of a text box's window on Windows Mobile.
 */
using System;

namespace RetailMobileLib.Util
{
    public class InputContext
    {
        private const int SHIC_FEATURE_AUTOSUGGEST = 2;

        /// <summary>
        /// Turns the input panel's word suggestions on or off for the window.
        /// </summary>
        public static void SetAutoSuggestion(IntPtr hwnd, bool enable)
        {
            int value = enable ? 1 : 0;
            PInvoke.SHSetInputContext(hwnd, SHIC_FEATURE_AUTOSUGGEST, ref value);
        }
    }
}
