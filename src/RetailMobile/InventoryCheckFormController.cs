/*
 * Runs an inventory lookup dialog. ShowDialog picks a square or VGA form by screen shape, and that
 * form's events call back into this controller. Pressing Enter in the item number, ALU or UPC box
 * runs ProcessSKU. ProcessSKU clears the fields, searches Inventory, lets the user choose when
 * several items match, fills the form from the chosen record and keeps that record in item. The
 * print menu entries turn quick-print mode on or off, or print one label for the kept record.
 */
using RetailMobileLib;
using RetailMobileLib.DalvoVel;
using RetailMobileLib.Localization;
using RetailMobileInv;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace RetailMobile
{
    /// <summary>
    /// Summary description for InventoryCheckFormController.
    /// </summary>
    public class InventoryCheckFormController : FormController
    {

        #region Public Methods
        public InventoryCheckFormController(App app)
            : base(app)
        {
        }
        #endregion

        #region Private Fields
        /// <summary>
        /// Set only by ShowDialog, and every other method uses it without a null check, so they
        /// must run only while that dialog is open.
        /// </summary>
        private InventoryCheckForm inventoryCheckForm;
        /// <summary>
        /// The record from the last successful lookup, and null before any lookup or after a lookup
        /// that finds nothing; PrintLabel prints this record.
        /// </summary>
        private RproItem item;
        #endregion

        #region Public Methods

        public DialogResult ShowDialog()
        {
            Rectangle screenSize = Screen.PrimaryScreen.Bounds;
            // For example, 240x240 gives the square form and 240x320 gives the VGA form.
            if (screenSize.Height == screenSize.Width)  // display is square
            {
                this.inventoryCheckForm = new InventoryCheckFormSquare(this);
            }
            else
            {
                this.inventoryCheckForm = new InventoryCheckFormVga(this);
            }

            // Cleared so that a print request made before any lookup finds no item.
            this.item = null;
            // The cast lets the using block dispose the form once the dialog returns.
            using ((Form)this.inventoryCheckForm)
            {
                return this.inventoryCheckForm.ShowDialog();
            }
        }

        /// <summary>
        /// Blanks all thirteen display fields, so a failed lookup leaves no data from the previous
        /// item on screen.
        /// </summary>
        public void ClearFields()
        {
            this.inventoryCheckForm.ItemNo = "";
            this.inventoryCheckForm.ALU = "";
            this.inventoryCheckForm.UPC = "";
            this.inventoryCheckForm.Price = "";
            this.inventoryCheckForm.OrigPrice = "";
            this.inventoryCheckForm.BasePrice = "";
            this.inventoryCheckForm.ComparePrice = "";
            this.inventoryCheckForm.Desc1 = "";
            this.inventoryCheckForm.Desc2 = "";
            this.inventoryCheckForm.Attribute = "";
            this.inventoryCheckForm.ItemSize = "";
            this.inventoryCheckForm.Quantity = "";
            this.inventoryCheckForm.DcsCode = "";
        }
        #endregion
        
        #region Event Handlers

        /// <summary>
        /// Focusing the item number box lets the first scan or typed code go straight into it.
        /// </summary>
        public void InventoryCheck_Load(object sender, EventArgs e)
        {
            Localizer.Instance.ApplyFormResources(this.inventoryCheckForm);
            DownloadThread.Instance.Enabled = true;
            this.inventoryCheckForm.ItemNoFocus();
        }

        /// <summary>
        /// Returns true only when a record was found and shown. The code is passed by value, so
        /// clearing the boxes first does not lose it.
        /// </summary>
        private bool ProcessSKU(string sku)
        {
            ClearFields();

            Inventory inv = Inventory.Instance;
            List<RproItem> resultList = inv.FindItem(sku);
            RproItem thisRecord = null;
            // A null result or an empty list leaves thisRecord null, which leads to the not-found
            // message below.
            if (resultList != null)
            {
                if (resultList.Count == 1)
                {
                    thisRecord= resultList[0];
                }
                else if (resultList.Count > 1)
                {
                    using (ItemChooserForm itemChooserForm = new ItemChooserForm())
                    {
                        itemChooserForm.ItemList = resultList;
                        
                        // Show desc and item no if items have different desc
                        string firstDesc = resultList[0].Desc1;
                        // If any match has a different Desc1, the chooser shows item details and
                        // its label shows the searched code. For example, three matches all
                        // described as "Shirt" show the label "Shirt", but if one is "Tie" the
                        // label is the sku.
                        foreach (RproItem prItem in resultList)
                        {
                            if (!firstDesc.Equals(prItem.Desc1))
                            {
                                itemChooserForm.ShowItemDetail = true;    
                                firstDesc = sku; 
                                break;
                            }
                        }
                        itemChooserForm.DescLabelText=firstDesc;
                        itemChooserForm.ShowDialog();                        
                        if (itemChooserForm.DialogResult == DialogResult.OK)
                        {
                            thisRecord = itemChooserForm.ItemRecord;
                        }
                        else
                        {
                            // Cancelling the chooser returns with no message and no quick print.
                            return false;
                        }
                    }
                }
            }

            bool processed;
            if (thisRecord == null)
            {
                processed = false;
                Messages.OKExclamation("0313");
                // Clearing item here stops a later print from using the record of an earlier
                // lookup.
                this.item = null;
            }
            else
            {
                processed = true;
                this.inventoryCheckForm.ItemNo = thisRecord.ItemNo;
                this.inventoryCheckForm.ALU = thisRecord.Alu;
                this.inventoryCheckForm.UPC = thisRecord.Upc;
                this.inventoryCheckForm.Desc1 = thisRecord.Desc1;
                this.inventoryCheckForm.Desc2 = thisRecord.Desc2;
                this.inventoryCheckForm.Attribute = thisRecord.Attrib;
                this.inventoryCheckForm.ItemSize = thisRecord.Size;
                this.inventoryCheckForm.Price = thisRecord.PriceLocalized;
                this.inventoryCheckForm.OrigPrice = thisRecord.OrigPriceLocalized;
                this.inventoryCheckForm.BasePrice = thisRecord.BasePriceLocalized;
                this.inventoryCheckForm.ComparePrice = thisRecord.ComparePriceLocalized;
                this.inventoryCheckForm.Quantity = thisRecord.QtyLocalized;
                this.inventoryCheckForm.DcsCode = thisRecord.DcsCode;

                this.item = thisRecord;
            }
            this.inventoryCheckForm.ItemNoFocus();
            
            // In quick-print mode, each successful lookup prints one label with no further prompt.
            if (processed && this.inventoryCheckForm.IsQuickPrintOn)
            {
                PrintLabel();
            }

            return processed;
        }

        /// <summary>
        /// Only Enter with a non-empty box starts a lookup, and other keys pass through. Setting
        /// Handled keeps the Enter key from being processed further by the box.
        /// </summary>
        public void ItemNoKeyPress_Event(Object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar != (char)Keys.Enter) || this.inventoryCheckForm.ItemNo == null || this.inventoryCheckForm.ItemNo.Equals(""))
            {
                return;
            }
            e.Handled = true;
            ProcessSKU(this.inventoryCheckForm.ItemNo);
        }

        /// <summary>
        /// Same as the item number handler, but searches by the ALU box.
        /// </summary>
        public void ALUKeyPress_Event(Object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar != (char)Keys.Enter) || this.inventoryCheckForm.ALU == null || this.inventoryCheckForm.ALU.Equals(""))
            {
                return;
            }
            e.Handled = true;
            ProcessSKU(this.inventoryCheckForm.ALU);
        }

        /// <summary>
        /// Same as the item number handler, but searches by the UPC box.
        /// </summary>
        public void UPCKeyPress_Event(Object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar != (char)Keys.Enter) || this.inventoryCheckForm.UPC == null || this.inventoryCheckForm.UPC.Equals(""))
            {
                return;
            }
            e.Handled = true;
            ProcessSKU(this.inventoryCheckForm.UPC);
        }

        /// <summary>
        /// Closing the form ends ShowDialog, whose using block then disposes it.
        /// </summary>
        public void DoneButton_Click(Object sender, EventArgs e)
        {
            this.inventoryCheckForm.Close();
        }
       
        /// <summary>
        /// Any result other than Cancel turns quick-print mode on. Activate gives focus back to the
        /// inventory form after the label dialog closes.
        /// </summary>
        public void PrintQuickPrintMenu_Click(Object sender, EventArgs e)
        {
            using (PrintLabelForm printForm = new PrintLabelForm())
            {
                DialogResult result = printForm.ShowDialog();
                this.inventoryCheckForm.Activate();
                if (result == DialogResult.Cancel) return;
                this.inventoryCheckForm.IsQuickPrintOn = true;
            }
        }

        /// <summary>
        /// Works as a toggle. While quick print is on, it only turns it off. Otherwise it shows the
        /// label dialog and prints the current item, unless the dialog is cancelled or no item has
        /// been found.
        /// </summary>
        public void PrintPrintMenu_Click(Object sender, EventArgs e)
        {
            if (!this.inventoryCheckForm.IsQuickPrintOn)
            {
                using (PrintLabelForm printForm = new PrintLabelForm())
                {
                    DialogResult result = printForm.ShowDialog();
                    this.inventoryCheckForm.Activate();
                    if (result == DialogResult.Cancel || this.item == null) return;
                    PrintLabel();
                }
            }
            else
            {
                this.inventoryCheckForm.IsQuickPrintOn = false;
            }
        }

        /// <summary>
        /// Builds a scan record for the current item with a quantity of 1 and sends it to the
        /// shared Printer. The callers here reach it only once item is set.
        /// </summary>
        public void PrintLabel()
        {
            ScanRecord scanRecord = new ScanRecord(null);
            ScanItemRecord scanItemRecord = new ScanItemRecord(scanRecord);
            scanItemRecord.InventoryItemRecord = this.item;
            scanItemRecord.TotalQty = 1;
            Printer printer = Printer.Instance;
            printer.Print(scanItemRecord, null);
        }
        #endregion
    }
}
