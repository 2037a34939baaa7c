/*
 * Lets a control handle chosen window messages itself: a hooked message goes to the callback
 * first, and on to the control's own window procedure only when the callback leaves it unhandled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RetailMobile
{
    public class WndProcHooker
    {
        public delegate int WndProcCallback(IntPtr hwnd, uint msg, uint wParam, int lParam, ref bool handled);

        private static readonly Dictionary<Control, HookedWindow> hooks = new Dictionary<Control, HookedWindow>();

        public static void HookWndProc(Control ctl, WndProcCallback callback, uint msg)
        {
            HookedWindow hook;
            if (!hooks.TryGetValue(ctl, out hook))
            {
                hook = new HookedWindow(ctl);
                hooks.Add(ctl, hook);
            }
            hook.Callbacks[msg] = callback;
        }

        private class HookedWindow : NativeWindow
        {
            public readonly Dictionary<uint, WndProcCallback> Callbacks = new Dictionary<uint, WndProcCallback>();

            public HookedWindow(Control ctl)
            {
                if (ctl.IsHandleCreated)
                    AssignHandle(ctl.Handle);
                ctl.HandleCreated += delegate { AssignHandle(ctl.Handle); };
                ctl.HandleDestroyed += delegate { ReleaseHandle(); };
                ctl.Disposed += delegate { hooks.Remove(ctl); };
            }

            protected override void WndProc(ref Message m)
            {
                WndProcCallback callback;
                if (Callbacks.TryGetValue((uint)m.Msg, out callback))
                {
                    bool handled = false;
                    int result = callback(m.HWnd, (uint)m.Msg, (uint)m.WParam.ToInt64(), (int)m.LParam.ToInt64(), ref handled);
                    if (handled)
                    {
                        m.Result = new IntPtr(result);
                        return;
                    }
                }
                base.WndProc(ref m);
            }
        }
    }

    public class Win32
    {
        /// <summary>
        /// The point packed into a mouse message's lParam: x in the low word, y in the high word.
        /// </summary>
        public static Point LParamToPoint(int lParam)
        {
            return new Point((short)(lParam & 0xFFFF), (short)((lParam >> 16) & 0xFFFF));
        }
    }
}
