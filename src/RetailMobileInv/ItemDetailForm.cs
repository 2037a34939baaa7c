/*
 * Shows one RproItem read-only through itemBindingSource, whose fields feed the text boxes and
 * whose HasImage value turns the image link on or off. From this screen the user can open store
 * quantities, the item image or a stock request, or print a label. The form runs full screen while
 * it is active. It disables the input panel on construction and restores the saved state on
 * deactivation. It reports OK or Cancel through DialogResult to the code that shows it modally.
 */
using System;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using RetailMobile;
using RetailMobileLib.DalvoVel;
using RetailMobileLib.Util;
using RetailMobileLib.Services;
using RetailMobileLib.Mobile;
using RetailMobileLib.Localization;

namespace RetailMobileInv
{
    public class ItemDetailForm : Form
    {
        private MainMenu mainMenu1;
        /// <summary>
        /// Enabled state of the input panel, captured in the constructor just before it is switched
        /// off and written back on every Deactivate.
        /// </summary>
        protected bool inputPanelStatus;
        private InputPanel InputPanel;
        private Panel ContentPanel;
        private MenuItem BackMenu;
        private Panel InputPanelSpacer;
        private Panel panel1;
        private Panel panel3;
        private TextBox Desc2TextBox;
        private TextBox Desc1TextBox;
        private TextBox UpcTextBox;
        private TextBox AluTextBox;
        private TextBox ItemNoTextBox;
        private Splitter splitter1;
        private Panel panel2;
        private Label Desc2Label;
        private Label UpcLabel;
        private Label AluLabel;
        private Label ItemNoLabel;
        private Label Desc1Label;
        private BindingSource itemBindingSource;
        private TextBox PriceTextBox;
        private TextBox AttrTextBox;
        private TextBox SizeTextBox;
        private Label PriceLabel;
        private Label SizeLabel;
        private Label AttrLabel;
        private Panel panel4;
        private TextBox QtyTextBox;
        private Label QtyLabel;
        private Panel panel5;
        private Button button2;
        private Button StyleButton;
        private Button ImageButton;
        private Panel panel6;
        private LinkLabel QtyLinkLabel;
        private TextBox ImageUrlTextBox;
        private LinkLabel ImageLinkLabel;
        private MenuItem menuItem1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Guards the full-screen calls so that start and stop run once per activation cycle, even
        /// if Activated fires again while the form is already active.
        /// </summary>
        private bool isActivated = false;
        /// <summary>
        /// Only PrintQuickPrintMenu_Click sets this, and only after PrintLabelForm was not
        /// cancelled. Nothing in this form sets it back to false, so later prints skip the dialog.
        /// </summary>
        private bool IsQuickPrintOn { get; set; }

        /// <summary>
        /// Assigning a new item rebinds every bound text box, and the Enabled state of
        /// ImageLinkLabel, to that item's properties.
        /// </summary>
        public RproItem RproItem
        {
            get
            {
                return (RproItem)itemBindingSource.DataSource;
            }
            set
            {
                itemBindingSource.DataSource = value;
            }
        }

        public ItemDetailForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Save for later, and turn them off
            inputPanelStatus = InputPanel.Enabled;
            InputPanel.Enabled = false;
            // Replaces the designer's type-only data source with an instance, so the getter's cast
            // and every handler that reads DataSource find an RproItem from construction on.
            RproItem = new RproItem();
        }

        private void ItemDetailForm_Activated(object sender, EventArgs e)
        {
            if (!this.isActivated)
            {
                this.isActivated = true;
                FullScreen.StartFullScreen(this);
            }
            // Registration runs on every activation, whereas full screen starts only when
            // isActivated was false.
            InputPanelManager.Instance.Register(this.InputPanelSpacer);
        }

        private void ItemDetailForm_Deactivate(object sender, EventArgs e)
        {
            if (this.isActivated)
            {
                this.isActivated = false;
                FullScreen.StopFullScreen(this);
            }
            InputPanel.Enabled = this.inputPanelStatus;
        }

        private void ItemDetailForm_Load(object sender, EventArgs e)
        {
            // Load runs before the first Activated, so full-screen preparation happens before
            // StartFullScreen is called.
            FullScreen.PrepareFullScreen(this);
            Localizer.Instance.ApplyFormResources(this);
        }

        private void ItemDetailForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is true, so the form sees these keys before the focused control. Escape
            // acts like Back (Cancel) and Enter acts like OK, and Handled keeps the control from
            // processing the key as well.
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    e.Handled = true;
                    BackMenuButton_Click(sender, e);
                    break;
                case Keys.Enter:
                    e.Handled = true;
                    OKMenu_Click(sender, e);
                    break;
            }
        }


        private void BackMenuButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void StyleButton_Click(object sender, EventArgs e)
        {

        }

        private void QtyLinkLabel_Click(object sender, EventArgs e)
        {
            // Looks up quantities for the bound item's sid on the web service, tagged with the
            // device id. Any exception from the request or from the dialog is shown with message
            // code "0200", and this form stays open.
            RproItem item = (RproItem)this.itemBindingSource.DataSource;
            StoreQtyFindRequest request = new StoreQtyFindRequest()
            {
                ItemSid = item.ItemSid
            };

            request.DeviceId = WinAPIs.GetDeviceId();
            try
            {
                StoreQtyFindResponse response = request.Process(GlobalConfig.Instance.RetailMobileWebServiceUri);
                using (StoreQtyForm form = new StoreQtyForm())
                {
                    form.ItemRecord = item;
                    form.StoreQtys = response.StoreQtys;
                    form.DescLabelText = item.Desc1;
                    form.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Messages.OKExclamation("0200", ex);
            }
        }

        private void ImageLinkLabel_Click(object sender, EventArgs e)
        {
            using (UriImageForm form = new UriImageForm())
            {
                RproItem item = (RproItem)this.itemBindingSource.DataSource;
                // ImageUrl is appended as-is to the service address string, so the two must join
                // into one complete URI. The link that leads here is enabled only while the bound
                // item's HasImage is true.
                form.Uri = new Uri(GlobalConfig.Instance.RetailMobileWebServiceUri + item.ImageUrl);
                form.DescLabelText = item.Desc1;
                form.ShowDialog();
            }
        }

        private void StoreQuantitiesMenuItem_Click(object sender, EventArgs e)
        {
            QtyLinkLabel_Click(sender, e);
        }

        private void RequestMenuItem_Click(object sender, EventArgs e)
        {
            using (StockRequestForm form = new StockRequestForm())
            {
                form.ShowDialog();
            }
        }

        private void ImageMenuItem_Click(object sender, EventArgs e)
        {
            ImageLinkLabel_Click(sender, e);
        }

        public void PrintQuickPrintMenu_Click(object sender, EventArgs e)
        {
            using (var form = new PrintLabelForm())
            {
                var result = form.ShowDialog();
                // Brings this form back to the front once the dialog closes, so Activated runs
                // again before the result is checked.
                Activate();

                if (result == DialogResult.Cancel)
                    return;

                IsQuickPrintOn = true;
            }
        }

        /// <summary>
        /// Without quick print, each call shows PrintLabelForm and prints only if it was not
        /// cancelled and an item is bound. With quick print on, it prints straight away.
        /// </summary>
        public void PrintPrintMenu_Click(object sender, EventArgs e)
        {
            if (!IsQuickPrintOn)
            {
                using (var form = new PrintLabelForm())
                {
                    var item = (RproItem)this.itemBindingSource.DataSource;
                    var result = form.ShowDialog();
                    Activate();

                    if (result == DialogResult.Cancel || item == null)
                        return;

                    PrintLabel();
                }
            }
            else
                PrintLabel();
        }

        public void PrintLabel()
        {
            // Wraps the bound item in a fresh scan record with TotalQty 1, so each call sends one
            // label for the current item to the shared printer.
            var scanRecord = new ScanRecord(null);
            var scanItemRecord = new ScanItemRecord(scanRecord);
            RproItem item = (RproItem)this.itemBindingSource.DataSource;

            scanItemRecord.InventoryItemRecord = item;
            scanItemRecord.TotalQty = 1;

            Printer printer = Printer.Instance;
            printer.Print(scanItemRecord, null);
        }

        private void OKMenu_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container owns InputPanel and itemBindingSource, since both were
            // created with it, so disposing the container releases them as well.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(
                typeof(ItemDetailForm));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.BackMenu = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.InputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.ContentPanel = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.ImageUrlTextBox = new System.Windows.Forms.TextBox();
            this.itemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.AluTextBox = new System.Windows.Forms.TextBox();
            this.ItemNoTextBox = new System.Windows.Forms.TextBox();
            this.UpcTextBox = new System.Windows.Forms.TextBox();
            this.Desc1TextBox = new System.Windows.Forms.TextBox();
            this.Desc2TextBox = new System.Windows.Forms.TextBox();
            this.SizeTextBox = new System.Windows.Forms.TextBox();
            this.AttrTextBox = new System.Windows.Forms.TextBox();
            this.PriceTextBox = new System.Windows.Forms.TextBox();
            this.QtyTextBox = new System.Windows.Forms.TextBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ImageLinkLabel = new System.Windows.Forms.LinkLabel();
            this.QtyLinkLabel = new System.Windows.Forms.LinkLabel();
            this.ItemNoLabel = new System.Windows.Forms.Label();
            this.AluLabel = new System.Windows.Forms.Label();
            this.UpcLabel = new System.Windows.Forms.Label();
            this.Desc1Label = new System.Windows.Forms.Label();
            this.Desc2Label = new System.Windows.Forms.Label();
            this.SizeLabel = new System.Windows.Forms.Label();
            this.AttrLabel = new System.Windows.Forms.Label();
            this.PriceLabel = new System.Windows.Forms.Label();
            this.QtyLabel = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.StyleButton = new System.Windows.Forms.Button();
            this.ImageButton = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.InputPanelSpacer = new System.Windows.Forms.Panel();
            this.ContentPanel.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.itemBindingSource)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.BackMenu);
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            // 
            // BackMenu
            // 
            this.BackMenu.Text = "Back";
            this.BackMenu.Click += new System.EventHandler(this.BackMenuButton_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "OK";
            this.menuItem1.Click += new System.EventHandler(this.OKMenu_Click);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.panel4);
            this.ContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentPanel.Location = new System.Drawing.Point(0, 0);
            this.ContentPanel.Name = "ContentPanel";
            this.ContentPanel.Size = new System.Drawing.Size(240, 268);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.panel6);
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(240, 268);
            // 
            // panel6
            // 
            this.panel6.AutoScroll = true;
            this.panel6.Controls.Add(this.panel1);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(240, 242);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.splitter1);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(224, 320);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.ImageUrlTextBox);
            this.panel3.Controls.Add(this.AluTextBox);
            this.panel3.Controls.Add(this.ItemNoTextBox);
            this.panel3.Controls.Add(this.UpcTextBox);
            this.panel3.Controls.Add(this.Desc1TextBox);
            this.panel3.Controls.Add(this.Desc2TextBox);
            this.panel3.Controls.Add(this.SizeTextBox);
            this.panel3.Controls.Add(this.AttrTextBox);
            this.panel3.Controls.Add(this.PriceTextBox);
            this.panel3.Controls.Add(this.QtyTextBox);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(78, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(162, 320);
            // 
            // ImageUrlTextBox
            // 
            this.ImageUrlTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ImageUrlTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.itemBindingSource, "ImageUrl", true));
            this.ImageUrlTextBox.Location = new System.Drawing.Point(3, 161);
            this.ImageUrlTextBox.Name = "ImageUrlTextBox";
            this.ImageUrlTextBox.ReadOnly = true;
            this.ImageUrlTextBox.Size = new System.Drawing.Size(142, 21);
            this.ImageUrlTextBox.TabIndex = 15;
            this.ImageUrlTextBox.TabStop = false;
            // 
            // itemBindingSource
            // 
            this.itemBindingSource.DataSource = typeof(RetailMobileLib.DalvoVel.RproItem);
            // 
            // AluTextBox
            // 
            this.AluTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.AluTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.itemBindingSource, "Alu", true));
            this.AluTextBox.Location = new System.Drawing.Point(3, 213);
            this.AluTextBox.Name = "AluTextBox";
            this.AluTextBox.ReadOnly = true;
            this.AluTextBox.Size = new System.Drawing.Size(142, 21);
            this.AluTextBox.TabIndex = 1;
            this.AluTextBox.TabStop = false;
            // 
            // ItemNoTextBox
            // 
            this.ItemNoTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ItemNoTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.itemBindingSource, "ItemNo", true));
            this.ItemNoTextBox.Location = new System.Drawing.Point(3, 187);
            this.ItemNoTextBox.Name = "ItemNoTextBox";
            this.ItemNoTextBox.ReadOnly = true;
            this.ItemNoTextBox.Size = new System.Drawing.Size(142, 21);
            this.ItemNoTextBox.TabIndex = 0;
            this.ItemNoTextBox.TabStop = false;
            // 
            // UpcTextBox
            // 
            this.UpcTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.UpcTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.itemBindingSource, "Upc", true));
            this.UpcTextBox.Location = new System.Drawing.Point(3, 239);
            this.UpcTextBox.Name = "UpcTextBox";
            this.UpcTextBox.ReadOnly = true;
            this.UpcTextBox.Size = new System.Drawing.Size(142, 21);
            this.UpcTextBox.TabIndex = 2;
            this.UpcTextBox.TabStop = false;
            // 
            // Desc1TextBox
            // 
            this.Desc1TextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Desc1TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.itemBindingSource, "Desc1", true));
            this.Desc1TextBox.Location = new System.Drawing.Point(3, 5);
            this.Desc1TextBox.Name = "Desc1TextBox";
            this.Desc1TextBox.ReadOnly = true;
            this.Desc1TextBox.Size = new System.Drawing.Size(142, 21);
            this.Desc1TextBox.TabIndex = 3;
            this.Desc1TextBox.TabStop = false;
            // 
            // Desc2TextBox
            // 
            this.Desc2TextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Desc2TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.itemBindingSource, "Desc2", true));
            this.Desc2TextBox.Location = new System.Drawing.Point(3, 31);
            this.Desc2TextBox.Name = "Desc2TextBox";
            this.Desc2TextBox.ReadOnly = true;
            this.Desc2TextBox.Size = new System.Drawing.Size(142, 21);
            this.Desc2TextBox.TabIndex = 4;
            this.Desc2TextBox.TabStop = false;
            // 
            // SizeTextBox
            // 
            this.SizeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.SizeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.itemBindingSource, "Size", true));
            this.SizeTextBox.Location = new System.Drawing.Point(3, 57);
            this.SizeTextBox.Name = "SizeTextBox";
            this.SizeTextBox.ReadOnly = true;
            this.SizeTextBox.Size = new System.Drawing.Size(142, 21);
            this.SizeTextBox.TabIndex = 11;
            this.SizeTextBox.TabStop = false;
            // 
            // AttrTextBox
            // 
            this.AttrTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.AttrTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.itemBindingSource, "Attrib", true));
            this.AttrTextBox.Location = new System.Drawing.Point(3, 83);
            this.AttrTextBox.Name = "AttrTextBox";
            this.AttrTextBox.ReadOnly = true;
            this.AttrTextBox.Size = new System.Drawing.Size(142, 21);
            this.AttrTextBox.TabIndex = 12;
            this.AttrTextBox.TabStop = false;
            // 
            // PriceTextBox
            // 
            this.PriceTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.PriceTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.itemBindingSource, "PriceLocalized", true));
            this.PriceTextBox.Location = new System.Drawing.Point(3, 135);
            this.PriceTextBox.Multiline = true;
            this.PriceTextBox.Name = "PriceTextBox";
            this.PriceTextBox.ReadOnly = true;
            this.PriceTextBox.Size = new System.Drawing.Size(142, 21);
            this.PriceTextBox.TabIndex = 13;
            this.PriceTextBox.TabStop = false;
            this.PriceTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // QtyTextBox
            // 
            this.QtyTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.QtyTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.itemBindingSource, "QtyLocalized", true));
            this.QtyTextBox.Location = new System.Drawing.Point(3, 109);
            this.QtyTextBox.Multiline = true;
            this.QtyTextBox.Name = "QtyTextBox";
            this.QtyTextBox.ReadOnly = true;
            this.QtyTextBox.Size = new System.Drawing.Size(142, 21);
            this.QtyTextBox.TabIndex = 14;
            this.QtyTextBox.TabStop = false;
            this.QtyTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(77, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(1, 320);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ImageLinkLabel);
            this.panel2.Controls.Add(this.QtyLinkLabel);
            this.panel2.Controls.Add(this.ItemNoLabel);
            this.panel2.Controls.Add(this.AluLabel);
            this.panel2.Controls.Add(this.UpcLabel);
            this.panel2.Controls.Add(this.Desc1Label);
            this.panel2.Controls.Add(this.Desc2Label);
            this.panel2.Controls.Add(this.SizeLabel);
            this.panel2.Controls.Add(this.AttrLabel);
            this.panel2.Controls.Add(this.PriceLabel);
            this.panel2.Controls.Add(this.QtyLabel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(77, 320);
            // 
            // ImageLinkLabel
            // 
            this.ImageLinkLabel.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.itemBindingSource, "HasImage", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.ImageLinkLabel.Location = new System.Drawing.Point(1, 161);
            this.ImageLinkLabel.Name = "ImageLinkLabel";
            this.ImageLinkLabel.Size = new System.Drawing.Size(220, 20);
            this.ImageLinkLabel.TabIndex = 19;
            this.ImageLinkLabel.Text = "Image >";
            this.ImageLinkLabel.Click += new System.EventHandler(this.ImageLinkLabel_Click);
            // 
            // QtyLinkLabel
            // 
            this.QtyLinkLabel.Location = new System.Drawing.Point(3, 109);
            this.QtyLinkLabel.Name = "QtyLinkLabel";
            this.QtyLinkLabel.Size = new System.Drawing.Size(220, 20);
            this.QtyLinkLabel.TabIndex = 9;
            this.QtyLinkLabel.Text = "Qty >";
            this.QtyLinkLabel.Click += new System.EventHandler(this.QtyLinkLabel_Click);
            // 
            // ItemNoLabel
            // 
            this.ItemNoLabel.Location = new System.Drawing.Point(3, 187);
            this.ItemNoLabel.Name = "ItemNoLabel";
            this.ItemNoLabel.Size = new System.Drawing.Size(228, 20);
            this.ItemNoLabel.Text = "Item No";
            // 
            // AluLabel
            // 
            this.AluLabel.Location = new System.Drawing.Point(3, 213);
            this.AluLabel.Name = "AluLabel";
            this.AluLabel.Size = new System.Drawing.Size(228, 20);
            this.AluLabel.Text = "ALU";
            // 
            // UpcLabel
            // 
            this.UpcLabel.Location = new System.Drawing.Point(3, 239);
            this.UpcLabel.Name = "UpcLabel";
            this.UpcLabel.Size = new System.Drawing.Size(228, 20);
            this.UpcLabel.Text = "UPC";
            // 
            // Desc1Label
            // 
            this.Desc1Label.Location = new System.Drawing.Point(3, 5);
            this.Desc1Label.Name = "Desc1Label";
            this.Desc1Label.Size = new System.Drawing.Size(228, 20);
            this.Desc1Label.Text = "Desc1";
            // 
            // Desc2Label
            // 
            this.Desc2Label.Location = new System.Drawing.Point(3, 31);
            this.Desc2Label.Name = "Desc2Label";
            this.Desc2Label.Size = new System.Drawing.Size(228, 20);
            this.Desc2Label.Text = "Desc2";
            // 
            // SizeLabel
            // 
            this.SizeLabel.Location = new System.Drawing.Point(3, 57);
            this.SizeLabel.Name = "SizeLabel";
            this.SizeLabel.Size = new System.Drawing.Size(228, 20);
            this.SizeLabel.Text = "Size";
            // 
            // AttrLabel
            // 
            this.AttrLabel.Location = new System.Drawing.Point(3, 83);
            this.AttrLabel.Name = "AttrLabel";
            this.AttrLabel.Size = new System.Drawing.Size(228, 20);
            this.AttrLabel.Text = "Attr";
            // 
            // PriceLabel
            // 
            this.PriceLabel.Location = new System.Drawing.Point(3, 135);
            this.PriceLabel.Name = "PriceLabel";
            this.PriceLabel.Size = new System.Drawing.Size(228, 20);
            this.PriceLabel.Text = "Price";
            // 
            // QtyLabel
            // 
            this.QtyLabel.Location = new System.Drawing.Point(3, 109);
            this.QtyLabel.Name = "QtyLabel";
            this.QtyLabel.Size = new System.Drawing.Size(228, 20);
            this.QtyLabel.Text = "Qty";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.StyleButton);
            this.panel5.Controls.Add(this.ImageButton);
            this.panel5.Controls.Add(this.button2);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(0, 242);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(240, 26);
            this.panel5.Visible = false;
            // 
            // StyleButton
            // 
            this.StyleButton.Location = new System.Drawing.Point(84, 3);
            this.StyleButton.Name = "StyleButton";
            this.StyleButton.Size = new System.Drawing.Size(72, 20);
            this.StyleButton.TabIndex = 3;
            this.StyleButton.Text = "Style";
            this.StyleButton.Visible = false;
            this.StyleButton.Click += new System.EventHandler(this.StyleButton_Click);
            // 
            // ImageButton
            // 
            this.ImageButton.Location = new System.Drawing.Point(3, 3);
            this.ImageButton.Name = "ImageButton";
            this.ImageButton.Size = new System.Drawing.Size(72, 20);
            this.ImageButton.TabIndex = 2;
            this.ImageButton.Text = "Image";
            this.ImageButton.Visible = false;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(165, 3);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(72, 20);
            this.button2.TabIndex = 1;
            this.button2.Text = "Print";
            this.button2.Visible = false;
            // 
            // InputPanelSpacer
            // 
            this.InputPanelSpacer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.InputPanelSpacer.Location = new System.Drawing.Point(0, 268);
            this.InputPanelSpacer.Name = "InputPanelSpacer";
            this.InputPanelSpacer.Size = new System.Drawing.Size(240, 0);
            // 
            // ItemDetailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.ContentPanel);
            this.Controls.Add(this.InputPanelSpacer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.Name = "ItemDetailForm";
            this.Text = "Item Details";
            this.Deactivate += new System.EventHandler(this.ItemDetailForm_Deactivate);
            this.Load += new System.EventHandler(this.ItemDetailForm_Load);
            this.Activated += new System.EventHandler(this.ItemDetailForm_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ItemDetailForm_KeyDown);
            this.ContentPanel.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.itemBindingSource)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
