/*
 * The licence-key screen: shows this device's id and takes the licence key issued for it. OK
 * stores a key that LicenseUtil verifies against the device id and refuses any other (0611);
 * Cancel closes the screen without a change.
 */
using System;
using System.Windows.Forms;
using RetailMobileLib.License;
using RetailMobileLib.Localization;
using RetailMobileLib.Mobile;
using RetailMobileLib.Util;

namespace RetailMobile
{
    public class LicenseForm : Form
    {
        public static readonly log4net.ILog log = log4net.LogManager.GetLogger("RetailMobile.LicenseForm");

        private Label DeviceIdLabel;
        private TextBox DeviceIdTextBox;
        private Label LicenseKeyLabel;
        private TextBox LicenseKeyTextBox;
        private MainMenu mainMenu1;
        private MenuItem OKMenuItem;
        private MenuItem CancelMenuItem;

        public LicenseForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True when the stored licence key was issued for this device's id.
        /// </summary>
        public static bool IsLicenseKeyValid()
        {
            // Checks the key kept in the global config, so callers can test the licence without
            // showing this form.
            return IsLicenseKeyValid(GlobalConfig.Instance.LicenseKey);
        }

        /// <summary>
        /// A null or empty key fails at once, before the device id is read. Otherwise VerifyHash3
        /// is tried first, and a result from 3 up to 127 accepts the key. If that fails,
        /// VerifyHash2 must return something other than 128 with the Inv module bit set.
        /// </summary>
        protected static bool IsLicenseKeyValid(string key)
        {
            if (string.IsNullOrEmpty(key))
                return false;
            string deviceId = WinAPIs.GetDeviceId();
            byte version = LicenseUtil.VerifyHash3(deviceId, key);
            if (version >= 3 && version < 128)
                return true;
            byte modules = LicenseUtil.VerifyHash2(deviceId, key);
            // For example, a VerifyHash2 result with the Inv bit set passes, while 128 fails even
            // though the bit test alone is not applied to it.
            return modules != 128 && (modules & (byte)LicenseModule.Inv) != 0;
        }

        private void LicenseForm_Load(object sender, EventArgs e)
        {
            Localizer.Instance.ApplyFormResources(this);
            DeviceIdTextBox.Text = WinAPIs.GetDeviceId();
            LicenseKeyTextBox.Text = GlobalConfig.Instance.LicenseKey;
            FullScreen.PrepareFullScreen(this);
        }

        private void OKMenuItem_Click(object sender, EventArgs e)
        {
            // The trimmed text is both what gets checked and what gets stored, so surrounding
            // spaces never reach the config.
            string key = LicenseKeyTextBox.Text.Trim();
            // A refused key leaves the stored key untouched, and the form stays open for another
            // try.
            if (!IsLicenseKeyValid(key))
            {
                log.Info("Licence key refused for device " + WinAPIs.GetDeviceId());
                Messages.OKExclamation("0611");
                return;
            }
            // The config is updated in memory first and then written out, so the file holds the
            // new key before the form reports OK.
            GlobalConfig.Instance.LicenseKey = key;
            GlobalConfig.WriteToFile();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void CancelMenuItem_Click(object sender, EventArgs e)
        {
            // Cancel neither checks nor stores anything.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.DeviceIdLabel = new System.Windows.Forms.Label();
            this.DeviceIdTextBox = new System.Windows.Forms.TextBox();
            this.LicenseKeyLabel = new System.Windows.Forms.Label();
            this.LicenseKeyTextBox = new System.Windows.Forms.TextBox();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.OKMenuItem = new System.Windows.Forms.MenuItem();
            this.CancelMenuItem = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // DeviceIdLabel
            // 
            this.DeviceIdLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.DeviceIdLabel.Location = new System.Drawing.Point(8, 16);
            this.DeviceIdLabel.Name = "DeviceIdLabel";
            this.DeviceIdLabel.Size = new System.Drawing.Size(224, 18);
            this.DeviceIdLabel.Text = "Device Id";
            // 
            // DeviceIdTextBox
            // 
            this.DeviceIdTextBox.Location = new System.Drawing.Point(8, 36);
            this.DeviceIdTextBox.Name = "DeviceIdTextBox";
            this.DeviceIdTextBox.ReadOnly = true;
            this.DeviceIdTextBox.Size = new System.Drawing.Size(224, 21);
            this.DeviceIdTextBox.TabStop = false;
            // 
            // LicenseKeyLabel
            // 
            this.LicenseKeyLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.LicenseKeyLabel.Location = new System.Drawing.Point(8, 72);
            this.LicenseKeyLabel.Name = "LicenseKeyLabel";
            this.LicenseKeyLabel.Size = new System.Drawing.Size(224, 18);
            this.LicenseKeyLabel.Text = "License Key";
            // 
            // LicenseKeyTextBox
            // 
            this.LicenseKeyTextBox.Location = new System.Drawing.Point(8, 92);
            this.LicenseKeyTextBox.Name = "LicenseKeyTextBox";
            this.LicenseKeyTextBox.Size = new System.Drawing.Size(224, 21);
            this.LicenseKeyTextBox.TabIndex = 0;
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.OKMenuItem);
            this.mainMenu1.MenuItems.Add(this.CancelMenuItem);
            // 
            // OKMenuItem
            // 
            this.OKMenuItem.Text = "OK";
            this.OKMenuItem.Click += new System.EventHandler(this.OKMenuItem_Click);
            // 
            // CancelMenuItem
            // 
            this.CancelMenuItem.Text = "Cancel";
            this.CancelMenuItem.Click += new System.EventHandler(this.CancelMenuItem_Click);
            // 
            // LicenseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.LicenseKeyTextBox);
            this.Controls.Add(this.LicenseKeyLabel);
            this.Controls.Add(this.DeviceIdTextBox);
            this.Controls.Add(this.DeviceIdLabel);
            this.Menu = this.mainMenu1;
            this.Name = "LicenseForm";
            this.Text = "License";
            this.Load += new System.EventHandler(this.LicenseForm_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
