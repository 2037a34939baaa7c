/*
 * Asks for the user name and password of the store server's administrator before a licence is
 * allocated or released. OK and Cancel close the form with that result.
 */
using System;
using System.Windows.Forms;
using RetailMobileLib.Localization;
using RetailMobileLib.Util;

namespace RetailMobile
{
    public class LoginForm : Form
    {
        private Label UserNameLabel;
        private TextBox UserNameTextBox;
        private Label PasswordLabel;
        private TextBox PasswordTextBox;
        private MainMenu mainMenu1;
        private MenuItem OKMenuItem;
        private MenuItem CancelMenuItem;

        public LoginForm()
        {
            InitializeComponent();
        }

        private void LoginForm_Load(object sender, EventArgs e)
        {
            Localizer.Instance.ApplyFormResources(this);
            FullScreen.PrepareFullScreen(this);
        }

        /// <summary>
        /// OK does no checks: any entry, empty fields included, closes the form with OK.
        /// </summary>
        private void OKMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Cancel closes the form with Cancel and leaves the entered texts unread.
        /// </summary>
        private void CancelMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The user name box has tab index 0 and the password box tab index 1. The password box
        /// masks each character with '*'.
        /// </summary>
        private void InitializeComponent()
        {
            this.UserNameLabel = new System.Windows.Forms.Label();
            this.UserNameTextBox = new System.Windows.Forms.TextBox();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.PasswordTextBox = new System.Windows.Forms.TextBox();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.OKMenuItem = new System.Windows.Forms.MenuItem();
            this.CancelMenuItem = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // UserNameLabel
            // 
            this.UserNameLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.UserNameLabel.Location = new System.Drawing.Point(8, 16);
            this.UserNameLabel.Name = "UserNameLabel";
            this.UserNameLabel.Size = new System.Drawing.Size(224, 18);
            this.UserNameLabel.Text = "User Name";
            // 
            // UserNameTextBox
            // 
            this.UserNameTextBox.Location = new System.Drawing.Point(8, 36);
            this.UserNameTextBox.Name = "UserNameTextBox";
            this.UserNameTextBox.Size = new System.Drawing.Size(224, 21);
            this.UserNameTextBox.TabIndex = 0;
            // 
            // PasswordLabel
            // 
            this.PasswordLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.PasswordLabel.Location = new System.Drawing.Point(8, 72);
            this.PasswordLabel.Name = "PasswordLabel";
            this.PasswordLabel.Size = new System.Drawing.Size(224, 18);
            this.PasswordLabel.Text = "Password";
            // 
            // PasswordTextBox
            // 
            this.PasswordTextBox.Location = new System.Drawing.Point(8, 92);
            this.PasswordTextBox.Name = "PasswordTextBox";
            this.PasswordTextBox.PasswordChar = '*';
            this.PasswordTextBox.Size = new System.Drawing.Size(224, 21);
            this.PasswordTextBox.TabIndex = 1;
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
            // LoginForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.PasswordTextBox);
            this.Controls.Add(this.PasswordLabel);
            this.Controls.Add(this.UserNameTextBox);
            this.Controls.Add(this.UserNameLabel);
            this.Menu = this.mainMenu1;
            this.Name = "LoginForm";
            this.Text = "Login";
            this.Load += new System.EventHandler(this.LoginForm_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
