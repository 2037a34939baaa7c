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
    /// <summary>
    /// Plain holder for one SCAN_ITEM row. LineId is 0 on a new line until InsertLine or
    /// SelectLines fills it.
    /// </summary>
    public class ScanItemLine
    {
        public long LineId { get; set; }
        public string ScannedItemId { get; set; }
        public string ItemSid { get; set; }
        public string ItemNo { get; set; }
        public string Alu { get; set; }
        public string Upc { get; set; }
        public string SerialNo { get; set; }
        /// <summary>
        /// An int, matching the INTEGER column and the Int32 parameters used to write it.
        /// </summary>
        public int Qty { get; set; }
    }

    /// <summary>
    /// Every public method sets its command's Transaction to the inherited transaction field before
    /// running. This way each call joins whatever transaction is current on the shared connection
    /// at that moment.
    /// </summary>
    public class ScanItemDb : ObjectDb
    {
        /// <summary>
        /// Prepared once per connection; only the parameter values and the transaction change per
        /// call.
        /// </summary>
        protected SQLiteCommand insertLineCmd;
        /// <summary>
        /// Like insertLineCmd, each of these is built once in CreateCommands and added to
        /// SqLiteCommands.
        /// </summary>
        protected SQLiteCommand updateQtyCmd;
        protected SQLiteCommand deleteLineCmd;
        protected SQLiteCommand deleteSessionCmd;
        protected SQLiteCommand selectLinesCmd;

        protected override void CreateTables()
        {
            // AUTOINCREMENT keeps SQLite from reusing a LINE_ID after a delete. A session is the
            // pair SESSION_ID and SESSION_TYPE, so the same id under two types names two separate
            // sessions.
            using (SQLiteCommand command = new SQLiteCommand("create table if not exists SCAN_ITEM ( " +
                " LINE_ID          INTEGER PRIMARY KEY AUTOINCREMENT, " +
                " SESSION_ID       INTEGER, " +
                " SESSION_TYPE     INTEGER, " +
                " SCANNED_ID       NVARCHAR2, " +
                " ITEM_SID         NVARCHAR2, " +
                " ITEM_NO          NVARCHAR2, " +
                " ALU              NVARCHAR2, " +
                " UPC              NVARCHAR2, " +
                " SERIAL_NO        NVARCHAR2, " +
                " QTY              INTEGER)",
                connection))
            {
                command.ExecuteNonQuery();
            }
        }

        protected override void CreateCommands()
        {
            // Session id and type are Int32 and LINE_ID is Int64, matching the int and long types
            // of the public methods.
            insertLineCmd = new SQLiteCommand("insert into SCAN_ITEM " +
                "(SESSION_ID, SESSION_TYPE, SCANNED_ID, ITEM_SID, ITEM_NO, ALU, UPC, SERIAL_NO, QTY) " +
                "values (@SESSION_ID, @SESSION_TYPE, @SCANNED_ID, @ITEM_SID, @ITEM_NO, @ALU, @UPC, @SERIAL_NO, @QTY)",
                connection);
            insertLineCmd.Parameters.AddRange(new SQLiteParameter[] {
                new SQLiteParameter("@SESSION_ID", System.Data.DbType.Int32),
                new SQLiteParameter("@SESSION_TYPE", System.Data.DbType.Int32),
                new SQLiteParameter("@SCANNED_ID", System.Data.DbType.String),
                new SQLiteParameter("@ITEM_SID", System.Data.DbType.String),
                new SQLiteParameter("@ITEM_NO", System.Data.DbType.String),
                new SQLiteParameter("@ALU", System.Data.DbType.String),
                new SQLiteParameter("@UPC", System.Data.DbType.String),
                new SQLiteParameter("@SERIAL_NO", System.Data.DbType.String),
                new SQLiteParameter("@QTY", System.Data.DbType.Int32) });
            SqLiteCommands.Add(insertLineCmd);

            updateQtyCmd = new SQLiteCommand("update SCAN_ITEM set QTY = @QTY where LINE_ID = @LINE_ID", connection);
            updateQtyCmd.Parameters.Add(new SQLiteParameter("@QTY", System.Data.DbType.Int32));
            updateQtyCmd.Parameters.Add(new SQLiteParameter("@LINE_ID", System.Data.DbType.Int64));
            SqLiteCommands.Add(updateQtyCmd);

            deleteLineCmd = new SQLiteCommand("delete from SCAN_ITEM where LINE_ID = @LINE_ID", connection);
            deleteLineCmd.Parameters.Add(new SQLiteParameter("@LINE_ID", System.Data.DbType.Int64));
            SqLiteCommands.Add(deleteLineCmd);

            deleteSessionCmd = new SQLiteCommand("delete from SCAN_ITEM " +
                "where SESSION_ID = @SESSION_ID and SESSION_TYPE = @SESSION_TYPE", connection);
            deleteSessionCmd.Parameters.Add(new SQLiteParameter("@SESSION_ID", System.Data.DbType.Int32));
            deleteSessionCmd.Parameters.Add(new SQLiteParameter("@SESSION_TYPE", System.Data.DbType.Int32));
            SqLiteCommands.Add(deleteSessionCmd);

            // Ordering by LINE_ID gives insert order, because AUTOINCREMENT ids only grow.
            selectLinesCmd = new SQLiteCommand("select * from SCAN_ITEM " +
                "where SESSION_ID = @SESSION_ID and SESSION_TYPE = @SESSION_TYPE order by LINE_ID", connection);
            selectLinesCmd.Parameters.Add(new SQLiteParameter("@SESSION_ID", System.Data.DbType.Int32));
            selectLinesCmd.Parameters.Add(new SQLiteParameter("@SESSION_TYPE", System.Data.DbType.Int32));
            SqLiteCommands.Add(selectLinesCmd);
        }

        /// <summary>
        /// No index is created, so queries by session read the whole table.
        /// </summary>
        protected override void CreateIndexes()
        {
        }

        #region Insert/Update methods
        /// <summary>
        /// Adds the line to the session and sets its LineId.
        /// </summary>
        public long InsertLine(int sessionId, SessionType type, ScanItemLine line)
        {
            // Set on every call because the inherited transaction may differ from the previous
            // call.
            insertLineCmd.Transaction = transaction;
            insertLineCmd.Parameters["@SESSION_ID"].Value = sessionId;
            insertLineCmd.Parameters["@SESSION_TYPE"].Value = (int)type;
            insertLineCmd.Parameters["@SCANNED_ID"].Value = line.ScannedItemId;
            insertLineCmd.Parameters["@ITEM_SID"].Value = line.ItemSid;
            insertLineCmd.Parameters["@ITEM_NO"].Value = line.ItemNo;
            insertLineCmd.Parameters["@ALU"].Value = line.Alu;
            insertLineCmd.Parameters["@UPC"].Value = line.Upc;
            insertLineCmd.Parameters["@SERIAL_NO"].Value = line.SerialNo;
            insertLineCmd.Parameters["@QTY"].Value = line.Qty;
            insertLineCmd.ExecuteNonQuery();
            // The last insert row id belongs to the connection, so it must be read right after the
            // insert and before any other insert on the same connection. For example, after two
            // earlier inserts, the third line gets LineId 3.
            line.LineId = (long)SelectLastInsertRowId();
            return line.LineId;
        }

        /// <summary>
        /// Replaces the quantity rather than adding to it. A lineId with no row changes nothing and
        /// raises no error.
        /// </summary>
        public void UpdateQty(long lineId, int qty)
        {
            updateQtyCmd.Transaction = transaction;
            updateQtyCmd.Parameters["@QTY"].Value = qty;
            updateQtyCmd.Parameters["@LINE_ID"].Value = lineId;
            updateQtyCmd.ExecuteNonQuery();
        }
        #endregion

        #region Delete methods
        /// <summary>
        /// Deleting a missing line affects no rows and raises no error.
        /// </summary>
        public void DeleteLine(long lineId)
        {
            deleteLineCmd.Transaction = transaction;
            deleteLineCmd.Parameters["@LINE_ID"].Value = lineId;
            deleteLineCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Removes only the lines whose id and type both match. Lines of the same id under another
        /// type stay.
        /// </summary>
        public void DeleteSession(int sessionId, SessionType type)
        {
            deleteSessionCmd.Transaction = transaction;
            deleteSessionCmd.Parameters["@SESSION_ID"].Value = sessionId;
            deleteSessionCmd.Parameters["@SESSION_TYPE"].Value = (int)type;
            deleteSessionCmd.ExecuteNonQuery();
        }
        #endregion

        #region Select methods
        /// <summary>
        /// The session's lines in the order they were counted.
        /// </summary>
        public List<ScanItemLine> SelectLines(int sessionId, SessionType type)
        {
            // A session with no lines gives an empty list, never null.
            List<ScanItemLine> lines = new List<ScanItemLine>();
            selectLinesCmd.Transaction = transaction;
            selectLinesCmd.Parameters["@SESSION_ID"].Value = sessionId;
            selectLinesCmd.Parameters["@SESSION_TYPE"].Value = (int)type;
            // The reader is disposed before returning, so the shared command can be run again
            // right away.
            using (SQLiteDataReader r = selectLinesCmd.ExecuteReader())
            {
                while (r.Read())
                {
                    ScanItemLine line = new ScanItemLine();
                    // GetInt64, GetString and GetInt32 come from ObjectDb and read by column name,
                    // so the select * column order does not matter.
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
        #endregion
    }
}
