/*
 * The Inventory Check screen for a square (240 by 240) display: the VGA screen's fields and menus
 * in a window sized for the square screen, scrolling where the fields do not fit. It keeps the
 * VGA screen's name, so that the VGA screen's texts (Label.resources) apply to it.
 */
namespace RetailMobile
{
    public class InventoryCheckFormSquare : InventoryCheckFormVga
    {
        public InventoryCheckFormSquare(InventoryCheckFormController inventoryCheckFormController)
            : base(inventoryCheckFormController)
        {
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 240);
        }
    }
}
