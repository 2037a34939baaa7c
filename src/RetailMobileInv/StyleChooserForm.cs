/*
 * Inventory Search: lists the inventory's styles and their items.
 */
using System.Windows.Forms;

namespace RetailMobileInv
{
    public class StyleChooserForm : Form
    {
        public StyleChooserForm()
        {
            Name = "StyleChooserForm";
            Text = "Inventory Search";
        }
    }
}
