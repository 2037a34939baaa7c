/*
 * Main menu form that lays out a column of function buttons plus a Menu of Options, About and
 * Exit, and hands every click, load and close straight to the MainFormController given to the
 * constructor. The constructor builds the controls before storing the controller, then tries to
 * read an icon file to show a tray icon whose tap re-activates the form. If that file or the icon
 * setup fails, notifyIcon stays null. Activated and Deactivate switch full-screen mode on and off
 * through the shared isActive flag. The explicit MainForm members let the controller close or
 * activate this form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RetailMobile
{
	public class MainFormSquare : System.Windows.Forms.Form, RetailMobile.MainForm
	{
        private System.Windows.Forms.MenuItem MenuMenu;
        private System.Windows.Forms.MenuItem ExitMenu;
        private System.Windows.Forms.Button PIButton;
        private System.Windows.Forms.Button TransferButton;
        private System.Windows.Forms.Button InventoryCheckButton;
        private System.Windows.Forms.MenuItem AboutMenu;
        private System.Windows.Forms.Button ReceivingButton;
        private System.Windows.Forms.Button TransferOutButton;
        private System.Windows.Forms.MainMenu MainMenu;
        private MainFormController mainFormController;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.Button SyncButton;
        private System.Windows.Forms.Button InventorySearchButton;
        private System.Windows.Forms.MenuItem OptionsMenu;
        protected OpenNETCF.Windows.Forms.NotifyIcon notifyIcon;
        /// <summary>
        /// Starts false, so the first activation enters full screen; the flag keeps StartFullScreen
        /// and StopFullScreen to one call per real change of state.
        /// </summary>
        private bool isActive = false;

        public MainFormSquare(MainFormController mainFormController)
            : base()
        {
            InitializeComponent();

            this.mainFormController = mainFormController;

            System.Drawing.Icon formIcon = null;

            try
            {
                // Any exception here, such as a missing or unreadable file, is swallowed and
                // formIcon stays null, so no tray icon is created. The using block closes the
                // stream once the Icon has been built.
                using (System.IO.FileStream iconStream = new System.IO.FileStream(@"\Windows\Barcode.ico", System.IO.FileMode.Open))
                    formIcon = new System.Drawing.Icon(iconStream);
            }
            catch (Exception e)
            {
            }

            if (formIcon != null)
            {
                try
                {
                    notifyIcon = new OpenNETCF.Windows.Forms.NotifyIcon();
                    notifyIcon.Icon = formIcon;
                    notifyIcon.Text = "Retail Mobile Inventory";
                    notifyIcon.Click += new EventHandler(this.notifyIcon_Click);
                    notifyIcon.Visible = true;
                    // With its finalizer suppressed, the tray icon is released only by the
                    // explicit Dispose calls in ExitMenu_Click and Dispose(bool).
                    GC.SuppressFinalize(notifyIcon);
                }
                catch (Exception e)
                {
                }
            }
        }

        protected void notifyIcon_Click(object s, EventArgs e)
        {
            this.Activate();
        }

        protected override void Dispose(bool disposing)
        {
            // notifyIcon is null whenever the icon file could not be loaded.
            if (disposing && this.notifyIcon != null)
            {
                this.notifyIcon.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Buttons sit at x=32 and are 26 pixels apart, with tab order running top to bottom:
        /// PIButton at y=3, Receiving at 29, and so on down to Sync at 159. Sync's bottom edge,
        /// 159+20=179, fits inside the 188-high client area.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFormSquare));
            this.MainMenu = new System.Windows.Forms.MainMenu();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.MenuMenu = new System.Windows.Forms.MenuItem();
            this.OptionsMenu = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.AboutMenu = new System.Windows.Forms.MenuItem();
            this.ExitMenu = new System.Windows.Forms.MenuItem();
            this.PIButton = new System.Windows.Forms.Button();
            this.TransferButton = new System.Windows.Forms.Button();
            this.InventoryCheckButton = new System.Windows.Forms.Button();
            this.ReceivingButton = new System.Windows.Forms.Button();
            this.TransferOutButton = new System.Windows.Forms.Button();
            this.SyncButton = new System.Windows.Forms.Button();
            this.InventorySearchButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // MainMenu
            // 
            this.MainMenu.MenuItems.Add(this.menuItem2);
            this.MainMenu.MenuItems.Add(this.MenuMenu);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "";
            // 
            // MenuMenu
            // 
            this.MenuMenu.MenuItems.Add(this.OptionsMenu);
            this.MenuMenu.MenuItems.Add(this.menuItem3);
            this.MenuMenu.MenuItems.Add(this.AboutMenu);
            this.MenuMenu.MenuItems.Add(this.ExitMenu);
            this.MenuMenu.Text = "Menu";
            this.MenuMenu.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // OptionsMenu
            // 
            this.OptionsMenu.Text = "Options...";
            this.OptionsMenu.Click += new System.EventHandler(this.OptionsMenu_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "-";
            // 
            // AboutMenu
            // 
            this.AboutMenu.Text = "About";
            this.AboutMenu.Click += new System.EventHandler(this.AboutMenuItem_Click);
            // 
            // ExitMenu
            // 
            this.ExitMenu.Text = "Exit";
            this.ExitMenu.Click += new System.EventHandler(this.ExitMenu_Click);
            // 
            // PIButton
            // 
            this.PIButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.PIButton.Location = new System.Drawing.Point(32, 3);
            this.PIButton.Name = "PIButton";
            this.PIButton.Size = new System.Drawing.Size(176, 20);
            this.PIButton.TabIndex = 0;
            this.PIButton.Text = "Physical Inventory";
            this.PIButton.Click += new System.EventHandler(this.PIScan_Click);
            // 
            // TransferButton
            // 
            this.TransferButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.TransferButton.Location = new System.Drawing.Point(32, 55);
            this.TransferButton.Name = "TransferButton";
            this.TransferButton.Size = new System.Drawing.Size(176, 20);
            this.TransferButton.TabIndex = 2;
            this.TransferButton.Text = "Transfer In";
            this.TransferButton.Click += new System.EventHandler(this.TransferIn_Click);
            // 
            // InventoryCheckButton
            // 
            this.InventoryCheckButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.InventoryCheckButton.Location = new System.Drawing.Point(32, 107);
            this.InventoryCheckButton.Name = "InventoryCheckButton";
            this.InventoryCheckButton.Size = new System.Drawing.Size(176, 20);
            this.InventoryCheckButton.TabIndex = 4;
            this.InventoryCheckButton.Text = "Inventory Check";
            this.InventoryCheckButton.Click += new System.EventHandler(this.InventoryCheckButton_Click);
            // 
            // ReceivingButton
            // 
            this.ReceivingButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.ReceivingButton.Location = new System.Drawing.Point(32, 29);
            this.ReceivingButton.Name = "ReceivingButton";
            this.ReceivingButton.Size = new System.Drawing.Size(176, 20);
            this.ReceivingButton.TabIndex = 1;
            this.ReceivingButton.Text = "Receiving";
            this.ReceivingButton.Click += new System.EventHandler(this.ReceivingScan_Click);
            // 
            // TransferOutButton
            // 
            this.TransferOutButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.TransferOutButton.Location = new System.Drawing.Point(32, 81);
            this.TransferOutButton.Name = "TransferOutButton";
            this.TransferOutButton.Size = new System.Drawing.Size(176, 20);
            this.TransferOutButton.TabIndex = 3;
            this.TransferOutButton.Text = "Transfer Out";
            this.TransferOutButton.Click += new System.EventHandler(this.TransferOut_Click);
            // 
            // SyncButton
            // 
            this.SyncButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.SyncButton.Location = new System.Drawing.Point(32, 159);
            this.SyncButton.Name = "SyncButton";
            this.SyncButton.Size = new System.Drawing.Size(176, 20);
            this.SyncButton.TabIndex = 6;
            this.SyncButton.Text = "Sync";
            this.SyncButton.Click += new System.EventHandler(this.SyncButton_Click);
            // 
            // InventorySearchButton
            // 
            this.InventorySearchButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.InventorySearchButton.Location = new System.Drawing.Point(32, 133);
            this.InventorySearchButton.Name = "InventorySearchButton";
            this.InventorySearchButton.Size = new System.Drawing.Size(176, 20);
            this.InventorySearchButton.TabIndex = 5;
            this.InventorySearchButton.Text = "Inventory Search";
            this.InventorySearchButton.Click += new System.EventHandler(this.InventorySearchButton_Click);
            // 
            // MainFormSquare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(257, 188);
            this.Controls.Add(this.InventorySearchButton);
            this.Controls.Add(this.SyncButton);
            this.Controls.Add(this.TransferOutButton);
            this.Controls.Add(this.ReceivingButton);
            this.Controls.Add(this.InventoryCheckButton);
            this.Controls.Add(this.TransferButton);
            this.Controls.Add(this.PIButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.MainMenu;
            this.Name = "MainFormSquare";
            this.Text = "Retail Mobile Inventory";
            this.Deactivate += new System.EventHandler(this.MainFormSquare_Deactivate);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Activated += new System.EventHandler(this.MainFormSquare_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainFormSquare_Closing);
            this.ResumeLayout(false);

        }


        private void ExitMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The icon is hidden before disposal, and errors are ignored so that the
                // controller's Close below still runs.
                if (this.notifyIcon != null)
                {
                    this.notifyIcon.Visible = false;
                    this.notifyIcon.Dispose();
                }
            }
            catch (Exception ex)
            {
            }

            // The controller also gets Close from MainFormSquare_Closing, so it can be reached
            // through both paths.
            mainFormController.Close();
        }

        /// <summary>
        /// These explicit members call the Form base methods, which gives the controller its way
        /// back into the form.
        /// </summary>
        void MainForm.Close()
        {
            base.Close();
        }
        void MainForm.Activate()
        {
            base.Activate();
        }


        private void menuItem1_Click(object sender, System.EventArgs e) { }

        /// <summary>
        /// The controller's load logic runs before full-screen preparation.
        /// </summary>
        private void Form1_Load(object sender, System.EventArgs e)
        {
            mainFormController.Form_Load(sender, e);
            RetailMobileLib.Util.FullScreen.PrepareFullScreen(this);
        }

        private void PIScan_Click(object sender, System.EventArgs e)
        {
            mainFormController.PIScan_Click(sender, e);
        }
        

        private void ReceivingScan_Click(object sender, System.EventArgs e)
        {
            mainFormController.ReceivingScan_Click(sender, e);
        }


        private void TransferIn_Click(object sender, System.EventArgs e)
        {
            mainFormController.TransferIn_Click(sender, e);
        }


        private void TransferOut_Click(object sender, System.EventArgs e)
        {
            mainFormController.TransferOut_Click(sender, e);
        }


        private void ExitButton_Click(object sender, System.EventArgs e)
        {
            mainFormController.ExitButton_Click(sender, e);
        }
        

        private void InventoryCheckButton_Click(object sender, System.EventArgs e)
        {
            mainFormController.InventoryCheckButton_Click(sender, e);
        }

        private void AboutMenuItem_Click(object sender, System.EventArgs e)
        {
            mainFormController.AboutMenuItem_Click(sender, e);
        }

        private void LicenseMenu_Click(object sender, EventArgs e)
        {
            mainFormController.LicenseMenu_Click(sender, e);
        }

        private void MainFormSquare_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            mainFormController.Close();
        }

        private void MainFormSquare_Deactivate(object sender, EventArgs e)
        {
            // This branch runs only if the form was active, so repeated Deactivate events call
            // StopFullScreen once.
            if (isActive == true)
            {
                isActive = false;
                RetailMobileLib.Util.FullScreen.StopFullScreen(this);
            }
        }

        private void MainFormSquare_Activated(object sender, EventArgs e)
        {
            if (isActive == false)
            {
                isActive = true;
                RetailMobileLib.Util.FullScreen.StartFullScreen(this);
            }
        }

        /// <summary>
        /// The Options menu maps to the controller's global options handler.
        /// </summary>
        private void OptionsMenu_Click(object sender, EventArgs e)
        {
            mainFormController.GlobalOptionsButton_Click(sender, e);
        }

        private void SyncButton_Click(object sender, EventArgs e)
        {
            mainFormController.SyncButton_Click(sender, e);
        }

        private void InventorySearchButton_Click(object sender, EventArgs e)
        {
            mainFormController.InventorySearchButton_Click(sender, e);
        }

    }
}
