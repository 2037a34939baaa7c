/*
 * Shows an item's quantity in each store.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using RetailMobileLib.DalvoVel;
using RetailMobileLib.Services;

namespace RetailMobileInv
{
    public class StoreQtyForm : Form
    {
        private RproItem itemRecord;
        private List<StoreQty> storeQtys;
        private string descLabelText;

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
            get { return descLabelText; }
            set { descLabelText = value; }
        }
    }
}
