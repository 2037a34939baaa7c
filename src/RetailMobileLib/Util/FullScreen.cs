/*
 * Runs a form full screen on Windows Mobile: the form fills the screen while it is active, and the
 * task bar, input panel button and start icon are hidden until it is deactivated.
 */
using System.Windows.Forms;

namespace RetailMobileLib.Util
{
    public class FullScreen
    {
        /// <summary>
        /// Called from a form's Load: the form will fill the screen.
        /// </summary>
        public static void PrepareFullScreen(Form form)
        {
            form.WindowState = FormWindowState.Maximized;
        }

        public static void StartFullScreen(Form form)
        {
            PInvoke.SHFullScreen(form.Handle, (int)(FullScreenFlags.HideTaskbar | FullScreenFlags.HideSipButton | FullScreenFlags.HideStartIcon));
        }

        public static void StopFullScreen(Form form)
        {
            PInvoke.SHFullScreen(form.Handle, (int)(FullScreenFlags.ShowTaskbar | FullScreenFlags.ShowSipButton | FullScreenFlags.ShowStartIcon));
        }
    }
}
