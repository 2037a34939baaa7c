/*
 * Wraps one scanned item: the raw scanned code, an optional serial number, and a quantity kept in
 * step with the parent scan record's total. It also holds the matched inventory record that
 * supplies the item number, ALU, UPC and description. The Id property chooses among item number,
 * ALU and UPC by a global lookup-order setting, and the record's own comparer sorts on that id.
 * The separate comparer classes each sort on one fixed field. Every comparer breaks ties on serial
 * number using ordinal comparison.
 */
using System;

using RetailMobileLib;
using RetailMobileLib.DalvoVel;
using RetailMobileLib.Util;

namespace RetailMobile
{
	/// <summary>
	/// A scanned item with its quantity and inventory record; its id is chosen by the configured lookup order.
	/// </summary>
	public class ScanItemRecord : System.Collections.IComparer
	{
		protected ScanRecord   scanRecord;
        /// <summary>
        /// Quantity counted for this item alone; the parent scan record's total is adjusted by the
        /// same amounts.
        /// </summary>
        private int totalQty;
		private RproItem	inventoryItemRecord;

		public ScanRecord ScanRecord 
		{
			get{ return scanRecord; } 
			set{ scanRecord = value; } 
		}

        public ScanItemRecord(ScanRecord scanRecord)
        {
            this.totalQty = 0;
            this.scanRecord = scanRecord;
        }

        private string _scannedItemId;
        public string ScannedItemId
        {
            get { return _scannedItemId; }
            set { _scannedItemId = value; }
        }

        private string _serialNo;
        public string SerialNo
        {
            get { return _serialNo; }
            set { _serialNo = value; }
        }

        private bool _isSerializable = false;
        public bool IsSerializable
        {
            get { return _isSerializable; }
            set { _isSerializable = value; }
        }

        public bool HasSerialNo()
        {
            return !string.IsNullOrEmpty(SerialNo);
        }

        public string ItemNo
        {
            get
            {
                // Falls back to the raw scanned id when no inventory record is attached or its
                // item number is null, so the result is non-null whenever ScannedItemId is.
                string value;

                if (InventoryItemRecord == null)
                    value = ScannedItemId;
                else
                    value = InventoryItemRecord.ItemNo ?? ScannedItemId;

                return value;
            }
        }

        public string ALU
        {
            get { return InventoryItemRecord == null ? null : InventoryItemRecord.Alu; }
        }

        public  string UPC
        {
            get { return InventoryItemRecord == null ? null : InventoryItemRecord.Upc; }
        }

        public void AddQty(int qty)
        {
            // Requires a non-null scan record; the parent total changes by the same qty, including
            // negative values.
            totalQty += qty;
            scanRecord.TotalItemCt += qty;
        }

		/// <summary>
		/// Item count for ScanRecord.
		/// </summary>
		public  int TotalQty
        {
            get { return totalQty; }
            set
            {
                // Applies only the difference to the parent total: going from 3 to 5 adds 2, and
                // going from 5 to 0 subtracts 5.
                scanRecord.TotalItemCt += value - this.totalQty;
                this.totalQty = value;
            }
        }

        public RproItem InventoryItemRecord
        {
            get { return inventoryItemRecord; }
            set { inventoryItemRecord = value; }
        }

    	public int Compare(object x, object y)
		{
			ScanItemRecord sirX = (ScanItemRecord) x;
			ScanItemRecord sirY = (ScanItemRecord) y;

			// Sorts on the id chosen by the current lookup order, so the ordering changes if that
			// setting changes between calls; a null id sorts first. Ties fall to an ordinal
			// serial-number comparison, where a null serial sorts first.
			int iResult = String.Compare(sirX.Id, sirY.Id);

			if (iResult == 0)
			{
				iResult = String.CompareOrdinal(sirX.SerialNo, sirY.SerialNo);
			}

			return (iResult);
		}

        public static string GetId(String id0, String id1, String id2)
        {
            // Returns the first argument that is neither null nor empty, or null when all three
            // are.
            if (!String.IsNullOrEmpty(id0))
                return id0;
            else if (!String.IsNullOrEmpty(id1))
                return id1;
            else if (!String.IsNullOrEmpty(id2))
                return id2;
            else
                return null;
        }

        public string Id
        {
            get 
            {
                /* Per the sequence number, establish priority for the item id */
                string id = null;
                GlobalConfig config = GlobalConfig.Instance;
                // The setting's remainder mod 6 picks one of six orderings of the three codes; for
                // example, 8 gives 2, which puts ALU first, then item number, then UPC.
                switch ( config.ItemLookupOrder % 6 )
                {
                    case 0:
                        id = GetId(ItemNo, ALU, UPC);
                        break;

                    case 1:
                        id = GetId(ItemNo, UPC, ALU);
                        break;

                    case 2:
                        id = GetId(ALU, ItemNo, UPC);
                        break;

                    case 3:
                        id = GetId(ALU, UPC, ItemNo);
                        break;

                    case 4:
                        id = GetId(UPC, ALU, ItemNo);
                        break;

                    case 5:
                        id = GetId(UPC, ItemNo, ALU);
                        break;

                    // A negative setting gives a negative remainder, since -1 % 6 is -1, and lands
                    // here with a null id.
                    default:
                        id = (null);    /* will never get here */
                        break;
                }
                return id;
            }
        }
	}

    /// <summary>
    /// Sorts by item number, which already falls back to the scanned id, and then by serial number.
    /// </summary>
    public class ScanItemRecordItemNoComparer : System.Collections.IComparer
    {
        public int Compare(object ox, object oy)
        {
            ScanItemRecord sirX = (ScanItemRecord)ox;
            ScanItemRecord sirY = (ScanItemRecord)oy;

            string s1 = sirX.ItemNo;
            string s2 = sirY.ItemNo;

            int iResult = String.CompareOrdinal(s1, s2);

            if (iResult == 0)
            {
                string s3 = sirX.SerialNo;
                string s4 = sirY.SerialNo;

                iResult = String.CompareOrdinal(s3, s4);
            }

            return (iResult);
        }
    }

    /// <summary>
    /// ALU is null for items without an inventory record, and ordinal comparison puts nulls before
    /// any string.
    /// </summary>
    public class ScanItemRecordAluComparer : System.Collections.IComparer
    {
        public int Compare(object ox, object oy)
        {
            ScanItemRecord sirX = (ScanItemRecord)ox;
            ScanItemRecord sirY = (ScanItemRecord)oy;

            string s1 = sirX.ALU;
            string s2 = sirY.ALU;

            int iResult = String.CompareOrdinal(s1, s2);

            if (iResult == 0)
            {
                string s3 = sirX.SerialNo;
                string s4 = sirY.SerialNo;

                iResult = String.CompareOrdinal(s3, s4);
            }

            return (iResult);
        }
    }

    /// <summary>
    /// Works like the ALU comparer, but on UPC.
    /// </summary>
    public class ScanItemRecordUpcComparer : System.Collections.IComparer
    {
        public int Compare(object ox, object oy)
        {
            ScanItemRecord sirX = (ScanItemRecord)ox;
            ScanItemRecord sirY = (ScanItemRecord)oy;

            string s1 = sirX.UPC;
            string s2 = sirY.UPC;

            int iResult = String.CompareOrdinal(s1, s2);

            if (iResult == 0)
            {
                string s3 = sirX.SerialNo;
                string s4 = sirY.SerialNo;

                iResult = String.CompareOrdinal(s3, s4);
            }

            return (iResult);
        }
    }

    public class ScanItemRecordDesc1Comparer : System.Collections.IComparer
    {
        public int Compare(object ox, object oy)
        {
            ScanItemRecord sirX = (ScanItemRecord)ox;
            ScanItemRecord sirY = (ScanItemRecord)oy;

            // Reads Desc1 directly, so every item compared must have an inventory record attached.
            string s1 = sirX.InventoryItemRecord.Desc1;
            string s2 = sirY.InventoryItemRecord.Desc1;

            int iResult = String.CompareOrdinal(s1, s2);

            if (iResult == 0)
            {
                string s3 = sirX.SerialNo;
                string s4 = sirY.SerialNo;

                iResult = String.CompareOrdinal(s3, s4);
            }

            return (iResult);
        }
    }
}
