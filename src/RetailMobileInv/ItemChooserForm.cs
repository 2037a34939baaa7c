/*
 * Lets the user choose one of several items that match a scanned or typed id. The label above the
 * list shows DescLabelText; the list shows each item's number, attribute, size and price, and its
 * description too when ShowItemDetail is set because the descriptions differ. OK (or activating an
 * item) closes the form with the chosen item in ItemRecord; Cancel closes it without one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RetailMobileLib.DalvoVel;
using RetailMobileLib.Localization;
using RetailMobileLib.Util;

namespace RetailMobileInv
{
    /// <summary>
    /// The caller sets ItemList, ShowItemDetail and DescLabelText before showing the form, then
    /// reads ItemRecord after ShowDialog returns.
    /// </summary>
    public class ItemChooserForm : Form
    {
        private Label DescLabel;
        private ListView ItemListView;
        private ColumnHeader ItemNoColumnHeader;
        private ColumnHeader DescColumnHeader;
        private ColumnHeader AttribColumnHeader;
        private ColumnHeader SizeColumnHeader;
        private ColumnHeader PriceColumnHeader;
        private MainMenu mainMenu1;
        private MenuItem OKMenuItem;
        private MenuItem CancelMenuItem;

        /// <summary>
        /// Read only once, in ItemChooserForm_Load, so changes made after the form has loaded do
        /// not reach the list; null gives an empty list.
        /// </summary>
        private List<RproItem> itemList;
        private bool showItemDetail;
        private RproItem itemRecord;

        public ItemChooserForm()
        {
            InitializeComponent();
            Localizer.MakeNonLocalizable(DescLabel);
        }

        public List<RproItem> ItemList
        {
            get { return itemList; }
            set { itemList = value; }
        }

        /// <summary>
        /// Shows each item's description in the list, for items whose descriptions differ.
        /// </summary>
        public bool ShowItemDetail
        {
            get { return showItemDetail; }
            set { showItemDetail = value; }
        }

        public string DescLabelText
        {
            get { return DescLabel.Text; }
            set { DescLabel.Text = value; }
        }

        /// <summary>
        /// The chosen item, or null when none was chosen.
        /// </summary>
        public RproItem ItemRecord
        {
            get { return itemRecord; }
        }

        private void ItemChooserForm_Load(object sender, EventArgs e)
        {
            Localizer.Instance.ApplyFormResources(this);
            // A width of 0 hides the description column without removing it, so every row still
            // fills the same five columns in the same order.
            DescColumnHeader.Width = showItemDetail ? 90 : 0;
            ItemListView.BeginUpdate();
            ItemListView.Items.Clear();
            if (itemList != null)
            {
                foreach (RproItem item in itemList)
                {
                    // The subitem order must match the column order added in InitializeComponent:
                    // number, description, attribute, size, price.
                    ListViewItem row = new ListViewItem(new string[] { item.ItemNo, item.Desc1, item.Attrib, item.Size, item.PriceLocalized });
                    // Keeping the item in Tag lets OK return the very object from ItemList without
                    // looking it up again.
                    row.Tag = item;
                    ItemListView.Items.Add(row);
                }
            }
            // Selecting and focusing the first row lets OK or Enter take it at once, so with a
            // single match one key press chooses it.
            if (ItemListView.Items.Count > 0)
            {
                ItemListView.Items[0].Selected = true;
                ItemListView.Items[0].Focused = true;
            }
            ItemListView.EndUpdate();
            ItemListView.Focus();
            FullScreen.PrepareFullScreen(this);
        }

        private void OKMenuItem_Click(object sender, EventArgs e)
        {
            // With nothing selected, which happens when the list is empty, OK does nothing and the
            // form stays open.
            if (ItemListView.SelectedItems.Count == 0)
                return;
            // ItemActivate is wired to this handler as well, so activating a row takes the same
            // path as the OK menu item.
            itemRecord = (RproItem)ItemListView.SelectedItems[0].Tag;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void CancelMenuItem_Click(object sender, EventArgs e)
        {
            // Cleared so that a cancelled form always reports no item, even if one was chosen
            // before.
            itemRecord = null;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void ItemChooserForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // KeyPreview, set in InitializeComponent, lets the form see Escape before the list
                // does; it then acts exactly like Cancel.
                e.Handled = true;
                CancelMenuItem_Click(sender, e);
            }
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.DescLabel = new System.Windows.Forms.Label();
            this.ItemListView = new System.Windows.Forms.ListView();
            this.ItemNoColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.DescColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.AttribColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.SizeColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.PriceColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.OKMenuItem = new System.Windows.Forms.MenuItem();
            this.CancelMenuItem = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // DescLabel
            // 
            this.DescLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.DescLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.DescLabel.Name = "DescLabel";
            this.DescLabel.Size = new System.Drawing.Size(240, 20);
            // 
            // ItemListView
            // 
            this.ItemListView.Columns.Add(this.ItemNoColumnHeader);
            this.ItemListView.Columns.Add(this.DescColumnHeader);
            this.ItemListView.Columns.Add(this.AttribColumnHeader);
            this.ItemListView.Columns.Add(this.SizeColumnHeader);
            this.ItemListView.Columns.Add(this.PriceColumnHeader);
            this.ItemListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ItemListView.FullRowSelect = true;
            this.ItemListView.HideSelection = false;
            this.ItemListView.MultiSelect = false;
            this.ItemListView.Name = "ItemListView";
            this.ItemListView.TabIndex = 0;
            this.ItemListView.View = System.Windows.Forms.View.Details;
            this.ItemListView.ItemActivate += new System.EventHandler(this.OKMenuItem_Click);
            this.ItemNoColumnHeader.Text = "Item No";
            this.ItemNoColumnHeader.Width = 50;
            this.DescColumnHeader.Text = "Description";
            this.DescColumnHeader.Width = 90;
            this.AttribColumnHeader.Text = "Attr";
            this.AttribColumnHeader.Width = 50;
            this.SizeColumnHeader.Text = "Size";
            this.SizeColumnHeader.Width = 40;
            this.PriceColumnHeader.Text = "Price";
            this.PriceColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.PriceColumnHeader.Width = 60;
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.OKMenuItem);
            this.mainMenu1.MenuItems.Add(this.CancelMenuItem);
            this.OKMenuItem.Text = "OK";
            this.OKMenuItem.Click += new System.EventHandler(this.OKMenuItem_Click);
            this.CancelMenuItem.Text = "Cancel";
            this.CancelMenuItem.Click += new System.EventHandler(this.CancelMenuItem_Click);
            // 
            // ItemChooserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.ItemListView);
            this.Controls.Add(this.DescLabel);
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.Name = "ItemChooserForm";
            this.Text = "Choose Item";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ItemChooserForm_KeyDown);
            this.Load += new System.EventHandler(this.ItemChooserForm_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
