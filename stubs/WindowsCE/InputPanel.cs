/*
 * Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the Windows Mobile soft input panel (SIP).
 * This machine has a keyboard and no SIP: the panel only keeps its Enabled state, raises
 * EnabledChanged when it changes, and takes no room on screen.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel : Component
    {
        private bool enabled;

        public event EventHandler EnabledChanged;

        public InputPanel()
        {
        }

        public InputPanel(IContainer container)
        {
            container.Add(this);
        }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (enabled == value)
                    return;
                enabled = value;
                if (EnabledChanged != null)
                    EnabledChanged(this, EventArgs.Empty);
            }
        }

        public Rectangle Bounds
        {
            get { return Rectangle.Empty; }
        }
    }
}
