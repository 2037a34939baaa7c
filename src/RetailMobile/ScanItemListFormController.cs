/*
 * Runs the scan form (RetailMobileInv.ScanItemListForm) on one session. An item number, ALU or
 * UPC typed or scanned into the entry box is looked up in the inventory (a chooser when several
 * items match; an unknown id is refused unless AllowUnknownItems) and the count is added to the
 * session, which saves it at once. A serialised item first takes its serial number in the same
 * box. The system quantity is hidden when the session type counts blind.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RetailMobileInv;
using RetailMobileLib.DalvoVel;
using RetailMobileLib.Localization;

namespace RetailMobile
{
    public class ScanItemListFormController : SessionFormController
    {
        private ScanForm scanForm;
        private ScanSessionItem session;
        private ScanRecord scanRecord;
        private ScanItemRecord current;

        /// <summary>
        /// The item waiting for its serial number, with its scanned id and count.
        /// </summary>
        private RproItem serialItem;
        private string serialScannedId;
        private int serialQty;

        public ScanItemListFormController(App app)
            : base(app)
        {
        }

        public override DialogResult ShowDialog(ScanSessionItem scanSession)
        {
            session = scanSession;
            scanRecord = new ScanRecord(session);
            scanRecord.Load();
            current = scanRecord.Items.Count > 0 ? (ScanItemRecord)scanRecord.Items[scanRecord.Items.Count - 1] : null;
            using (ScanItemListForm form = new ScanItemListForm(this))
            {
                scanForm = form;
                return form.ShowDialog();
            }
        }

        #region Properties

        public ScanRecord ScanRecord
        {
            get { return scanRecord; }
        }

        /// <summary>
        /// The line counted last, or null.
        /// </summary>
        public ScanItemRecord CurrentRecord
        {
            get { return current; }
        }

        public bool IsAwaitingSerialNo
        {
            get { return serialItem != null; }
        }

        #endregion

        /// <summary>
        /// Whether the session type's counts are blind, showing no system quantities.
        /// </summary>
        public static bool IsBlind(SessionType type)
        {
            GlobalConfig config = GlobalConfig.Instance;
            switch (type)
            {
                case SessionType.PI:
                    return config.BlindPI;
                case SessionType.Receiving:
                    return config.BlindReceive;
                case SessionType.TransferIn:
                    return config.BlindTransferIn;
                case SessionType.TransferOut:
                    return config.BlindTransferOut;
                default:
                    return false;
            }
        }

        #region Event Handlers

        public void ScanItemListForm_Load(object sender, EventArgs e)
        {
            Localizer.Instance.ApplyFormResources(scanForm);
            scanForm.Title = ScanSessionFormController.Title(session.Type);
            scanForm.ScanName = session.Name;
            scanForm.Blind = IsBlind(session.Type);
            scanForm.Count = "1";
            UpdateForm();
        }

        /// <summary>
        /// Enter in the entry box counts the id typed there, or takes it as the serial number
        /// of the item waiting for one; the form has checked the count.
        /// </summary>
        public void ItemNoKeyPress_Event(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != (char)Keys.Enter)
                return;
            e.Handled = true;
            string id = (scanForm.ItemNo ?? "").Trim();
            if (serialItem != null)
                TakeSerialNo(id);
            else if (id.Length > 0)
                CountId(id, int.Parse(scanForm.Count));
        }

        /// <summary>
        /// Sets the counted quantity of the current line.
        /// </summary>
        public void SetTotal(int qty)
        {
            if (current == null)
                return;
            scanRecord.SetQty(current, qty);
            UpdateForm();
        }

        public void DeleteRecord(ScanItemRecord record)
        {
            if (Messages.YesNoQuestion("0724", record.ItemNo) != DialogResult.Yes)
                return;
            scanRecord.Remove(record);
            if (current == record)
                current = scanRecord.Items.Count > 0 ? (ScanItemRecord)scanRecord.Items[scanRecord.Items.Count - 1] : null;
            UpdateForm();
        }

        public void PrintQuickPrintMenu_Click(object sender, EventArgs e)
        {
            using (PrintLabelForm printForm = new PrintLabelForm())
            {
                DialogResult result = printForm.ShowDialog();
                scanForm.Activate();
                if (result != DialogResult.Cancel)
                    scanForm.IsQuickPrintOn = true;
            }
        }

        public void PrintPrintMenu_Click(object sender, EventArgs e)
        {
            if (scanForm.IsQuickPrintOn)
            {
                scanForm.IsQuickPrintOn = false;
                return;
            }
            using (PrintLabelForm printForm = new PrintLabelForm())
            {
                DialogResult result = printForm.ShowDialog();
                scanForm.Activate();
                if (result != DialogResult.Cancel && current != null)
                    Printer.Instance.Print(current, scanRecord.Items);
            }
        }

        public void DoneButton_Click(object sender, EventArgs e)
        {
            scanForm.Close();
        }

        #endregion

        #region Private Methods

        private void CountId(string id, int qty)
        {
            List<RproItem> items = Inventory.Instance.FindItem(id);
            RproItem item = null;
            if (items.Count == 1)
            {
                item = items[0];
            }
            else if (items.Count > 1)
            {
                item = ChooseItem(id, items);
                if (item == null)
                {
                    scanForm.ItemNoFocus();
                    return;
                }
            }
            else if (!GlobalConfig.Instance.AllowUnknownItems)
            {
                Messages.OKExclamation("0313");
                scanForm.ItemNo = "";
                scanForm.ItemNoFocus();
                return;
            }

            if (item != null && item.SerialMethod != RproItemSerialMethod.None)
            {
                serialItem = item;
                serialScannedId = id;
                serialQty = qty;
                scanForm.ItemNo = "";
                UpdateForm();
                return;
            }
            Count(item, id, null, qty);
        }

        private RproItem ChooseItem(string id, List<RproItem> items)
        {
            using (ItemChooserForm chooser = new ItemChooserForm())
            {
                chooser.ItemList = items;
                // Show desc and item no if items have different desc
                string desc = items[0].Desc1;
                foreach (RproItem item in items)
                {
                    if (!string.Equals(desc, item.Desc1))
                    {
                        chooser.ShowItemDetail = true;
                        desc = id;
                        break;
                    }
                }
                chooser.DescLabelText = desc;
                chooser.ShowDialog();
                scanForm.Activate();
                return chooser.DialogResult == DialogResult.OK ? chooser.ItemRecord : null;
            }
        }

        private void TakeSerialNo(string serialNo)
        {
            if (serialNo.Length == 0 && serialItem.SerialMethod == RproItemSerialMethod.Required)
            {
                Messages.OKExclamation("0723", serialItem.ItemNo);
                scanForm.ItemNoFocus();
                return;
            }
            RproItem item = serialItem;
            serialItem = null;
            Count(item, serialScannedId, serialNo.Length == 0 ? null : serialNo, serialQty);
        }

        private void Count(RproItem item, string scannedId, string serialNo, int qty)
        {
            current = scanRecord.Count(item, scannedId, serialNo, qty);
            scanForm.ItemNo = "";
            scanForm.Count = "1";
            UpdateForm();
            if (scanForm.IsQuickPrintOn)
                Printer.Instance.Print(current, scanRecord.Items);
        }

        /// <summary>
        /// Shows the session's lines and totals and the current line, and puts the focus on the
        /// entry box.
        /// </summary>
        private void UpdateForm()
        {
            Dictionary<string, bool> itemNos = new Dictionary<string, bool>();
            foreach (ScanItemRecord record in scanRecord.Items)
                itemNos[record.ItemNo ?? ""] = true;
            scanForm.NumScans = scanRecord.Items.Count.ToString();
            scanForm.NumItemNos = itemNos.Count.ToString();
            scanForm.NumItems = scanRecord.TotalItemCt.ToString();
            RproItem item = serialItem ?? (current == null ? null : current.InventoryItemRecord);
            scanForm.SystemTotal = item == null ? "" : item.QtyLocalized;
            scanForm.Refresh();
            scanForm.ItemNoFocus();
        }

        #endregion
    }
}
