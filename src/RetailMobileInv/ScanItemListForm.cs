/*
 * The scan screen of a session: items are counted into the session here.
 */
using System.Windows.Forms;
using RetailMobile;

namespace RetailMobileInv
{
    public class ScanItemListForm : Form
    {
        public ScanItemListForm()
        {
            Name = "ScanItemListForm";
            Text = "Scan";
        }
    }
}
