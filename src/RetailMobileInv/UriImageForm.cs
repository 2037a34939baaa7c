/*
 * Shows the image found at a uri, fetched from the store server when the form loads; the label
 * above it shows DescLabelText. An image that cannot be fetched is told (0770) and the form stays
 * empty. Back closes it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using RetailMobile;
using RetailMobileLib.Localization;
using RetailMobileLib.Util;

namespace RetailMobileInv
{
    public class UriImageForm : Form
    {
        public static readonly log4net.ILog log = log4net.LogManager.GetLogger("RetailMobileInv.UriImageForm");

        private Label DescLabel;
        private PictureBox ImagePictureBox;
        private MainMenu mainMenu1;
        private MenuItem BackMenuItem;

        private Uri uri;

        public UriImageForm()
        {
            InitializeComponent();
            Localizer.MakeNonLocalizable(DescLabel);
        }

        public Uri Uri
        {
            get { return uri; }
            set { uri = value; }
        }

        public string DescLabelText
        {
            get { return DescLabel.Text; }
            set { DescLabel.Text = value; }
        }

        /// <summary>
        /// Runs when the form first shows. The whole response body is copied into memory before the
        /// bitmap is built. Any failure is logged with the uri and shown as message 0770 with the
        /// exception text, and the picture box stays empty. Failures include a null Uri, a failed
        /// request and data that is not an image.
        /// </summary>
        private void UriImageForm_Load(object sender, EventArgs e)
        {
            Localizer.Instance.ApplyFormResources(this);
            FullScreen.PrepareFullScreen(this);
            try
            {
                MemoryStream image = new MemoryStream();
                // The response and its body stream are disposed as soon as the copy ends, so no
                // connection stays open while the image is shown.
                using (HttpWebResponse response = HttpUtil.Get(uri.ToString()))
                using (Stream body = response.GetResponseStream())
                {
                    body.CopyTo(image);
                }
                ImagePictureBox.Image = new Bitmap(image);
            }
            catch (Exception ex)
            {
                log.Error("Image " + uri, ex);
                Messages.OKExclamation("0770", ex.Message);
            }
        }

        private void BackMenuItem_Click(object sender, EventArgs e)
        {
            // Cancel is the only result this form sets, so a caller that shows it as a dialog sees
            // Cancel after Back.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // The form disposes the bitmap it built in Load. The image is null when loading
            // failed, so nothing is disposed then.
            if (disposing && ImagePictureBox.Image != null)
                ImagePictureBox.Image.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.DescLabel = new System.Windows.Forms.Label();
            this.ImagePictureBox = new System.Windows.Forms.PictureBox();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.BackMenuItem = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // DescLabel
            // 
            this.DescLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.DescLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.DescLabel.Name = "DescLabel";
            this.DescLabel.Size = new System.Drawing.Size(240, 20);
            // 
            // ImagePictureBox
            // 
            this.ImagePictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ImagePictureBox.Name = "ImagePictureBox";
            this.ImagePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.BackMenuItem);
            this.BackMenuItem.Text = "Back";
            this.BackMenuItem.Click += new System.EventHandler(this.BackMenuItem_Click);
            // 
            // UriImageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.ImagePictureBox);
            this.Controls.Add(this.DescLabel);
            this.Menu = this.mainMenu1;
            this.Name = "UriImageForm";
            this.Text = "Image";
            this.Load += new System.EventHandler(this.UriImageForm_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
