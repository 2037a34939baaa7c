/*
 * Keeps the spacer panel of the active form as tall as the soft input panel, so the input panel
 * never covers the form's fields. Each form registers its spacer when it is activated.
 */
using System;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace RetailMobile
{
    public class InputPanelManager
    {
        private static InputPanelManager instance;

        private readonly InputPanel inputPanel;
        private Panel spacer;

        protected InputPanelManager()
        {
            inputPanel = new InputPanel();
            inputPanel.EnabledChanged += new EventHandler(InputPanel_EnabledChanged);
        }

        public static InputPanelManager Instance
        {
            get
            {
                if (instance == null)
                    instance = new InputPanelManager();
                return instance;
            }
        }

        public void Register(Panel spacer)
        {
            this.spacer = spacer;
            UpdateSpacer();
        }

        private void InputPanel_EnabledChanged(object sender, EventArgs e)
        {
            UpdateSpacer();
        }

        private void UpdateSpacer()
        {
            if (spacer == null || spacer.IsDisposed)
                return;
            spacer.Visible = inputPanel.Enabled;
            spacer.Height = inputPanel.Bounds.Height;
        }
    }
}
