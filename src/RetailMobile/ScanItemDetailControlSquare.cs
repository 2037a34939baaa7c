/*
 * Shows one scanned item in a 240 by 121 panel of read-only text boxes fed by two binding sources,
 * plus one editable count box that has no binding. Assigning ScanItemRecord points one source at
 * the scan record (item number, ALU, UPC, serial number) and the other at its inventory item
 * (descriptions, attribute, size, price, cost). After the record changes, UpdateDisplay must be
 * called so the bound boxes re-read their values and the count box is refilled from TotalQty.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SQLite;

namespace RetailMobile
{
	public class ScanItemDetailControlSquare : System.Windows.Forms.UserControl, ScanItemDetailControl
	{				
		private ScanItemRecord scanItemRecord;
		private System.Windows.Forms.TextBox Desc2TextBox;
		private System.Windows.Forms.Label Desc2Label;
		private System.Windows.Forms.Label SerialNoLabel;
		private System.Windows.Forms.TextBox CostTextBox;
		private System.Windows.Forms.TextBox SerialNoTextBox;
		private System.Windows.Forms.TextBox ItemNoTextBox;
		private System.Windows.Forms.Label ItemNoLabel;
		private System.Windows.Forms.TextBox PriceTextBox;
		private System.Windows.Forms.Label UpcLabel;
		private System.Windows.Forms.TextBox UPCTextBox;
		private System.Windows.Forms.Label AttribLabel;
		private System.Windows.Forms.Label Desc1Label;
		private System.Windows.Forms.TextBox SizeTextBox;
		private System.Windows.Forms.TextBox AttributeTextBox;
		private System.Windows.Forms.TextBox Desc1TextBox;
		private System.Windows.Forms.Label CountLabel;
		private System.Windows.Forms.TextBox ALUTextBox;
		private System.Windows.Forms.Label ALULabel;
		private System.Windows.Forms.Label SizeLabel;
		private System.Windows.Forms.Label CostLabel;
		private System.Windows.Forms.Label PriceLabel;
		private System.Windows.Forms.BindingSource rproItemBindingSource;
		private System.Windows.Forms.BindingSource scanItemRecordBindingSource;
		public System.Windows.Forms.TextBox totalTextBox;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Cost visibility is read from the configuration only here, so a later change to
		/// ShowInventoryCost affects only panels built afterwards.
		/// </summary>
		public ScanItemDetailControlSquare()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			GlobalConfig config = GlobalConfig.Instance;
			CostLabel.Visible = config.ShowInventoryCost;
			CostTextBox.Visible = config.ShowInventoryCost;
		}
		
		public ScanItemRecord ScanItemRecord
		{
			get { return this.scanItemRecord; }
			// The value must not be null, because its InventoryItemRecord is read to feed the
			// second binding source.
			set { 
				this.scanItemRecord = value;
				this.scanItemRecordBindingSource.DataSource = scanItemRecord;
				this.rproItemBindingSource.DataSource = scanItemRecord.InventoryItemRecord;
			}
		}
		
		/// <summary>
		/// The getter reports the record's TotalQty, not the box text, and gives 0 when no record
		/// is set; the setter only writes the box, so neither direction changes the record.
		/// </summary>
		public int Count
		{
			get 
			{ 
				return this.scanItemRecord != null ? this.scanItemRecord.TotalQty : 0;
			}
			set { this.totalTextBox.Text = value.ToString(); }
		}
			
		public void UpdateDisplay()
		{
			// Only the scan-record source is reset here; the count box has no binding, so its text
			// is rebuilt by hand and left blank when no record is set.
			this.scanItemRecordBindingSource.ResetCurrentItem();
			if (this.scanItemRecord != null)
			{
				this.totalTextBox.Text = this.scanItemRecord.TotalQty.ToString();
			}
			else
			{
				this.totalTextBox.Text = "";
			}
		}		
		
		public TextBox TotalTextBox
		{
			get { return this.totalTextBox; }
		}
		
		/// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Desc2TextBox = new System.Windows.Forms.TextBox();
			this.rproItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.Desc2Label = new System.Windows.Forms.Label();
			this.SerialNoLabel = new System.Windows.Forms.Label();
			this.CostTextBox = new System.Windows.Forms.TextBox();
			this.SerialNoTextBox = new System.Windows.Forms.TextBox();
			this.scanItemRecordBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.ItemNoTextBox = new System.Windows.Forms.TextBox();
			this.ItemNoLabel = new System.Windows.Forms.Label();
			this.PriceTextBox = new System.Windows.Forms.TextBox();
			this.UpcLabel = new System.Windows.Forms.Label();
			this.UPCTextBox = new System.Windows.Forms.TextBox();
			this.AttribLabel = new System.Windows.Forms.Label();
			this.Desc1Label = new System.Windows.Forms.Label();
			this.SizeTextBox = new System.Windows.Forms.TextBox();
			this.AttributeTextBox = new System.Windows.Forms.TextBox();
			this.Desc1TextBox = new System.Windows.Forms.TextBox();
			this.totalTextBox = new System.Windows.Forms.TextBox();
			this.CountLabel = new System.Windows.Forms.Label();
			this.ALUTextBox = new System.Windows.Forms.TextBox();
			this.ALULabel = new System.Windows.Forms.Label();
			this.SizeLabel = new System.Windows.Forms.Label();
			this.CostLabel = new System.Windows.Forms.Label();
			this.PriceLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.rproItemBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.scanItemRecordBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// Desc2TextBox
			// 
			this.Desc2TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.rproItemBindingSource, "Desc2", true));
			this.Desc2TextBox.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular);
			this.Desc2TextBox.Location = new System.Drawing.Point(40, 70);
			this.Desc2TextBox.Name = "Desc2TextBox";
			this.Desc2TextBox.ReadOnly = true;
			this.Desc2TextBox.Size = new System.Drawing.Size(178, 16);
			this.Desc2TextBox.TabIndex = 162;
			this.Desc2TextBox.TabStop = false;
			// 
			// rproItemBindingSource
			// 
			this.rproItemBindingSource.DataSource = typeof(RetailMobileLib.DalvoVel.RproItem);
			// 
			// Desc2Label
			// 
			this.Desc2Label.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular);
			this.Desc2Label.Location = new System.Drawing.Point(3, 77);
			this.Desc2Label.Name = "Desc2Label";
			this.Desc2Label.Size = new System.Drawing.Size(32, 16);
			this.Desc2Label.Text = "Desc 2";
			// 
			// SerialNoLabel
			// 
			this.SerialNoLabel.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular);
			this.SerialNoLabel.Location = new System.Drawing.Point(3, 47);
			this.SerialNoLabel.Name = "SerialNoLabel";
			this.SerialNoLabel.Size = new System.Drawing.Size(32, 16);
			this.SerialNoLabel.Text = "S/N";
			// 
			// CostTextBox
			// 
			this.CostTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.rproItemBindingSource, "Cost", true));
			this.CostTextBox.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular);
			this.CostTextBox.Location = new System.Drawing.Point(147, 104);
			this.CostTextBox.Multiline = true;
			this.CostTextBox.Name = "CostTextBox";
			this.CostTextBox.ReadOnly = true;
			this.CostTextBox.Size = new System.Drawing.Size(36, 16);
			this.CostTextBox.TabIndex = 161;
			this.CostTextBox.TabStop = false;
			this.CostTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// SerialNoTextBox
			// 
			this.SerialNoTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.scanItemRecordBindingSource, "SerialNo", true));
			this.SerialNoTextBox.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular);
			this.SerialNoTextBox.Location = new System.Drawing.Point(40, 42);
			this.SerialNoTextBox.Name = "SerialNoTextBox";
			this.SerialNoTextBox.ReadOnly = true;
			this.SerialNoTextBox.Size = new System.Drawing.Size(178, 16);
			this.SerialNoTextBox.TabIndex = 153;
			this.SerialNoTextBox.TabStop = false;
			// 
			// scanItemRecordBindingSource
			// 
			this.scanItemRecordBindingSource.DataSource = typeof(ScanItemRecord);
			// 
			// ItemNoTextBox
			// 
			this.ItemNoTextBox.AcceptsReturn = true;
			this.ItemNoTextBox.AcceptsTab = true;
			this.ItemNoTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.scanItemRecordBindingSource, "ItemNo", true));
			this.ItemNoTextBox.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular);
			this.ItemNoTextBox.Location = new System.Drawing.Point(40, 0);
			this.ItemNoTextBox.Name = "ItemNoTextBox";
			this.ItemNoTextBox.ReadOnly = true;
			this.ItemNoTextBox.Size = new System.Drawing.Size(178, 16);
			this.ItemNoTextBox.TabIndex = 151;
			// 
			// ItemNoLabel
			// 
			this.ItemNoLabel.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular);
			this.ItemNoLabel.Location = new System.Drawing.Point(3, 4);
			this.ItemNoLabel.Name = "ItemNoLabel";
			this.ItemNoLabel.Size = new System.Drawing.Size(32, 16);
			this.ItemNoLabel.Text = "Item #";
			// 
			// PriceTextBox
			// 
			this.PriceTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.rproItemBindingSource, "PriceLocalized", true));
			this.PriceTextBox.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular);
			this.PriceTextBox.Location = new System.Drawing.Point(109, 104);
			this.PriceTextBox.Multiline = true;
			this.PriceTextBox.Name = "PriceTextBox";
			this.PriceTextBox.ReadOnly = true;
			this.PriceTextBox.Size = new System.Drawing.Size(36, 16);
			this.PriceTextBox.TabIndex = 160;
			this.PriceTextBox.TabStop = false;
			this.PriceTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// UpcLabel
			// 
			this.UpcLabel.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular);
			this.UpcLabel.Location = new System.Drawing.Point(3, 32);
			this.UpcLabel.Name = "UpcLabel";
			this.UpcLabel.Size = new System.Drawing.Size(32, 16);
			this.UpcLabel.Text = "UPC";
			// 
			// UPCTextBox
			// 
			this.UPCTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.scanItemRecordBindingSource, "UPC", true));
			this.UPCTextBox.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular);
			this.UPCTextBox.Location = new System.Drawing.Point(40, 28);
			this.UPCTextBox.Name = "UPCTextBox";
			this.UPCTextBox.ReadOnly = true;
			this.UPCTextBox.Size = new System.Drawing.Size(178, 16);
			this.UPCTextBox.TabIndex = 155;
			this.UPCTextBox.TabStop = false;
			// 
			// AttribLabel
			// 
			this.AttribLabel.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular);
			this.AttribLabel.Location = new System.Drawing.Point(3, 91);
			this.AttribLabel.Name = "AttribLabel";
			this.AttribLabel.Size = new System.Drawing.Size(32, 16);
			this.AttribLabel.Text = "Attrib";
			// 
			// Desc1Label
			// 
			this.Desc1Label.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular);
			this.Desc1Label.Location = new System.Drawing.Point(3, 63);
			this.Desc1Label.Name = "Desc1Label";
			this.Desc1Label.Size = new System.Drawing.Size(32, 16);
			this.Desc1Label.Text = "Desc 1";
			// 
			// SizeTextBox
			// 
			this.SizeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.rproItemBindingSource, "Size", true));
			this.SizeTextBox.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular);
			this.SizeTextBox.Location = new System.Drawing.Point(56, 104);
			this.SizeTextBox.Name = "SizeTextBox";
			this.SizeTextBox.ReadOnly = true;
			this.SizeTextBox.Size = new System.Drawing.Size(50, 16);
			this.SizeTextBox.TabIndex = 156;
			this.SizeTextBox.TabStop = false;
			// 
			// AttributeTextBox
			// 
			this.AttributeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.rproItemBindingSource, "Attrib", true));
			this.AttributeTextBox.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular);
			this.AttributeTextBox.Location = new System.Drawing.Point(3, 104);
			this.AttributeTextBox.Name = "AttributeTextBox";
			this.AttributeTextBox.ReadOnly = true;
			this.AttributeTextBox.Size = new System.Drawing.Size(50, 16);
			this.AttributeTextBox.TabIndex = 157;
			this.AttributeTextBox.TabStop = false;
			// 
			// Desc1TextBox
			// 
			this.Desc1TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.rproItemBindingSource, "Desc1", true));
			this.Desc1TextBox.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular);
			this.Desc1TextBox.Location = new System.Drawing.Point(40, 56);
			this.Desc1TextBox.Name = "Desc1TextBox";
			this.Desc1TextBox.ReadOnly = true;
			this.Desc1TextBox.Size = new System.Drawing.Size(178, 16);
			this.Desc1TextBox.TabIndex = 158;
			this.Desc1TextBox.TabStop = false;
			// 
			// totalTextBox
			// 
			this.totalTextBox.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular);
			this.totalTextBox.Location = new System.Drawing.Point(186, 104);
			this.totalTextBox.Multiline = true;
			this.totalTextBox.Name = "totalTextBox";
			this.totalTextBox.Size = new System.Drawing.Size(32, 16);
			this.totalTextBox.TabIndex = 0;
			this.totalTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// CountLabel
			// 
			this.CountLabel.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular);
			this.CountLabel.Location = new System.Drawing.Point(188, 91);
			this.CountLabel.Name = "CountLabel";
			this.CountLabel.Size = new System.Drawing.Size(32, 16);
			this.CountLabel.Text = "Count";
			// 
			// ALUTextBox
			// 
			this.ALUTextBox.AcceptsReturn = true;
			this.ALUTextBox.AcceptsTab = true;
			this.ALUTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.scanItemRecordBindingSource, "ALU", true));
			this.ALUTextBox.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular);
			this.ALUTextBox.Location = new System.Drawing.Point(40, 14);
			this.ALUTextBox.Name = "ALUTextBox";
			this.ALUTextBox.ReadOnly = true;
			this.ALUTextBox.Size = new System.Drawing.Size(178, 16);
			this.ALUTextBox.TabIndex = 154;
			this.ALUTextBox.TabStop = false;
			// 
			// ALULabel
			// 
			this.ALULabel.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular);
			this.ALULabel.Location = new System.Drawing.Point(3, 17);
			this.ALULabel.Name = "ALULabel";
			this.ALULabel.Size = new System.Drawing.Size(32, 16);
			this.ALULabel.Text = "ALU";
			// 
			// SizeLabel
			// 
			this.SizeLabel.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular);
			this.SizeLabel.Location = new System.Drawing.Point(56, 91);
			this.SizeLabel.Name = "SizeLabel";
			this.SizeLabel.Size = new System.Drawing.Size(32, 16);
			this.SizeLabel.Text = "Size";
			// 
			// CostLabel
			// 
			this.CostLabel.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular);
			this.CostLabel.Location = new System.Drawing.Point(149, 91);
			this.CostLabel.Name = "CostLabel";
			this.CostLabel.Size = new System.Drawing.Size(32, 16);
			this.CostLabel.Text = "Cost";
			// 
			// PriceLabel
			// 
			this.PriceLabel.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular);
			this.PriceLabel.Location = new System.Drawing.Point(111, 91);
			this.PriceLabel.Name = "PriceLabel";
			this.PriceLabel.Size = new System.Drawing.Size(32, 16);
			this.PriceLabel.Text = "Price";
			// 
			// ScanItemDetailControlSquare
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.Desc2TextBox);
			this.Controls.Add(this.Desc1TextBox);
			this.Controls.Add(this.SerialNoTextBox);
			this.Controls.Add(this.UPCTextBox);
			this.Controls.Add(this.ALUTextBox);
			this.Controls.Add(this.ItemNoTextBox);
			this.Controls.Add(this.SizeTextBox);
			this.Controls.Add(this.PriceTextBox);
			this.Controls.Add(this.PriceLabel);
			this.Controls.Add(this.Desc2Label);
			this.Controls.Add(this.SerialNoLabel);
			this.Controls.Add(this.CostTextBox);
			this.Controls.Add(this.ItemNoLabel);
			this.Controls.Add(this.UpcLabel);
			this.Controls.Add(this.AttribLabel);
			this.Controls.Add(this.Desc1Label);
			this.Controls.Add(this.AttributeTextBox);
			this.Controls.Add(this.totalTextBox);
			this.Controls.Add(this.CountLabel);
			this.Controls.Add(this.ALULabel);
			this.Controls.Add(this.SizeLabel);
			this.Controls.Add(this.CostLabel);
			this.Name = "ScanItemDetailControlSquare";
			this.Size = new System.Drawing.Size(240, 121);
			((System.ComponentModel.ISupportInitialize)(this.rproItemBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.scanItemRecordBindingSource)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

	}
}
