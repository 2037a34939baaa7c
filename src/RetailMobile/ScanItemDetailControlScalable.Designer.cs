namespace RetailMobile
{
    partial class ScanItemDetailControlScalable
    {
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
        /// Cleanup any used resources.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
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
            this.Desc2TextBox.Location = new System.Drawing.Point(56, 110);
            this.Desc2TextBox.Multiline = true;
            this.Desc2TextBox.Name = "Desc2TextBox";
            this.Desc2TextBox.ReadOnly = true;
            this.Desc2TextBox.Size = new System.Drawing.Size(166, 23);
            this.Desc2TextBox.TabIndex = 162;
            this.Desc2TextBox.TabStop = false;
            //
            // rproItemBindingSource
            //
            this.rproItemBindingSource.DataSource = typeof(RetailMobileLib.DalvoVel.RproItem);
            //
            // Desc2Label
            //
            this.Desc2Label.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.Desc2Label.Location = new System.Drawing.Point(3, 114);
            this.Desc2Label.Name = "Desc2Label";
            this.Desc2Label.Size = new System.Drawing.Size(50, 16);
            this.Desc2Label.Text = "Desc 2";
            //
            // SerialNoLabel
            //
            this.SerialNoLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.SerialNoLabel.Location = new System.Drawing.Point(3, 68);
            this.SerialNoLabel.Name = "SerialNoLabel";
            this.SerialNoLabel.Size = new System.Drawing.Size(50, 16);
            this.SerialNoLabel.Text = "S/N";
            //
            // CostTextBox
            //
            this.CostTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.rproItemBindingSource, "CostLocalized", true));
            this.CostTextBox.Location = new System.Drawing.Point(167, 158);
            this.CostTextBox.Multiline = true;
            this.CostTextBox.Name = "CostTextBox";
            this.CostTextBox.ReadOnly = true;
            this.CostTextBox.Size = new System.Drawing.Size(55, 21);
            this.CostTextBox.TabIndex = 161;
            this.CostTextBox.TabStop = false;
            this.CostTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // SerialNoTextBox
            //
            this.SerialNoTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.scanItemRecordBindingSource, "SerialNo", true));
            this.SerialNoTextBox.Location = new System.Drawing.Point(56, 66);
            this.SerialNoTextBox.Name = "SerialNoTextBox";
            this.SerialNoTextBox.ReadOnly = true;
            this.SerialNoTextBox.Size = new System.Drawing.Size(166, 21);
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
            this.ItemNoTextBox.Location = new System.Drawing.Point(56, 0);
            this.ItemNoTextBox.Name = "ItemNoTextBox";
            this.ItemNoTextBox.ReadOnly = true;
            this.ItemNoTextBox.Size = new System.Drawing.Size(166, 21);
            this.ItemNoTextBox.TabIndex = 151;
            //
            // ItemNoLabel
            //
            this.ItemNoLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.ItemNoLabel.Location = new System.Drawing.Point(3, 2);
            this.ItemNoLabel.Name = "ItemNoLabel";
            this.ItemNoLabel.Size = new System.Drawing.Size(51, 16);
            this.ItemNoLabel.Text = "Item #";
            //
            // PriceTextBox
            //
            this.PriceTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.rproItemBindingSource, "PriceLocalized", true));
            this.PriceTextBox.Location = new System.Drawing.Point(56, 158);
            this.PriceTextBox.Multiline = true;
            this.PriceTextBox.Name = "PriceTextBox";
            this.PriceTextBox.ReadOnly = true;
            this.PriceTextBox.Size = new System.Drawing.Size(55, 21);
            this.PriceTextBox.TabIndex = 160;
            this.PriceTextBox.TabStop = false;
            this.PriceTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // UpcLabel
            //
            this.UpcLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.UpcLabel.Location = new System.Drawing.Point(3, 46);
            this.UpcLabel.Name = "UpcLabel";
            this.UpcLabel.Size = new System.Drawing.Size(40, 16);
            this.UpcLabel.Text = "UPC";
            //
            // UPCTextBox
            //
            this.UPCTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.scanItemRecordBindingSource, "UPC", true));
            this.UPCTextBox.Location = new System.Drawing.Point(56, 44);
            this.UPCTextBox.Name = "UPCTextBox";
            this.UPCTextBox.ReadOnly = true;
            this.UPCTextBox.Size = new System.Drawing.Size(166, 21);
            this.UPCTextBox.TabIndex = 155;
            this.UPCTextBox.TabStop = false;
            //
            // AttribLabel
            //
            this.AttribLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.AttribLabel.Location = new System.Drawing.Point(3, 138);
            this.AttribLabel.Name = "AttribLabel";
            this.AttribLabel.Size = new System.Drawing.Size(45, 16);
            this.AttribLabel.Text = "Attrib";
            //
            // Desc1Label
            //
            this.Desc1Label.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.Desc1Label.Location = new System.Drawing.Point(3, 90);
            this.Desc1Label.Name = "Desc1Label";
            this.Desc1Label.Size = new System.Drawing.Size(50, 16);
            this.Desc1Label.Text = "Desc 1";
            //
            // SizeTextBox
            //
            this.SizeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.rproItemBindingSource, "Size", true));
            this.SizeTextBox.Location = new System.Drawing.Point(167, 134);
            this.SizeTextBox.Name = "SizeTextBox";
            this.SizeTextBox.ReadOnly = true;
            this.SizeTextBox.Size = new System.Drawing.Size(55, 21);
            this.SizeTextBox.TabIndex = 156;
            this.SizeTextBox.TabStop = false;
            //
            // AttributeTextBox
            //
            this.AttributeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.rproItemBindingSource, "Attrib", true));
            this.AttributeTextBox.Location = new System.Drawing.Point(56, 134);
            this.AttributeTextBox.Name = "AttributeTextBox";
            this.AttributeTextBox.ReadOnly = true;
            this.AttributeTextBox.Size = new System.Drawing.Size(55, 21);
            this.AttributeTextBox.TabIndex = 157;
            this.AttributeTextBox.TabStop = false;
            //
            // Desc1TextBox
            //
            this.Desc1TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.rproItemBindingSource, "Desc1", true));
            this.Desc1TextBox.Location = new System.Drawing.Point(56, 88);
            this.Desc1TextBox.Multiline = true;
            this.Desc1TextBox.Name = "Desc1TextBox";
            this.Desc1TextBox.ReadOnly = true;
            this.Desc1TextBox.Size = new System.Drawing.Size(166, 23);
            this.Desc1TextBox.TabIndex = 158;
            this.Desc1TextBox.TabStop = false;
            //
            // totalTextBox
            //
            this.totalTextBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.totalTextBox.Location = new System.Drawing.Point(167, 180);
            this.totalTextBox.Multiline = true;
            this.totalTextBox.Name = "totalTextBox";
            this.totalTextBox.Size = new System.Drawing.Size(55, 21);
            this.totalTextBox.TabIndex = 0;
            this.totalTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // CountLabel
            //
            this.CountLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.CountLabel.Location = new System.Drawing.Point(113, 182);
            this.CountLabel.Name = "CountLabel";
            this.CountLabel.Size = new System.Drawing.Size(51, 16);
            this.CountLabel.Text = "Count";
            //
            // ALUTextBox
            //
            this.ALUTextBox.AcceptsReturn = true;
            this.ALUTextBox.AcceptsTab = true;
            this.ALUTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.scanItemRecordBindingSource, "ALU", true));
            this.ALUTextBox.Location = new System.Drawing.Point(56, 22);
            this.ALUTextBox.Name = "ALUTextBox";
            this.ALUTextBox.ReadOnly = true;
            this.ALUTextBox.Size = new System.Drawing.Size(166, 21);
            this.ALUTextBox.TabIndex = 154;
            this.ALUTextBox.TabStop = false;
            //
            // ALULabel
            //
            this.ALULabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.ALULabel.Location = new System.Drawing.Point(3, 24);
            this.ALULabel.Name = "ALULabel";
            this.ALULabel.Size = new System.Drawing.Size(40, 16);
            this.ALULabel.Text = "ALU";
            //
            // SizeLabel
            //
            this.SizeLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.SizeLabel.Location = new System.Drawing.Point(113, 138);
            this.SizeLabel.Name = "SizeLabel";
            this.SizeLabel.Size = new System.Drawing.Size(40, 16);
            this.SizeLabel.Text = "Size";
            //
            // CostLabel
            //
            this.CostLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.CostLabel.Location = new System.Drawing.Point(113, 161);
            this.CostLabel.Name = "CostLabel";
            this.CostLabel.Size = new System.Drawing.Size(60, 16);
            this.CostLabel.Text = "Cost";
            //
            // PriceLabel
            //
            this.PriceLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.PriceLabel.Location = new System.Drawing.Point(3, 160);
            this.PriceLabel.Name = "PriceLabel";
            this.PriceLabel.Size = new System.Drawing.Size(60, 16);
            this.PriceLabel.Text = "Price";
            //
            // ScanItemDetailControlScalable
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.PriceTextBox);
            this.Controls.Add(this.PriceLabel);
            this.Controls.Add(this.Desc2TextBox);
            this.Controls.Add(this.Desc2Label);
            this.Controls.Add(this.SerialNoLabel);
            this.Controls.Add(this.CostTextBox);
            this.Controls.Add(this.SerialNoTextBox);
            this.Controls.Add(this.ItemNoTextBox);
            this.Controls.Add(this.ItemNoLabel);
            this.Controls.Add(this.UpcLabel);
            this.Controls.Add(this.UPCTextBox);
            this.Controls.Add(this.AttribLabel);
            this.Controls.Add(this.Desc1Label);
            this.Controls.Add(this.SizeTextBox);
            this.Controls.Add(this.AttributeTextBox);
            this.Controls.Add(this.Desc1TextBox);
            this.Controls.Add(this.totalTextBox);
            this.Controls.Add(this.CountLabel);
            this.Controls.Add(this.ALUTextBox);
            this.Controls.Add(this.ALULabel);
            this.Controls.Add(this.SizeLabel);
            this.Controls.Add(this.CostLabel);
            this.Name = "ScanItemDetailControlScalable";
            this.Size = new System.Drawing.Size(225, 201);
            ((System.ComponentModel.ISupportInitialize)(this.rproItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scanItemRecordBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
