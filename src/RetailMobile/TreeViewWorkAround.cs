using System;
using System.Drawing;
using System.Windows.Forms;

namespace RetailMobile
{
    public class TreeViewWorkAround : TreeView
    {
        protected bool handleMouseUp;

        public TreeViewWorkAround()
            : base()
        {
            if (System.Environment.OSVersion.Version.Major >= 5 &&
                System.Environment.OSVersion.Version.Minor >= 2 &&
                System.Environment.OSVersion.Version.Build >= 21234)
            {
                handleMouseUp = true;
            }
            else
            {
                handleMouseUp = false;
            }

            // Hook the left mouse button up message (WM_LBUTTONUP).
            if (handleMouseUp)
                WndProcHooker.HookWndProc(this, new WndProcHooker.WndProcCallback(
                        WM_LButtonUp_Handler), 0x0202u);
        }

        // override the OnMouseUp, just so we can cancel it
        // in the event that we are running on PocketPC or
        // SmartPhone. 
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (handleMouseUp == false)
                base.OnMouseUp(e);
        }

        protected int WM_LButtonUp_Handler(IntPtr hwnd, uint msg,
                uint wParam, int lParam, ref bool handled)
        {
            // somewhat crude workaround for a problem with
            // captures in the .NET Windows Forms library: Remove
            // capture from *any* other windows handle, so that
            // the MouseMove/MouseUp/MouseDown events get sent to
            // the TreeView, instead of to its child window.
            this.Capture = false;

            // cause a 'mouse up' event to be sent to the Treeview
            Point pt = Win32.LParamToPoint(lParam);
            if (ClientRectangle.Contains(pt.X, pt.Y))
            {
                base.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0));
            }

            handled = true;
            return 0; // 0 = return value of WndProc, which we're handling
        }
    }
}
