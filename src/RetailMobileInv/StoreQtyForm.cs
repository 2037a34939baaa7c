/*
 * Shows an item's quantity in each store, as the store server answered: the label above the list
 * shows DescLabelText, the list each store's name (its number when it has no name) and quantity,
 * with the item's quantity decimals. OK closes it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RetailMobileLib.DalvoVel;
using RetailMobileLib.Localization;
using RetailMobileLib.Services;
using RetailMobileLib.Util;

namespace RetailMobileInv
{
    public class StoreQtyForm : Form
    {
        private Label DescLabel;
        private ListView StoreQtyListView;
        private ColumnHeader StoreColumnHeader;
        private ColumnHeader QtyColumnHeader;
        private MainMenu mainMenu1;
        private MenuItem OKMenuItem;

        /// <summary>
        /// The caller must set ItemRecord and StoreQtys before showing the form, because Load reads
        /// both; a null in either throws there.
        /// </summary>
        private RproItem itemRecord;
        private List<StoreQty> storeQtys;

        public StoreQtyForm()
        {
            InitializeComponent();
            // The label's text comes from the caller through DescLabelText, so it is kept out of
            // localization.
            Localizer.MakeNonLocalizable(DescLabel);
        }

        public RproItem ItemRecord
        {
            get { return itemRecord; }
            set { itemRecord = value; }
        }

        public List<StoreQty> StoreQtys
        {
            get { return storeQtys; }
            set { storeQtys = value; }
        }

        public string DescLabelText
        {
            get { return DescLabel.Text; }
            set { DescLabel.Text = value; }
        }

        private void StoreQtyForm_Load(object sender, EventArgs e)
        {
            Localizer.Instance.ApplyFormResources(this);
            // BeginUpdate and EndUpdate hold off repainting until every store row has been added.
            StoreQtyListView.BeginUpdate();
            foreach (StoreQty storeQty in storeQtys)
            {
                // Only a null name falls back to the number: a store with no name and number "12"
                // shows "12", but an empty name shows a blank cell. The quantity is formatted with
                // the item's QtyDecimals, not the store's.
                ListViewItem row = new ListViewItem(new string[] { storeQty.StoreName ?? storeQty.StoreNo,
                    Localizer.ToLocalQty(storeQty.Qty, itemRecord.QtyDecimals) });
                StoreQtyListView.Items.Add(row);
            }
            StoreQtyListView.EndUpdate();
            FullScreen.PrepareFullScreen(this);
        }

        private void OKMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The list view fills the space under the top-docked label, with a 160-wide Store column
        /// and a 60-wide, right-aligned Qty column.
        /// </summary>
        private void InitializeComponent()
        {
            this.DescLabel = new System.Windows.Forms.Label();
            this.StoreQtyListView = new System.Windows.Forms.ListView();
            this.StoreColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.QtyColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.OKMenuItem = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // DescLabel
            // 
            this.DescLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.DescLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.DescLabel.Name = "DescLabel";
            this.DescLabel.Size = new System.Drawing.Size(240, 20);
            // 
            // StoreQtyListView
            // 
            this.StoreQtyListView.Columns.Add(this.StoreColumnHeader);
            this.StoreQtyListView.Columns.Add(this.QtyColumnHeader);
            this.StoreQtyListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StoreQtyListView.FullRowSelect = true;
            this.StoreQtyListView.Name = "StoreQtyListView";
            this.StoreQtyListView.TabIndex = 0;
            this.StoreQtyListView.View = System.Windows.Forms.View.Details;
            this.StoreColumnHeader.Text = "Store";
            this.StoreColumnHeader.Width = 160;
            this.QtyColumnHeader.Text = "Qty";
            this.QtyColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.QtyColumnHeader.Width = 60;
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.OKMenuItem);
            this.OKMenuItem.Text = "OK";
            this.OKMenuItem.Click += new System.EventHandler(this.OKMenuItem_Click);
            // 
            // StoreQtyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.StoreQtyListView);
            this.Controls.Add(this.DescLabel);
            this.Menu = this.mainMenu1;
            this.Name = "StoreQtyForm";
            this.Text = "Store Quantities";
            this.Load += new System.EventHandler(this.StoreQtyForm_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
