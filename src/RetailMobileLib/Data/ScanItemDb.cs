/*
 * Stores the counted lines of scan sessions in SCAN_ITEM, one row per line, found by the session's
 * id and type. A line keeps the scanned id, the item's sid, item number, ALU and UPC, the serial
 * number and the quantity, so a session can be reopened or sent without the inventory.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using RetailMobileInv;

namespace RetailMobileLib.Data
{
    public class ScanItemLine
    {
        public long LineId { get; set; }
        public string ScannedItemId { get; set; }
        public string ItemSid { get; set; }
        public string ItemNo { get; set; }
        public string Alu { get; set; }
        public string Upc { get; set; }
        public string SerialNo { get; set; }
        public int Qty { get; set; }
    }

    public class ScanItemDb : ObjectDb
    {
        protected override void CreateTables()
        {
            Execute("create table if not exists SCAN_ITEM ( " +
                " LINE_ID          INTEGER PRIMARY KEY AUTOINCREMENT, " +
                " SESSION_ID       INTEGER, " +
                " SESSION_TYPE     INTEGER, " +
                " SCANNED_ID       NVARCHAR2, " +
                " ITEM_SID         NVARCHAR2, " +
                " ITEM_NO          NVARCHAR2, " +
                " ALU              NVARCHAR2, " +
                " UPC              NVARCHAR2, " +
                " SERIAL_NO        NVARCHAR2, " +
                " QTY              INTEGER)");
        }

        protected override void CreateCommands()
        {
        }

        protected override void CreateIndexes()
        {
        }

        /// <summary>
        /// Adds the line to the session and sets its LineId.
        /// </summary>
        public long InsertLine(int sessionId, SessionType type, ScanItemLine line)
        {
            Execute("insert into SCAN_ITEM (SESSION_ID, SESSION_TYPE, SCANNED_ID, ITEM_SID, ITEM_NO, ALU, UPC, SERIAL_NO, QTY) " +
                "values (@SESSION_ID, @SESSION_TYPE, @SCANNED_ID, @ITEM_SID, @ITEM_NO, @ALU, @UPC, @SERIAL_NO, @QTY)",
                "@SESSION_ID", sessionId, "@SESSION_TYPE", (int)type, "@SCANNED_ID", line.ScannedItemId,
                "@ITEM_SID", line.ItemSid, "@ITEM_NO", line.ItemNo, "@ALU", line.Alu, "@UPC", line.Upc,
                "@SERIAL_NO", line.SerialNo, "@QTY", line.Qty);
            line.LineId = (long)SelectLastInsertRowId();
            return line.LineId;
        }

        public void UpdateQty(long lineId, int qty)
        {
            Execute("update SCAN_ITEM set QTY = @QTY where LINE_ID = @LINE_ID", "@QTY", qty, "@LINE_ID", lineId);
        }

        public void DeleteLine(long lineId)
        {
            Execute("delete from SCAN_ITEM where LINE_ID = @LINE_ID", "@LINE_ID", lineId);
        }

        public void DeleteSession(int sessionId, SessionType type)
        {
            Execute("delete from SCAN_ITEM where SESSION_ID = @SESSION_ID and SESSION_TYPE = @SESSION_TYPE",
                "@SESSION_ID", sessionId, "@SESSION_TYPE", (int)type);
        }

        /// <summary>
        /// The session's lines in the order they were counted.
        /// </summary>
        public List<ScanItemLine> SelectLines(int sessionId, SessionType type)
        {
            List<ScanItemLine> lines = new List<ScanItemLine>();
            using (SQLiteCommand command = Command("select * from SCAN_ITEM where SESSION_ID = @SESSION_ID and SESSION_TYPE = @SESSION_TYPE order by LINE_ID",
                "@SESSION_ID", sessionId, "@SESSION_TYPE", (int)type))
            using (SQLiteDataReader r = command.ExecuteReader())
            {
                while (r.Read())
                {
                    ScanItemLine line = new ScanItemLine();
                    line.LineId = GetInt64(r, "LINE_ID");
                    line.ScannedItemId = GetString(r, "SCANNED_ID");
                    line.ItemSid = GetString(r, "ITEM_SID");
                    line.ItemNo = GetString(r, "ITEM_NO");
                    line.Alu = GetString(r, "ALU");
                    line.Upc = GetString(r, "UPC");
                    line.SerialNo = GetString(r, "SERIAL_NO");
                    line.Qty = GetInt32(r, "QTY");
                    lines.Add(line);
                }
            }
            return lines;
        }

        /// <summary>
        /// A command on the connection with the parameters given as name, value, name, value, ...
        /// </summary>
        protected SQLiteCommand Command(string sql, params object[] nameValues)
        {
            SQLiteCommand command = new SQLiteCommand(sql, connection);
            command.Transaction = transaction;
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
                command.Parameters.Add(new SQLiteParameter((string)nameValues[i], nameValues[i + 1]));
            return command;
        }

        protected void Execute(string sql, params object[] nameValues)
        {
            using (SQLiteCommand command = Command(sql, nameValues))
            {
                command.ExecuteNonQuery();
            }
        }
    }
}
