/*
 * The stock request screen of an item. Its caller passes it nothing, so it shows no item; Back
 * closes it.
 */
using System;
using System.Windows.Forms;
using RetailMobileLib.Localization;
using RetailMobileLib.Util;

namespace RetailMobileInv
{
    public class StockRequestForm : Form
    {
        private MainMenu mainMenu1;
        private MenuItem BackMenuItem;

        public StockRequestForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Localization is applied when the form loads, before the full-screen setup.
        /// </summary>
        private void StockRequestForm_Load(object sender, EventArgs e)
        {
            Localizer.Instance.ApplyFormResources(this);
            FullScreen.PrepareFullScreen(this);
        }

        private void BackMenuItem_Click(object sender, EventArgs e)
        {
            // Cancel is the only result this screen ever returns to a caller that uses ShowDialog.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// ControlBox is off, so the Back menu item is the only way out that the form itself
        /// provides.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.BackMenuItem = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.BackMenuItem);
            this.BackMenuItem.Text = "Back";
            this.BackMenuItem.Click += new System.EventHandler(this.BackMenuItem_Click);
            // 
            // StockRequestForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Menu = this.mainMenu1;
            this.Name = "StockRequestForm";
            this.Text = "Stock Request";
            this.Load += new System.EventHandler(this.StockRequestForm_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
