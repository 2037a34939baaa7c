/*
 * Drives the main menu: each handler opens the controller or form for one task, then reactivates
 * the main form so it returns to full screen. Stock counts, item lookup and sync first pass the
 * licence check on App. Sync hands a progress window to DownloadThread, and the notifications held
 * in Notifications are shown only after that window closes. Run starts the message loop on the
 * chosen form, and Close or the Exit button ends it.
 */
using System;
using System.Collections.Generic;
using RetailMobileLib.Services;
using System.Windows.Forms;
using RetailMobileLib;
using RetailMobileLib.Util;
using OpenNETCF.Net;
using RetailMobileLib.Localization;
using Newtonsoft.Json.Linq;

namespace RetailMobile
{
    public class MainFormController : FormController
    {
        #region Fields
        /// <summary>
        /// One shared logger for the class, named after its full type name.
        /// </summary>
        public static readonly log4net.ILog log = log4net.LogManager.GetLogger("RetailMobile.MainFormController");
        /// <summary>
        /// Replaced by a new window on every sync, so it refers only to the latest one.
        /// </summary>
        private ProgressWindow progress;
        private MainForm mainForm;
        /// <summary>
        /// The backslashes make T and the colons literal rather than format specifiers, giving
        /// year-month-day T hour:minute:second followed by the UTC offset, such as +02:00.
        /// </summary>
        public static string DateTimeFormat = "yyyy-MM-dd\\THH\\:mm\\:sszzz";
        #endregion Fields

        #region Properties

        protected string LastNotificationCheckDate { get; set; }

        /// <summary>
        /// Starts as an empty list. ShowNotifications skips a null list and shows nothing for an
        /// empty one.
        /// </summary>
        protected List<Notification> Notifications { get; set; }

        #endregion Properties


        #region Constructors
        public MainFormController(App app)
            : base(app)
        {
            mainForm = new MainFormScalable(this);
            Notifications = new List<Notification>();
            
            System.Drawing.Rectangle screenRect = Screen.PrimaryScreen.Bounds;
            ((Form)mainForm).Dispose();

            // The layout depends on the screen shape: a 240 by 240 screen gets the square form,
            // and a 240 by 320 screen gets the scalable one.
            if (screenRect.Height == screenRect.Width)
            {
                mainForm = new MainFormSquare(this);
            }
            else
            {
                mainForm = new MainFormScalable(this);
            }
        }
        #endregion Constructors

        #region Methods
        public void Activate()
        {
            mainForm.Activate();
        }

        public void Form_Load(object sender, EventArgs e)
        {
            // Fills the form's texts from the current localization resources before the form is
            // first shown.
            Localizer.Instance.ApplyFormResources(mainForm);
        }

        public void PIScan_Click(object sender, EventArgs e)
        {
            // The using block disposes the session controller as soon as ShowPiSessionDialog
            // returns.
            using (ScanSessionFormController controller = new ScanSessionFormController(App))
            {
                controller.ShowPiSessionDialog();
            }

            // Resume full-screen main form
            mainForm.Activate();
        }

        public void ReceivingScan_Click(object sender, EventArgs e)
        {
            using (ScanSessionFormController controller = new ScanSessionFormController(App))
            {
                controller.ShowReceivingSessionDialog();
            }

            // Resume full-screen main form
            mainForm.Activate();
        }


        public void TransferIn_Click(object sender, EventArgs e)
        {
            using (ScanSessionFormController controller = new ScanSessionFormController(App))
            {
                controller.ShowTransferInDialog();
            }

            // Resume full-screen main form
            mainForm.Activate();
        }


        public void TransferOut_Click(object sender, EventArgs e)
        {
            using (ScanSessionFormController controller = new ScanSessionFormController(App))
            {
                controller.ShowTransferOutDialog();
            }

            // Resume full-screen main form
            mainForm.Activate();
        }

        public void GlobalOptionsClick_Click(object sender, EventArgs e)
        {
            ConfigFormController controller = new ConfigFormController(App);
            controller.ShowDialog();

            // Resume full-screen main form
            mainForm.Activate();
        }

        public void ExitButton_Click(object sender, EventArgs e)
        {
            // Asks a yes/no question identified by the message id. Any answer other than Yes
            // leaves the app running.
            DialogResult result = Messages.YesNoQuestion("0314");
            if (result == DialogResult.Yes)
            {
                // The printer's serial port is closed before the main form closes, because closing
                // the form ends the loop that Run started.
                Printer.Instance.CloseSerialPort();
                Close();
            }
        }

        public void InventoryCheckButton_Click(object sender, EventArgs e)
        {
            // Nothing further happens when App.IsLicensed returns false.
            if (!App.IsLicensed())
                return;
            
            InventoryCheckFormController controller = new InventoryCheckFormController(App);
            controller.ShowDialog();

            // Resume full-screen main form
            mainForm.Activate();
        }

        public void InventoryCheckMenu_Click(object sender, EventArgs e)
        {
            // The sender and event arguments are passed as null; the handler never reads them.
            InventoryCheckButton_Click(null, null);    
        }

        public void AboutMenuItem_Click(object sender, EventArgs e)
        {
            using (AboutForm form = new AboutForm())
            {
                form.ShowDialog();
            }
        }

        public void GlobalOptionsButton_Click(object sender, EventArgs e)
        {
            GlobalOptionsClick_Click(null, null);
            // Reapplies the localization resources after the options dialog closes, so the main
            // form reflects any resource change made there.
            Localizer.Instance.ApplyFormResources(mainForm);
        }


        public void InventorySearchButton_Click(object sender, EventArgs e)
        {
            if (!App.IsLicensed())
                return;
            
            using (RetailMobileInv.StyleChooserForm form = new RetailMobileInv.StyleChooserForm())
            {
                form.ShowDialog();
            }
        }

        public void SyncButton_Click(object sender, EventArgs e)
        {
            if (!App.IsLicensed())
                return;
            
            progress = new ProgressWindow();
            progress.SetText("Synchronizing...");
            
            // DownloadThread receives the same progress window that is shown next, so it can
            // report progress to it.
            DownloadThread.Instance.Start(progress);
            // ShowDialog blocks until the progress window is closed, so ShowNotifications runs
            // only after that.
            progress.ShowDialog();
            progress.Dispose();
            ShowNotifications();
        }

        protected void ShowNotifications()
        {
            if (Notifications == null)
                return;

            foreach (Notification notification in Notifications)
            {
                // Shows one modal exclamation box per notification, in list order; each must be
                // dismissed before the next appears.
                MessageBox.Show(notification.Message, notification.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        public void LicenseMenu_Click(object sender, EventArgs e)
        {
            using (LicenseForm form = new LicenseForm())
            {
                form.ShowDialog();
            }

            // Resume full-screen main form
            mainForm.Activate();
        }

        public void Close()
        {
            mainForm.Close();
        }

        public void Run()
        {
            // Blocks until mainForm is closed, which is how Close and the Exit button end the app.
            OpenNETCF.Windows.Forms.Application2.Run((Form)mainForm);
        }

        // NOTE: This does NOT handle expiration, etc.
        public bool IsLicensed()
        {
            GlobalConfig globalConfig = GlobalConfig.Instance;
            // Only the Licensed status counts; every other LicenseStatus value gives false.
            return (globalConfig.Licensed == LicenseStatus.Licensed);
        }        
    }    
    #endregion Methods
}
