/*
 * Shows one scanned item record as a compact row with item id, quantity, serial number, and the
 * inventory item's description, attribute and size. Assigning ScanItemRecord refreshes the row
 * through ScanItemUpdated, which looks up the inventory item and caches it on the record when it
 * is missing. BackColor and Highlight share RestoreColor: BackColor stores the normal color, and
 * Highlight switches the row to system control colors and back to that stored color. Choosing
 * Delete from the context menu raises Deleted with this control as sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RetailMobileLib.DalvoVel;

namespace RetailMobile
{
    /// <summary>
    /// Summary description for ScanItemControl.
    /// </summary>
    public class ScanItemControl : UserControl
    {
        #region Events
        /// <summary>
        /// Raised from the Delete menu item. It is invoked without a null check, so a handler must
        /// be attached before the menu can be used.
        /// </summary>
        public event EventHandler Deleted;
        #endregion

        #region Private Members
        protected ScanItemRecord scanItemRecord;
        /// <summary>
        /// Color that Highlight restores when it is turned off. Only the BackColor setter writes
        /// it, including the assignment in InitializeComponent, so it starts as
        /// SystemColors.Window.
        /// </summary>
        private Color RestoreColor;
        private bool highlight;
        private Label DescLabel;
        private Label ItemIdLabel;
        public TextBox QtyTextBox;
        private Label AttribLabel;
        private Label SizeLabel;
        private ContextMenu contextMenu1;
        private MenuItem ScanItemControlContextMenu;
        private Label SerialNoTextBox;
        #endregion

        #region Constructor and Dispose
        public ScanItemControl()
        {
            InitializeComponent();

            // No record is assigned yet, so this clears the placeholder texts the designer put in
            // the labels.
            ScanItemUpdated();
        }
        #endregion

        #region Public Methods
        public ScanItemRecord ScanItemRecord
        {
            get { return scanItemRecord; }
            set
            {
                scanItemRecord = value;
                ScanItemUpdated();
            }
        }
        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                // Stored before it is applied so that Highlight can return to it. Setting
                // BackColor while highlighted paints the row in this color even though highlight
                // stays true.
                RestoreColor = value;
                QtyTextBox.BackColor = value;
                SerialNoTextBox.BackColor = value;
                base.BackColor = value;
            }
        }
        public bool Highlight
        {
            get { return highlight; }
            set
            {
                // Returns early on an unchanged value, so repeated assignments do not repaint the
                // row.
                if (highlight == value)
                    return;

                highlight = value;

                if (highlight)
                {
                    QtyTextBox.BackColor = SystemColors.Control;
                    SerialNoTextBox.BackColor = SystemColors.Control;
                    // Writes base.BackColor rather than BackColor, so RestoreColor keeps the
                    // normal color while the row is highlighted.
                    base.BackColor = SystemColors.Control;
                    QtyTextBox.ForeColor = SystemColors.ControlText;
                    SerialNoTextBox.ForeColor = SystemColors.ControlText;
                }
                else
                {
                    QtyTextBox.BackColor = RestoreColor;
                    SerialNoTextBox.BackColor = RestoreColor;
                    base.BackColor = RestoreColor;
                    QtyTextBox.ForeColor = SystemColors.WindowText;
                    SerialNoTextBox.ForeColor = SystemColors.WindowText;
                }
            }
        }

        #endregion

        #region Private Methods
        public void ScanItemUpdated()
        {
            if (ScanItemRecord == null)
            {
                QtyTextBox.Text = "";
                ItemIdLabel.Text = "";
                DescLabel.Text = "";
                AttribLabel.Text = "";
                SizeLabel.Text = "";
                SerialNoTextBox.Text = "";
            }
            else
            {
                ItemIdLabel.Text = ScanItemRecord.ScannedItemId;
                QtyTextBox.Text = ScanItemRecord.TotalQty.ToString();
                SerialNoTextBox.Text = ScanItemRecord.SerialNo;

                // Uses the cached inventory item if there is one. Otherwise it looks up the
                // scanned id and stores the first match on the record, so later refreshes skip the
                // lookup.
                RproItem item = ScanItemRecord.InventoryItemRecord;
                if (item == null)
                {
                    var items = Inventory.Instance.FindItem(ScanItemRecord.ScannedItemId);
                    if (items == null || items.Count == 0)
                    {
                        DescLabel.Text = "";
                        AttribLabel.Text = "";
                        SizeLabel.Text = "";
                        // With no match, the description fields stay blank, while the id, quantity
                        // and serial number set above remain shown.
                        return;
                    }
                    item = items[0];
                    ScanItemRecord.InventoryItemRecord = item;
                }
                // Falls back to the scanned id when the item has no first description.
                DescLabel.Text = ScanItemRecord.InventoryItemRecord.Desc1 ?? ScanItemRecord.ScannedItemId;
                AttribLabel.Text = ScanItemRecord.InventoryItemRecord.Attrib;
                SizeLabel.Text = ScanItemRecord.InventoryItemRecord.Size;
            }
        }
        #endregion

        #region Component Designer generated methodss
        private System.ComponentModel.IContainer components = null;

        private void ScanItemControlContextMenu_Click(object sender, EventArgs e)
        {
            // Passes this control as sender, so the owner can tell which row to remove.
            Deleted(this, e);
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. Child controls in Controls are
            // disposed by the base class.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DescLabel = new System.Windows.Forms.Label();
            ItemIdLabel = new System.Windows.Forms.Label();
            QtyTextBox = new System.Windows.Forms.TextBox();
            AttribLabel = new System.Windows.Forms.Label();
            SizeLabel = new System.Windows.Forms.Label();
            contextMenu1 = new System.Windows.Forms.ContextMenu();
            ScanItemControlContextMenu = new System.Windows.Forms.MenuItem();
            SerialNoTextBox = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // DescLabel
            // 
            DescLabel.Font = new System.Drawing.Font("Lucida Console", 10F, System.Drawing.FontStyle.Bold);
            DescLabel.Location = new System.Drawing.Point(0, 0);
            DescLabel.Name = "DescLabel";
            DescLabel.Size = new System.Drawing.Size(174, 20);
            DescLabel.Text = "label1";
            // 
            // ItemIdLabel
            // 
            ItemIdLabel.Font = new System.Drawing.Font("Lucida Console", 8F, System.Drawing.FontStyle.Regular);
            ItemIdLabel.Location = new System.Drawing.Point(81, 15);
            ItemIdLabel.Name = "ItemIdLabel";
            ItemIdLabel.Size = new System.Drawing.Size(137, 14);
            ItemIdLabel.Text = "01234567890123456789";
            ItemIdLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // QtyTextBox
            // 
            QtyTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            QtyTextBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            QtyTextBox.Location = new System.Drawing.Point(165, -3);
            QtyTextBox.Multiline = true;
            QtyTextBox.Name = "QtyTextBox";
            QtyTextBox.Size = new System.Drawing.Size(53, 23);
            QtyTextBox.TabIndex = 0;
            QtyTextBox.Text = "999999";
            QtyTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // AttribLabel
            // 
            AttribLabel.Font = new System.Drawing.Font("Lucida Console", 8F, System.Drawing.FontStyle.Regular);
            AttribLabel.Location = new System.Drawing.Point(3, 15);
            AttribLabel.Name = "AttribLabel";
            AttribLabel.Size = new System.Drawing.Size(62, 14);
            AttribLabel.Text = "XXXXXXXX";
            // 
            // SizeLabel
            // 
            SizeLabel.Font = new System.Drawing.Font("Lucida Console", 8F, System.Drawing.FontStyle.Regular);
            SizeLabel.Location = new System.Drawing.Point(3, 27);
            SizeLabel.Name = "SizeLabel";
            SizeLabel.Size = new System.Drawing.Size(62, 14);
            SizeLabel.Text = "XXXXXXXX";
            // 
            // contextMenu1
            // 
            contextMenu1.MenuItems.Add(ScanItemControlContextMenu);
            // 
            // ScanItemControlContextMenu
            // 
            ScanItemControlContextMenu.Text = "Delete";
            ScanItemControlContextMenu.Click += new System.EventHandler(ScanItemControlContextMenu_Click);
            // 
            // SerialNoTextBox
            // 
            SerialNoTextBox.Font = new System.Drawing.Font("Lucida Console", 8F, System.Drawing.FontStyle.Regular);
            SerialNoTextBox.Location = new System.Drawing.Point(59, 27);
            SerialNoTextBox.Name = "SerialNoTextBox";
            SerialNoTextBox.Size = new System.Drawing.Size(159, 14);
            SerialNoTextBox.Text = "01234567890123456789";
            SerialNoTextBox.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ScanItemControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            BackColor = System.Drawing.SystemColors.Window;
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Controls.Add(SerialNoTextBox);
            Controls.Add(ItemIdLabel);
            Controls.Add(SizeLabel);
            Controls.Add(AttribLabel);
            Controls.Add(QtyTextBox);
            Controls.Add(DescLabel);
            ContextMenu = contextMenu1;
            Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            Name = "ScanItemControl";
            Size = new System.Drawing.Size(220, 40);
            ResumeLayout(false);
        }
        #endregion
    }
}
