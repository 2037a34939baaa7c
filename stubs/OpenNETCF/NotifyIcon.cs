/*
 * Stand-in for OpenNETCF.Windows.Forms.NotifyIcon (OpenNETCF Smart Device Framework), which is not
 * available off Windows CE: hands on to System.Windows.Forms.NotifyIcon.
 */
using System;
using System.Drawing;

namespace OpenNETCF.Windows.Forms
{
    public class NotifyIcon : IDisposable
    {
        private readonly System.Windows.Forms.NotifyIcon icon = new System.Windows.Forms.NotifyIcon();

        public event EventHandler Click
        {
            add { icon.Click += value; }
            remove { icon.Click -= value; }
        }

        public Icon Icon
        {
            get { return icon.Icon; }
            set { icon.Icon = value; }
        }

        public string Text
        {
            get { return icon.Text; }
            set { icon.Text = value; }
        }

        public bool Visible
        {
            get { return icon.Visible; }
            set { icon.Visible = value; }
        }

        public void Dispose()
        {
            icon.Dispose();
        }
    }
}
