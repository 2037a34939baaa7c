/*
 * Shows the program's name, version and this device's id; OK closes it.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using RetailMobileLib.Localization;
using RetailMobileLib.Mobile;
using RetailMobileLib.Util;

namespace RetailMobile
{
    public class AboutForm : Form
    {
        private Label NameLabel;
        private Label VersionLabel;
        private Label DeviceIdLabel;
        private Label VersionValueLabel;
        private Label DeviceIdValueLabel;
        private MainMenu mainMenu1;
        private MenuItem OKMenuItem;

        public AboutForm()
        {
            InitializeComponent();
            // These calls come before the Load handler applies the form resources, so the two
            // labels that show run-time values are marked before those resources are applied.
            Localizer.MakeNonLocalizable(VersionValueLabel);
            Localizer.MakeNonLocalizable(DeviceIdValueLabel);
        }

        private void AboutForm_Load(object sender, EventArgs e)
        {
            Localizer.Instance.ApplyFormResources(this);
            VersionValueLabel.Text = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            DeviceIdValueLabel.Text = WinAPIs.GetDeviceId();
            // The form is made full screen only after every text is set, the same order the
            // licence and login screens use.
            FullScreen.PrepareFullScreen(this);
        }

        private void OKMenuItem_Click(object sender, EventArgs e)
        {
            // Setting DialogResult lets a caller of ShowDialog read OK once Close returns.
            DialogResult = DialogResult.OK;
            Close();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.NameLabel = new System.Windows.Forms.Label();
            this.VersionLabel = new System.Windows.Forms.Label();
            this.VersionValueLabel = new System.Windows.Forms.Label();
            this.DeviceIdLabel = new System.Windows.Forms.Label();
            this.DeviceIdValueLabel = new System.Windows.Forms.Label();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.OKMenuItem = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // NameLabel
            // 
            this.NameLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.NameLabel.Location = new System.Drawing.Point(8, 16);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new System.Drawing.Size(224, 24);
            this.NameLabel.Text = "RetailMobile Inventory";
            // 
            // VersionLabel
            // 
            this.VersionLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.VersionLabel.Location = new System.Drawing.Point(8, 56);
            this.VersionLabel.Name = "VersionLabel";
            this.VersionLabel.Size = new System.Drawing.Size(224, 18);
            this.VersionLabel.Text = "Version";
            // 
            // VersionValueLabel
            // 
            this.VersionValueLabel.Location = new System.Drawing.Point(8, 76);
            this.VersionValueLabel.Name = "VersionValueLabel";
            this.VersionValueLabel.Size = new System.Drawing.Size(224, 18);
            // 
            // DeviceIdLabel
            // 
            this.DeviceIdLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.DeviceIdLabel.Location = new System.Drawing.Point(8, 104);
            this.DeviceIdLabel.Name = "DeviceIdLabel";
            this.DeviceIdLabel.Size = new System.Drawing.Size(224, 18);
            this.DeviceIdLabel.Text = "Device Id";
            // 
            // DeviceIdValueLabel
            // 
            this.DeviceIdValueLabel.Location = new System.Drawing.Point(8, 124);
            this.DeviceIdValueLabel.Name = "DeviceIdValueLabel";
            this.DeviceIdValueLabel.Size = new System.Drawing.Size(224, 36);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.OKMenuItem);
            // 
            // OKMenuItem
            // 
            this.OKMenuItem.Text = "OK";
            this.OKMenuItem.Click += new System.EventHandler(this.OKMenuItem_Click);
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.DeviceIdValueLabel);
            this.Controls.Add(this.DeviceIdLabel);
            this.Controls.Add(this.VersionValueLabel);
            this.Controls.Add(this.VersionLabel);
            this.Controls.Add(this.NameLabel);
            this.Menu = this.mainMenu1;
            this.Name = "AboutForm";
            this.Text = "About";
            this.Load += new System.EventHandler(this.AboutForm_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
