/*
 * The stock request screen of an item.
 */
using System.Windows.Forms;

namespace RetailMobileInv
{
    public class StockRequestForm : Form
    {
    }
}
