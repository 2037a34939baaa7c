/*
 * Shows one scanned record by pointing two binding sources at it: one at the scan record, one at
 * its inventory item, or at a new RproItem made from the item number when none is attached. Cost
 * fields show only when the global setting allows them. The count box is unbound, so it is set
 * through Count or UpdateDisplay.
 */
using System.Windows.Forms;
using RetailMobileLib.DalvoVel;

namespace RetailMobile
{
    public partial class ScanItemDetailControlScalable: UserControl, ScanItemDetailControl
    {
        private ScanItemRecord scanItemRecord;

        public ScanItemDetailControlScalable()
        {
            InitializeComponent();

            var config = GlobalConfig.Instance;
            this.CostLabel.Visible = config.ShowInventoryCost;
            this.CostTextBox.Visible = config.ShowInventoryCost;
        }

        public ScanItemRecord ScanItemRecord
        {
            get { return scanItemRecord; }
            set
            {
                scanItemRecord = value;

                scanItemRecordBindingSource.DataSource = scanItemRecord;
                rproItemBindingSource.DataSource = scanItemRecord.InventoryItemRecord ?? new RproItem(scanItemRecord.ItemNo);
            }
        }

        public int Count
        {
            // The getter reads the record's TotalQty, but the setter only writes the box text and
            // leaves the record unchanged.
            get { return scanItemRecord != null ? scanItemRecord.TotalQty : 0; }
            set { this.totalTextBox.Text = value.ToString(); }
        }

        public void UpdateDisplay()
        {
            // Re-reads the bound fields after the record changes in place; the unbound count box
            // is refreshed below.
            this.scanItemRecordBindingSource.ResetCurrentItem();

            // Only show scanned qty in totalTextBox for this instance
            if (scanItemRecord != null)
                this.totalTextBox.Text = scanItemRecord.TotalQty.ToString();
            else
                this.totalTextBox.Text = "";
        }

        public TextBox TotalTextBox
        {
            get { return totalTextBox; }
        }

        bool ScanItemDetailControl.Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }
    }
}
