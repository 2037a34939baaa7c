/*
 * Shows the details of one inventory item on a small mobile form and passes user actions to an
 * InventoryCheckFormController given to the constructor. The controller's handlers run for load,
 * for key presses in the item number, ALU and UPC boxes, and for the print menu items. The public
 * string properties read and write the text boxes directly, so this form does no parsing or
 * formatting of its own. Scanner keys are swallowed in each key-press handler, and the form-level
 * KeyDown uses them to return focus to the item number field. Full-screen mode is prepared on
 * load, started on activation and stopped on deactivation, with isActivated keeping start and stop
 * calls paired.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using OpenNETCF.WindowsCE;
using RetailMobileLib;
using OpenNETCF.Windows.Forms;
using RetailMobileLib.Util;

namespace RetailMobile
{
	/// <summary>
	/// Implements InventoryCheckForm; the explicit members below forward ShowDialog, Activate and
	/// Close to this Form's own methods, so a caller holding only the interface gets standard form
	/// behaviour.
	/// </summary>
	public class InventoryCheckFormVga : System.Windows.Forms.Form , InventoryCheckForm
	{

        #region explicit interface implementation

        DialogResult InventoryCheckForm.ShowDialog()
        {
            return ShowDialog();
        }
        void InventoryCheckForm.Activate()
        {
            this.Activate();
        }
        void InventoryCheckForm.Close()
        {
            this.Close();
        }

        #endregion

		private System.Windows.Forms.Label ALULabel;
		private System.Windows.Forms.TextBox ALUTextBox;
		private System.Windows.Forms.Label PriceLabel;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.TextBox Desc2TextBox;
		private System.Windows.Forms.TextBox AttributeTextBox;
		private System.Windows.Forms.TextBox SizeTextBox;
		private System.Windows.Forms.Label Desc2Label;
		private System.Windows.Forms.Label AttribLabel;
		private System.Windows.Forms.Label SizeLabel;
		private System.Windows.Forms.TextBox UPCTextBox;
		private System.Windows.Forms.Label UPCLabel;
		private System.Windows.Forms.TextBox QuantityTextBox;
		private System.Windows.Forms.Label QtyLabel;
		private System.Windows.Forms.TextBox PriceTextBox;
		private System.Windows.Forms.TextBox Desc1TextBox;
		private System.Windows.Forms.Label Desc1Label;
		private System.Windows.Forms.TextBox ItemNoTextBox;
		private System.Windows.Forms.Label ItemNoLabel;
		private System.Windows.Forms.MenuItem MenuMenu;
		private System.Windows.Forms.MenuItem PrintQuickPrintMenu;
        private System.Windows.Forms.MenuItem PrintPrintMenu;
		private System.Windows.Forms.MenuItem BackMenu;
        private System.Windows.Forms.Label BasePriceLabel;
        private System.Windows.Forms.TextBox ComparePriceTextBox;
        private System.Windows.Forms.TextBox BasePriceTextBox;
        private System.Windows.Forms.Label ComparePriceLabel;
        private System.Windows.Forms.Label DcsCodeLabel;
        private System.Windows.Forms.TextBox OrigPriceTextBox;
        private System.Windows.Forms.TextBox DcsCodeTextBox;
        private System.Windows.Forms.Label OrigPriceLabel;

        /// <summary>
        /// Set once in the constructor; every delegated event handler and the load handler call
        /// into it, so it must not be null.
        /// </summary>
        InventoryCheckFormController inventoryCheckFormController;
        /// <summary>
        /// True from an Activated event until the next Deactivate; lets the two handlers call
        /// StartFullScreen and StopFullScreen alternately and skip repeated events.
        /// </summary>
        bool isActivated;

		#region Windows.Forms Designer generated code
		public InventoryCheckFormVga(InventoryCheckFormController inventoryCheckFormController)
		{
			
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();

            this.inventoryCheckFormController = inventoryCheckFormController;

            // Turns off input auto-suggestion for the three code fields through their window
            // handles; the text boxes only exist after InitializeComponent, so these calls must
            // stay after it.
            InputContext.SetAutoSuggestion(this.ItemNoTextBox.Handle, false);
            InputContext.SetAutoSuggestion(this.ALUTextBox.Handle, false);
            InputContext.SetAutoSuggestion(this.UPCTextBox.Handle, false);
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            base.Dispose(disposing);
		}
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Of the text boxes only ItemNoTextBox is editable; the rest are ReadOnly, yet ALU and UPC
        /// still get KeyPress handlers. KeyPreview is set so the form's KeyDown sees keys before
        /// the focused control does.
        /// </summary>
        private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InventoryCheckFormVga));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.BackMenu = new System.Windows.Forms.MenuItem();
			this.MenuMenu = new System.Windows.Forms.MenuItem();
			this.PrintPrintMenu = new System.Windows.Forms.MenuItem();
			this.PrintQuickPrintMenu = new System.Windows.Forms.MenuItem();
			this.ALULabel = new System.Windows.Forms.Label();
			this.ALUTextBox = new System.Windows.Forms.TextBox();
			this.PriceLabel = new System.Windows.Forms.Label();
			this.Desc2TextBox = new System.Windows.Forms.TextBox();
			this.AttributeTextBox = new System.Windows.Forms.TextBox();
			this.SizeTextBox = new System.Windows.Forms.TextBox();
			this.Desc2Label = new System.Windows.Forms.Label();
			this.AttribLabel = new System.Windows.Forms.Label();
			this.SizeLabel = new System.Windows.Forms.Label();
			this.PriceTextBox = new System.Windows.Forms.TextBox();
			this.UPCTextBox = new System.Windows.Forms.TextBox();
			this.UPCLabel = new System.Windows.Forms.Label();
			this.QuantityTextBox = new System.Windows.Forms.TextBox();
			this.QtyLabel = new System.Windows.Forms.Label();
			this.Desc1TextBox = new System.Windows.Forms.TextBox();
			this.Desc1Label = new System.Windows.Forms.Label();
			this.ItemNoTextBox = new System.Windows.Forms.TextBox();
			this.ItemNoLabel = new System.Windows.Forms.Label();
			this.BasePriceLabel = new System.Windows.Forms.Label();
			this.ComparePriceTextBox = new System.Windows.Forms.TextBox();
			this.BasePriceTextBox = new System.Windows.Forms.TextBox();
			this.ComparePriceLabel = new System.Windows.Forms.Label();
			this.DcsCodeLabel = new System.Windows.Forms.Label();
			this.OrigPriceTextBox = new System.Windows.Forms.TextBox();
			this.DcsCodeTextBox = new System.Windows.Forms.TextBox();
			this.OrigPriceLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.BackMenu);
			this.mainMenu1.MenuItems.Add(this.MenuMenu);
			// 
			// BackMenu
			// 
			this.BackMenu.Text = "Back";
			this.BackMenu.Click += new System.EventHandler(this.BackMenu_Click);
			// 
			// MenuMenu
			// 
			this.MenuMenu.MenuItems.Add(this.PrintPrintMenu);
			this.MenuMenu.MenuItems.Add(this.PrintQuickPrintMenu);
			this.MenuMenu.Text = "Menu";
			// 
			// PrintPrintMenu
			// 
			this.PrintPrintMenu.Text = "Print...";
			this.PrintPrintMenu.Click += new System.EventHandler(this.PrintPrintMenu_Click);
			// 
			// PrintQuickPrintMenu
			// 
			this.PrintQuickPrintMenu.Text = "Quick Print...";
			this.PrintQuickPrintMenu.Click += new System.EventHandler(this.PrintQuickPrintMenu_Click);
			// 
			// ALULabel
			// 
			this.ALULabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.ALULabel.Location = new System.Drawing.Point(4, 37);
			this.ALULabel.Name = "ALULabel";
			this.ALULabel.Size = new System.Drawing.Size(40, 20);
			this.ALULabel.Text = "ALU";
			// 
			// ALUTextBox
			// 
			this.ALUTextBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.ALUTextBox.Location = new System.Drawing.Point(52, 34);
			this.ALUTextBox.Name = "ALUTextBox";
			this.ALUTextBox.ReadOnly = true;
			this.ALUTextBox.Size = new System.Drawing.Size(185, 23);
			this.ALUTextBox.TabIndex = 1;
			this.ALUTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ALUTextBox_KeyPress);
			// 
			// PriceLabel
			// 
			this.PriceLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.PriceLabel.Location = new System.Drawing.Point(4, 211);
			this.PriceLabel.Name = "PriceLabel";
			this.PriceLabel.Size = new System.Drawing.Size(40, 16);
			this.PriceLabel.Text = "Price";
			// 
			// Desc2TextBox
			// 
			this.Desc2TextBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.Desc2TextBox.Location = new System.Drawing.Point(52, 121);
			this.Desc2TextBox.Multiline = true;
			this.Desc2TextBox.Name = "Desc2TextBox";
			this.Desc2TextBox.ReadOnly = true;
			this.Desc2TextBox.Size = new System.Drawing.Size(185, 23);
			this.Desc2TextBox.TabIndex = 2;
			this.Desc2TextBox.TabStop = false;
			// 
			// AttributeTextBox
			// 
			this.AttributeTextBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.AttributeTextBox.Location = new System.Drawing.Point(52, 150);
			this.AttributeTextBox.Name = "AttributeTextBox";
			this.AttributeTextBox.ReadOnly = true;
			this.AttributeTextBox.Size = new System.Drawing.Size(71, 23);
			this.AttributeTextBox.TabIndex = 3;
			this.AttributeTextBox.TabStop = false;
			// 
			// SizeTextBox
			// 
			this.SizeTextBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.SizeTextBox.Location = new System.Drawing.Point(166, 150);
			this.SizeTextBox.Name = "SizeTextBox";
			this.SizeTextBox.ReadOnly = true;
			this.SizeTextBox.Size = new System.Drawing.Size(71, 23);
			this.SizeTextBox.TabIndex = 4;
			this.SizeTextBox.TabStop = false;
			// 
			// Desc2Label
			// 
			this.Desc2Label.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.Desc2Label.Location = new System.Drawing.Point(4, 124);
			this.Desc2Label.Name = "Desc2Label";
			this.Desc2Label.Size = new System.Drawing.Size(50, 20);
			this.Desc2Label.Text = "Desc 2";
			// 
			// AttribLabel
			// 
			this.AttribLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.AttribLabel.Location = new System.Drawing.Point(4, 153);
			this.AttribLabel.Name = "AttribLabel";
			this.AttribLabel.Size = new System.Drawing.Size(40, 16);
			this.AttribLabel.Text = "Attrib";
			// 
			// SizeLabel
			// 
			this.SizeLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.SizeLabel.Location = new System.Drawing.Point(127, 153);
			this.SizeLabel.Name = "SizeLabel";
			this.SizeLabel.Size = new System.Drawing.Size(40, 16);
			this.SizeLabel.Text = "Size";
			// 
			// PriceTextBox
			// 
			this.PriceTextBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.PriceTextBox.Location = new System.Drawing.Point(52, 208);
			this.PriceTextBox.Name = "PriceTextBox";
			this.PriceTextBox.ReadOnly = true;
			this.PriceTextBox.Size = new System.Drawing.Size(71, 23);
			this.PriceTextBox.TabIndex = 5;
			this.PriceTextBox.TabStop = false;
			// 
			// UPCTextBox
			// 
			this.UPCTextBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.UPCTextBox.Location = new System.Drawing.Point(52, 63);
			this.UPCTextBox.Name = "UPCTextBox";
			this.UPCTextBox.ReadOnly = true;
			this.UPCTextBox.Size = new System.Drawing.Size(185, 23);
			this.UPCTextBox.TabIndex = 2;
			this.UPCTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UPCKeyPress_Event);
			// 
			// UPCLabel
			// 
			this.UPCLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.UPCLabel.Location = new System.Drawing.Point(4, 66);
			this.UPCLabel.Name = "UPCLabel";
			this.UPCLabel.Size = new System.Drawing.Size(40, 20);
			this.UPCLabel.Text = "UPC";
			// 
			// QuantityTextBox
			// 
			this.QuantityTextBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.QuantityTextBox.Location = new System.Drawing.Point(166, 179);
			this.QuantityTextBox.Name = "QuantityTextBox";
			this.QuantityTextBox.ReadOnly = true;
			this.QuantityTextBox.Size = new System.Drawing.Size(71, 23);
			this.QuantityTextBox.TabIndex = 6;
			this.QuantityTextBox.TabStop = false;
			// 
			// QtyLabel
			// 
			this.QtyLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.QtyLabel.Location = new System.Drawing.Point(127, 182);
			this.QtyLabel.Name = "QtyLabel";
			this.QtyLabel.Size = new System.Drawing.Size(40, 16);
			this.QtyLabel.Text = "Qty";
			// 
			// Desc1TextBox
			// 
			this.Desc1TextBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.Desc1TextBox.Location = new System.Drawing.Point(52, 92);
			this.Desc1TextBox.Multiline = true;
			this.Desc1TextBox.Name = "Desc1TextBox";
			this.Desc1TextBox.ReadOnly = true;
			this.Desc1TextBox.Size = new System.Drawing.Size(185, 23);
			this.Desc1TextBox.TabIndex = 10;
			this.Desc1TextBox.TabStop = false;
			// 
			// Desc1Label
			// 
			this.Desc1Label.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.Desc1Label.Location = new System.Drawing.Point(4, 95);
			this.Desc1Label.Name = "Desc1Label";
			this.Desc1Label.Size = new System.Drawing.Size(50, 20);
			this.Desc1Label.Text = "Desc 1";
			// 
			// ItemNoTextBox
			// 
			this.ItemNoTextBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.ItemNoTextBox.Location = new System.Drawing.Point(52, 5);
			this.ItemNoTextBox.Name = "ItemNoTextBox";
			this.ItemNoTextBox.Size = new System.Drawing.Size(185, 23);
			this.ItemNoTextBox.TabIndex = 0;
			this.ItemNoTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ItemNoTextBox_KeyPress);
			// 
			// ItemNoLabel
			// 
			this.ItemNoLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.ItemNoLabel.Location = new System.Drawing.Point(4, 8);
			this.ItemNoLabel.Name = "ItemNoLabel";
			this.ItemNoLabel.Size = new System.Drawing.Size(50, 20);
			this.ItemNoLabel.Text = "Item #";
			// 
			// BasePriceLabel
			// 
			this.BasePriceLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.BasePriceLabel.Location = new System.Drawing.Point(4, 242);
			this.BasePriceLabel.Name = "BasePriceLabel";
			this.BasePriceLabel.Size = new System.Drawing.Size(40, 16);
			this.BasePriceLabel.Text = "Base";
			// 
			// ComparePriceTextBox
			// 
			this.ComparePriceTextBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.ComparePriceTextBox.Location = new System.Drawing.Point(166, 237);
			this.ComparePriceTextBox.Name = "ComparePriceTextBox";
			this.ComparePriceTextBox.ReadOnly = true;
			this.ComparePriceTextBox.Size = new System.Drawing.Size(71, 23);
			this.ComparePriceTextBox.TabIndex = 22;
			this.ComparePriceTextBox.TabStop = false;
			// 
			// BasePriceTextBox
			// 
			this.BasePriceTextBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.BasePriceTextBox.Location = new System.Drawing.Point(52, 239);
			this.BasePriceTextBox.Name = "BasePriceTextBox";
			this.BasePriceTextBox.ReadOnly = true;
			this.BasePriceTextBox.Size = new System.Drawing.Size(71, 23);
			this.BasePriceTextBox.TabIndex = 21;
			this.BasePriceTextBox.TabStop = false;
			// 
			// ComparePriceLabel
			// 
			this.ComparePriceLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.ComparePriceLabel.Location = new System.Drawing.Point(127, 241);
			this.ComparePriceLabel.Name = "ComparePriceLabel";
			this.ComparePriceLabel.Size = new System.Drawing.Size(40, 16);
			this.ComparePriceLabel.Text = "Comp";
			// 
			// DcsCodeLabel
			// 
			this.DcsCodeLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.DcsCodeLabel.Location = new System.Drawing.Point(4, 182);
			this.DcsCodeLabel.Name = "DcsCodeLabel";
			this.DcsCodeLabel.Size = new System.Drawing.Size(40, 16);
			this.DcsCodeLabel.Text = "DCS";
			// 
			// OrigPriceTextBox
			// 
			this.OrigPriceTextBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.OrigPriceTextBox.Location = new System.Drawing.Point(166, 208);
			this.OrigPriceTextBox.Name = "OrigPriceTextBox";
			this.OrigPriceTextBox.ReadOnly = true;
			this.OrigPriceTextBox.Size = new System.Drawing.Size(71, 23);
			this.OrigPriceTextBox.TabIndex = 28;
			this.OrigPriceTextBox.TabStop = false;
			// 
			// DcsCodeTextBox
			// 
			this.DcsCodeTextBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.DcsCodeTextBox.Location = new System.Drawing.Point(52, 179);
			this.DcsCodeTextBox.Name = "DcsCodeTextBox";
			this.DcsCodeTextBox.ReadOnly = true;
			this.DcsCodeTextBox.Size = new System.Drawing.Size(71, 23);
			this.DcsCodeTextBox.TabIndex = 27;
			this.DcsCodeTextBox.TabStop = false;
			// 
			// OrigPriceLabel
			// 
			this.OrigPriceLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.OrigPriceLabel.Location = new System.Drawing.Point(128, 211);
			this.OrigPriceLabel.Name = "OrigPriceLabel";
			this.OrigPriceLabel.Size = new System.Drawing.Size(40, 16);
			this.OrigPriceLabel.Text = "Orig";
			// 
			// InventoryCheckFormVga
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.DcsCodeLabel);
			this.Controls.Add(this.OrigPriceTextBox);
			this.Controls.Add(this.DcsCodeTextBox);
			this.Controls.Add(this.OrigPriceLabel);
			this.Controls.Add(this.BasePriceLabel);
			this.Controls.Add(this.ComparePriceTextBox);
			this.Controls.Add(this.BasePriceTextBox);
			this.Controls.Add(this.ComparePriceLabel);
			this.Controls.Add(this.ItemNoTextBox);
			this.Controls.Add(this.ItemNoLabel);
			this.Controls.Add(this.Desc1TextBox);
			this.Controls.Add(this.Desc1Label);
			this.Controls.Add(this.UPCTextBox);
			this.Controls.Add(this.UPCLabel);
			this.Controls.Add(this.AttribLabel);
			this.Controls.Add(this.Desc2TextBox);
			this.Controls.Add(this.PriceLabel);
			this.Controls.Add(this.ALUTextBox);
			this.Controls.Add(this.ALULabel);
			this.Controls.Add(this.Desc2Label);
			this.Controls.Add(this.QuantityTextBox);
			this.Controls.Add(this.PriceTextBox);
			this.Controls.Add(this.SizeTextBox);
			this.Controls.Add(this.AttributeTextBox);
			this.Controls.Add(this.SizeLabel);
			this.Controls.Add(this.QtyLabel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Menu = this.mainMenu1;
			this.Name = "InventoryCheckFormVga";
			this.Text = "Inventory Check";
			this.Deactivate += new System.EventHandler(this.InventoryCheckFormVga_Deactivate);
			this.Load += new System.EventHandler(this.InventoryCheck_Load);
			this.Activated += new System.EventHandler(this.InventoryCheckFormVga_Activated);
			this.Closing += new CancelEventHandler(this.InventoryCheckFormVga_Closing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InventoryCheckFormVga_KeyDown);
			this.ResumeLayout(false);
		}
		#endregion

		private void InventoryCheck_Load(object sender, EventArgs e)
		{
            // The controller's load logic runs first, then the form is prepared for full screen
            // before it is first activated.
            inventoryCheckFormController.InventoryCheck_Load(sender, e);
            
            FullScreen.PrepareFullScreen(this);
		}

        private void ALUTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A scanner trigger character is marked handled so it never lands in the box; any
            // other character goes to the controller's ALU handler.
            if (GlobalConfig.Instance.IsScanKey(e.KeyChar))
            {
                e.Handled = true; // prevent the character from appearing in the textbox
            }
            else
            {
                inventoryCheckFormController.ALUKeyPress_Event(sender, e);
            }
        }

        private void UPCKeyPress_Event(object sender, KeyPressEventArgs e)
        {
            // Same filter as the ALU box: scan keys are dropped, all other characters go to the
            // controller's UPC handler.
            if (GlobalConfig.Instance.IsScanKey(e.KeyChar))
            {
                e.Handled = true; // prevent the character from appearing in the textbox
            }
            else
            {
                inventoryCheckFormController.UPCKeyPress_Event(sender, e);
            }
        }

        private void DoneButton_Click(object sender, EventArgs e)
        {
            this.inventoryCheckFormController.DoneButton_Click(sender, e);
        }

        /// <summary>
        /// SelectAll after Focus means the next typed or scanned value replaces the current item
        /// number instead of being appended to it.
        /// </summary>
        public void ItemNoFocus()
        {
            this.ItemNoTextBox.Focus();
            this.ItemNoTextBox.SelectAll();
        }

        /// <summary>
        /// This and the following properties are plain pass-throughs to a text box's Text; values
        /// such as prices and quantity are already-formatted strings supplied by the caller.
        /// </summary>
        public string ItemNo
        {
            get
            {
                return this.ItemNoTextBox.Text;
            }
            set
            {
                this.ItemNoTextBox.Text = value;
            }
        }

        public string ALU
        {
            get
            {
                return this.ALUTextBox.Text;
            }
            set
            {
                this.ALUTextBox.Text = value;
            }
        }

        public string UPC
        {
            get
            {
                return this.UPCTextBox.Text;
            }
            set
            {
                this.UPCTextBox.Text = value;
            }
        }

        public string Price
        {
            get
            {
                return this.PriceTextBox.Text;
            }
            set
            {
                this.PriceTextBox.Text = value;
            }
        }

        public string OrigPrice
        {
            get
            {
                return this.OrigPriceTextBox.Text;
            }
            set
            {
                this.OrigPriceTextBox.Text = value;
            }
        }

        public string BasePrice
        {
            get
            {
                return this.BasePriceTextBox.Text;
            }
            set
            {
                this.BasePriceTextBox.Text = value;
            }
        }

       
       
        public string ComparePrice
        {
            get
            {
                return this.ComparePriceTextBox.Text;
            }
            set
            {
                this.ComparePriceTextBox.Text = value;
            }
        }

        public string Desc1
        {
            get
            {
                return this.Desc1TextBox.Text;
            }
            set
            {
                this.Desc1TextBox.Text = value;
            }
        }

        public string Desc2
        {
            get
            {
                return this.Desc2TextBox.Text;
            }
            set
            {
                this.Desc2TextBox.Text = value;
            }
        }
        
        public string Attribute
        {
            get
            {
                return this.AttributeTextBox.Text;
            }
            set
            {
                this.AttributeTextBox.Text = value;
            }
        }

        public string ItemSize
        {
            get
            {
                return this.SizeTextBox.Text;
            }
            set
            {
                this.SizeTextBox.Text = value;
            }
        }

        public string Quantity
        {
            get
            {
                return this.QuantityTextBox.Text;
            }
            set
            {
                this.QuantityTextBox.Text = value;
            }
        }

        public string DcsCode
        {
            get
            {
                return this.DcsCodeTextBox.Text;
            }
            set
            {
                this.DcsCodeTextBox.Text = value;
            }
        }
    
        /// <summary>
        /// Checks the raw key value, unlike the KeyPress handlers, which check the character. A
        /// scan key moves focus to the item number, clears the sender's text when the sender is a
        /// TextBox, and is marked handled. Escape is marked handled before Back closes the form.
        /// </summary>
        private void InventoryCheckFormVga_KeyDown(object sender, KeyEventArgs e)
        {
            if (GlobalConfig.Instance.IsScanKey(e.KeyValue))
            {
                this.ItemNoFocus();
                if (sender is TextBox)
                {
                    ((TextBox)sender).Text = "";
                }
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                Back();
            }
        }

        private void ItemNoTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Scan characters are suppressed here too, so the field holds only typed or scanned
            // data; other characters go to the controller's item number handler.
            if (GlobalConfig.Instance.IsScanKey(e.KeyChar))
            {
                e.Handled = true; // prevent the character from appearing in the textbox
            }
            else
            {
                inventoryCheckFormController.ItemNoKeyPress_Event(sender, e);
            }
        }

        private void PrintQuickPrintMenu_Click(object sender, EventArgs e)
        {
            // Works as a toggle. When the menu item is checked, the click only unchecks it and the
            // controller is not called. When it is unchecked, the controller decides, and it can
            // turn the mode on through IsQuickPrintOn.
            if (this.PrintQuickPrintMenu.Checked) this.PrintQuickPrintMenu.Checked = false;
            else inventoryCheckFormController.PrintQuickPrintMenu_Click(sender, e);
        }

        /// <summary>
        /// The menu item's check mark is the only quick-print state this form holds; reading and
        /// writing this property reads and sets that mark.
        /// </summary>
        public bool IsQuickPrintOn
        {
            get
            {
                return this.PrintQuickPrintMenu.Checked;
            }
            set
            {
                this.PrintQuickPrintMenu.Checked = value;
            }
        }

        private void CloseMenu_Click(object sender, EventArgs e)
        {
            this.inventoryCheckFormController.DoneButton_Click(sender, e);
        }

        private void PrintPrintMenu_Click(object sender, EventArgs e)
        {
            inventoryCheckFormController.PrintPrintMenu_Click(sender, e);
        }

        private void InventoryCheckFormVga_Activated(object sender, EventArgs e)
        {
            // A second Activated without a Deactivate in between does nothing, so StartFullScreen
            // is not called twice in a row.
            if (!isActivated)
            {
                isActivated = true;
                FullScreen.StartFullScreen(this);
            }
        }

        private void InventoryCheckFormVga_Deactivate(object sender, EventArgs e)
        {
            // Stops full screen only if it was started, keeping the calls balanced with the
            // Activated handler.
            if (isActivated)
            {
                isActivated = false;
                FullScreen.StopFullScreen(this);
            }
        }

        private void InventoryCheckFormVga_Closing(object sender, CancelEventArgs e)
        {
            if (this.Parent != null) { }
        }

        private void BackMenu_Click(object sender, EventArgs e)
        {
            Back();
        }

        /// <summary>
        /// Shared by the Back menu item and the Escape key in KeyDown, so both leave the form the
        /// same way, through Close.
        /// </summary>
        protected void Back()
        {
            this.Close();
        }
	}
}
