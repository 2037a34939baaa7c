/*
 * Lets the user choose one of several items that match a scanned id.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using RetailMobileLib.DalvoVel;

namespace RetailMobileInv
{
    public class ItemChooserForm : Form
    {
        private List<RproItem> itemList;
        private bool showItemDetail;
        private string descLabelText;
        private RproItem itemRecord;

        public ItemChooserForm()
        {
            Name = "ItemChooserForm";
            Text = "Choose Item";
        }

        public List<RproItem> ItemList
        {
            get { return itemList; }
            set { itemList = value; }
        }

        public bool ShowItemDetail
        {
            get { return showItemDetail; }
            set { showItemDetail = value; }
        }

        public string DescLabelText
        {
            get { return descLabelText; }
            set { descLabelText = value; }
        }

        public RproItem ItemRecord
        {
            get { return itemRecord; }
        }
    }
}
