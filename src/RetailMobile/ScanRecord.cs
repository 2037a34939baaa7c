/*
 * The counts of one scan session: its counted lines (ScanItemRecords, in the order they were
 * first counted) and the running total of all of them. Load reads the lines saved in Database2;
 * Count, SetQty and Remove change a line and save it at once, with the session's count and status.
 * Made without a session, it only keeps the total.
 */
using System.Collections;
using System.Collections.Generic;
using RetailMobileInv;
using RetailMobileLib.DalvoVel;
using RetailMobileLib.Data;

namespace RetailMobile
{
    public class ScanRecord
    {
        private ScanSessionItem scanSession;
        private int totalItemCt;
        private ArrayList items = new ArrayList();
        private Dictionary<ScanItemRecord, long> lineIds = new Dictionary<ScanItemRecord, long>();

        public ScanRecord(ScanSessionItem scanSession)
        {
            this.scanSession = scanSession;
        }

        public int TotalItemCt
        {
            get { return totalItemCt; }
            set { totalItemCt = value; }
        }

        /// <summary>
        /// The counted lines, as ScanItemRecords.
        /// </summary>
        public ArrayList Items
        {
            get { return items; }
        }

        /// <summary>
        /// Reads the session's saved lines; each line's item is found again by its sid.
        /// </summary>
        public void Load()
        {
            Database2 db = Database2.Instance();
            List<ScanItemLine> lines;
            lock (db)
            {
                lines = db.ScanItemDb.SelectLines(scanSession.Id, scanSession.Type);
            }
            foreach (ScanItemLine line in lines)
            {
                RproItem item = line.ItemSid == null ? null : Inventory.Instance.InventoryDb.SelectItemBySid(line.ItemSid);
                ScanItemRecord record = NewRecord(item, line.ScannedItemId, line.SerialNo);
                record.TotalQty = line.Qty;
                items.Add(record);
                lineIds[record] = line.LineId;
            }
        }

        /// <summary>
        /// Counts qty of the item (null for an unknown id) with the serial number: onto the line
        /// of the same item and serial number when counts are consolidated, else onto a new line.
        /// Returns the line.
        /// </summary>
        public ScanItemRecord Count(RproItem item, string scannedId, string serialNo, int qty)
        {
            ScanItemRecord record = null;
            if (GlobalConfig.Instance.ConsolidateCounts)
            {
                string key = item == null ? scannedId : item.ItemSid ?? item.ItemNo;
                foreach (ScanItemRecord r in items)
                {
                    if (Key(r) == key && (r.SerialNo ?? "") == (serialNo ?? ""))
                        record = r;
                }
            }
            if (record == null)
            {
                record = NewRecord(item, scannedId, serialNo);
                items.Add(record);
            }
            record.AddQty(qty);
            Save(record);
            return record;
        }

        public void SetQty(ScanItemRecord record, int qty)
        {
            record.TotalQty = qty;
            Save(record);
        }

        public void Remove(ScanItemRecord record)
        {
            record.TotalQty = 0;
            items.Remove(record);
            Database2 db = Database2.Instance();
            lock (db)
            {
                db.ScanItemDb.DeleteLine(lineIds[record]);
                lineIds.Remove(record);
                SaveSession();
            }
        }

        private ScanItemRecord NewRecord(RproItem item, string scannedId, string serialNo)
        {
            ScanItemRecord record = new ScanItemRecord(this);
            record.InventoryItemRecord = item;
            record.ScannedItemId = scannedId;
            record.SerialNo = serialNo;
            record.IsSerializable = item != null && item.SerialMethod != RproItemSerialMethod.None;
            return record;
        }

        private static string Key(ScanItemRecord r)
        {
            RproItem item = r.InventoryItemRecord;
            return item == null ? r.ScannedItemId : item.ItemSid ?? item.ItemNo;
        }

        private void Save(ScanItemRecord record)
        {
            Database2 db = Database2.Instance();
            lock (db)
            {
                long lineId;
                if (lineIds.TryGetValue(record, out lineId))
                {
                    db.ScanItemDb.UpdateQty(lineId, record.TotalQty);
                }
                else
                {
                    ScanItemLine line = new ScanItemLine();
                    line.ScannedItemId = record.ScannedItemId;
                    line.ItemSid = record.InventoryItemRecord == null ? null : record.InventoryItemRecord.ItemSid;
                    line.ItemNo = record.ItemNo;
                    line.Alu = record.ALU;
                    line.Upc = record.UPC;
                    line.SerialNo = record.SerialNo;
                    line.Qty = record.TotalQty;
                    lineIds[record] = db.ScanItemDb.InsertLine(scanSession.Id, scanSession.Type, line);
                }
                SaveSession();
            }
        }

        private void SaveSession()
        {
            scanSession.ItemCt = totalItemCt;
            scanSession.Status = SessionStatus.Updated;
            scanSession.Save();
        }
    }
}
