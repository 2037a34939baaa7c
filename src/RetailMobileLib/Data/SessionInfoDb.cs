/*
 * Stores session records and per-type sequence counters in two SQLite tables on the inherited
 * connection. Table setup creates SESSION_INFO2, keyed by the pair of id and type, copies any rows
 * from the older SESSION_INFO table, and seeds ten counter rows. Command setup prepares the
 * reusable upsert and delete commands and the select prefix, so it must run before any other
 * method. Upserts and deletes run inside the inherited transaction, while selects and sequence
 * reads and writes build their own commands. Sequence numbers are handed out by reading a counter
 * and writing back the next value, optionally wrapping inside a range.
 */
using System;

using RetailMobileInv;
using System.Collections.Generic;
using System.Data.SQLite;
using RetailMobileLib;

namespace RetailMobileLib.Data
{
    public class SessionInfoDb : ObjectDb
    {

        /// <summary>
        /// Reused for every upsert; only the parameter values and the transaction change per call.
        /// </summary>
        protected SQLiteCommand upsertSessionInfoCmd;
        protected SQLiteCommand deleteSessionInfoCmd;

        protected string selectCmdPrefix;
        
        public SessionInfoDb() : base()
        {
        }

        protected override void CreateTables()
        {
            CreateSessionInfoTable();
            CreateSequenceTable();
        }

        protected override void CreateCommands()
        {
            CreateUpsertSessionCmd();
            CreateDeleteSessionCmd();
            CreateSelectCmdPrefix();
        }

        protected void CreateSessionInfoTable()
        {
            // The composite key lets the same ID appear once for each session type.
            SQLiteCommand command = new SQLiteCommand("create table if not exists SESSION_INFO2 ( " +
                " ID               INTEGER, " +
                " NAME             NVARCHAR2, " +
                " STATUS           INTEGER, " +
                " TYPE             INTEGER, " +
                " ITEM_CT          INTEGER, " +
                " CREATED_DATE     NVARCHAR2, " +
                " MODIFIED_DATE    NVARCHAR2, " +
                " PRIMARY KEY (ID, TYPE))",
                connection);

            try
            {
                command.ExecuteNonQuery();
            }
            finally
            {
                if (command != null)
                    command.Dispose();
            }

            // Any failure in the copy is swallowed: the statement errors when SESSION_INFO does
            // not exist, and on later runs rows already copied violate the (ID, TYPE) key, so the
            // whole insert is rejected and existing data stays as it is.
            try
            {
                command = new SQLiteCommand(
                    "insert into " +
                    "SESSION_INFO2 (ID, NAME, STATUS, TYPE, ITEM_CT, CREATED_DATE, MODIFIED_DATE) " +
                    "select ID, NAME, STATUS, TYPE, ITEM_CT, CREATED_DATE, MODIFIED_DATE " +
                    "FROM SESSION_INFO",
                    connection);
                try
                {
                    command.ExecuteNonQuery();
                }
                finally
                {
                    if (command != null)
                        command.Dispose();
                }
            }
            catch (Exception)
            {
            }
        }

        protected void CreateSequenceTable()
        {
            // ID holds the integer value of a session type, and NEXT holds the number to hand out
            // next.
            SQLiteCommand command = new SQLiteCommand
                        (
                        "create table if not exists SEQUENCE( " +
                            " ID               INTEGER PRIMARY KEY, " +
                            " NEXT             INTEGER)",
                        connection);

            try
            {
                command.ExecuteNonQuery();
            }
            finally
            {
                if (command != null)
                    command.Dispose();
            }

            /* value 10 reserved to generate sequence numbers*/
            try
            {
                // Seeds IDs 1 through 10 with NEXT = 1. Once the rows exist, the first insert
                // fails on the primary key, the catch below ends the loop, and stored counters
                // keep their values.
                command = new SQLiteCommand("INSERT INTO SEQUENCE (ID, NEXT) values (@ID, 1)", connection);
                try
                {
                    command.Parameters.Add(new SQLiteParameter("@ID", System.Data.DbType.Int32));
                    for (int i = 0; i < 10; i++)
                    {
                        command.Parameters["@ID"].Value = i + 1;
                        // The same command and parameter object are reused; only the bound value
                        // changes on each pass.
                        command.ExecuteNonQuery();
                    }
                }
                finally
                {
                    if (command != null)
                        command.Dispose();
                }
            }
            catch (Exception)
            {
            }
        }

        protected void CreateUpsertSessionCmd()
        {
            // SQLite's replace into deletes any row with the same (ID, TYPE) and then inserts the
            // new one, so this both inserts and overwrites.
            upsertSessionInfoCmd = new SQLiteCommand
                        (
                        "replace into SESSION_INFO2 (" +
                        "  ID, " +
                        "  NAME, " +
                        "  STATUS, " +
                        "  TYPE, " +
                        "  ITEM_CT, " +
                        "  CREATED_DATE, " +
                        "  MODIFIED_DATE) " +
                        "values (" +
                        "  @ID, " +
                        "  @NAME, " +
                        "  @STATUS, " +
                        "  @TYPE, " +
                        "  @ITEM_CT, " +
                        "  @CREATED_DATE, " +
                        "  @MODIFIED_DATE)",
                        connection);

            upsertSessionInfoCmd.Parameters.Add(new SQLiteParameter("@ID", System.Data.DbType.Int32));
            upsertSessionInfoCmd.Parameters.Add(new SQLiteParameter("@NAME", System.Data.DbType.String));
            upsertSessionInfoCmd.Parameters.Add(new SQLiteParameter("@STATUS", System.Data.DbType.String));
            upsertSessionInfoCmd.Parameters.Add(new SQLiteParameter("@TYPE", System.Data.DbType.String));
            upsertSessionInfoCmd.Parameters.Add(new SQLiteParameter("@ITEM_CT", System.Data.DbType.String));
            upsertSessionInfoCmd.Parameters.Add(new SQLiteParameter("@CREATED_DATE", System.Data.DbType.String));
            upsertSessionInfoCmd.Parameters.Add(new SQLiteParameter("@MODIFIED_DATE", System.Data.DbType.String));
        }

        public void CreateDeleteSessionCmd()
        {
            // setup commands
            deleteSessionInfoCmd = new SQLiteCommand
                        (
                        "delete from SESSION_INFO2 where ID = @ID and TYPE = @TYPE", connection);
            deleteSessionInfoCmd.Parameters.Add(new SQLiteParameter("@ID", System.Data.DbType.Int32));
            deleteSessionInfoCmd.Parameters.Add(new SQLiteParameter("@TYPE", System.Data.DbType.Int32));
            SqLiteCommands.Add(deleteSessionInfoCmd);
        }

        protected void CreateSelectCmdPrefix()
        {
            // Ends in where 1=1 so callers can append AND clauses without checking whether a
            // condition already exists.
            selectCmdPrefix =
                "select " +
                "  ID, " +
                "  NAME, " +
                "  STATUS, " +
                "  TYPE, " +
                "  ITEM_CT, " +
                "  CREATED_DATE, " +
                "  MODIFIED_DATE " +
                "from SESSION_INFO2 " +
                "where 1=1 ";
        }
        #region Insert/Update methods
        public void UpsertSessionInfo(SessionInfo t)
        {
            UpsertSessionInfo(t.Id,
                            t.Name,
                            t.Status,
                            t.Type,
                            t.ItemCt,
                            t.CreatedDate,
                            t.ModifiedDate);
        }

        public void UpsertSessionInfo(int id, string name, SessionStatus status, SessionType type, int itemCt, string createdDate, string modifiedDate)
        {
            upsertSessionInfoCmd.Parameters["@ID"].Value = id;
            upsertSessionInfoCmd.Parameters["@NAME"].Value = name;
            // Enums are stored as their integers, and ReadSessionInfo casts them back, so
            // renumbering SessionStatus or SessionType would change the meaning of stored rows.
            upsertSessionInfoCmd.Parameters["@STATUS"].Value = (int)status;
            upsertSessionInfoCmd.Parameters["@TYPE"].Value = (int)type;
            upsertSessionInfoCmd.Parameters["@ITEM_CT"].Value = itemCt;
            upsertSessionInfoCmd.Parameters["@CREATED_DATE"].Value = createdDate;
            upsertSessionInfoCmd.Parameters["@MODIFIED_DATE"].Value = modifiedDate;
            // Assigned on each call so the shared command joins whatever transaction the base
            // currently holds.
            upsertSessionInfoCmd.Transaction = transaction;
            upsertSessionInfoCmd.ExecuteNonQuery();
        }
        #endregion

        #region Delete methods

        /// <summary>
        /// Delete one.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="type"></param>
        public void DeleteSessionInfo(int id, SessionType type)
        {
            // Runs inside the base's current transaction, like the upsert.
            deleteSessionInfoCmd.Parameters["@ID"].Value = id;
            deleteSessionInfoCmd.Parameters["@TYPE"].Value = (int)type;
            deleteSessionInfoCmd.Transaction = transaction;
            deleteSessionInfoCmd.ExecuteNonQuery();
        }
        #endregion

        #region Select methods
        public List<SessionInfo> Select()
        {
            // Returns an empty list, never null, when the table has no rows.
            List<SessionInfo> list = new List<SessionInfo>();
            string cmdText = selectCmdPrefix;

            using (SQLiteCommand command = new SQLiteCommand(cmdText, connection))
            using (SQLiteDataReader reader = command.ExecuteReader())
            {
                if (reader.HasRows)
                    while (reader.Read())
                    {
                        SessionInfo sessionInfo = ReadSessionInfo(reader);
                        list.Add(sessionInfo);
                    }
            }
            return list;
        }

        public List<SessionInfo> SelectByType(SessionType sessionType)
        {
            List<SessionInfo> list = new List<SessionInfo>();
            string cmdText = selectCmdPrefix;
            // The type is appended as an integer literal, giving for example AND TYPE = 2.
            cmdText += "AND TYPE = " + (int)sessionType;

            using (SQLiteCommand command = new SQLiteCommand(cmdText, connection))
            using (SQLiteDataReader reader = command.ExecuteReader())
            {
                if (reader.HasRows)
                    while (reader.Read())
                    {
                        SessionInfo sessionInfo = ReadSessionInfo(reader);
                        list.Add(sessionInfo);
                    }
            }
            return list;
        }

        public SessionInfo SelectByIdAndType(string id, SessionType sessionType)
        {
            // Only return one matching record.
            // Id is used as key and will not be duplicated.
            string cmdText = selectCmdPrefix;
            // The id is bound as a parameter while the type is inlined. SingleRow below means at
            // most the first match is read, and null is returned when none matches.
            cmdText += "AND ID = @ID AND TYPE = " + (int)sessionType;

            using (SQLiteCommand command = new SQLiteCommand(cmdText, connection))
            {
                command.Parameters.Add(new SQLiteParameter("@ID", System.Data.DbType.String));
                command.Parameters["@ID"].Value = id;
                using (SQLiteDataReader reader = command.ExecuteReader(System.Data.CommandBehavior.SingleRow))
                {
                    if (reader.HasRows)
                        while (reader.Read())
                        {
                            return ReadSessionInfo(reader);
                        }
                }
            }
            return null;
        }

        protected SessionInfo ReadSessionInfo(SQLiteDataReader r)
        {
            // Column values are passed by position, so their order must match the parameter order
            // of the SessionInfo constructor.
            SessionInfo sessionInfo = new SessionInfo
                               (GetInt32(r, "ID"),
                                GetString(r, "NAME"),
                                (SessionStatus)GetInt32(r, "STATUS"),
                                (SessionType)GetInt32(r, "TYPE"),
                                GetInt32(r, "ITEM_CT"),
                                GetString(r, "CREATED_DATE"),
                                GetString(r, "MODIFIED_DATE"));

            return sessionInfo;
        }
        #endregion //end Select methods

        #region sequence number methods

        /// <summary>
        /// Returns the stored counter without changing it, or -1 when no SEQUENCE row has the
        /// type's integer as its ID.
        /// </summary>
        public int PeekSeqNo(SessionType sessionType)
        {
            int next = -1;
            int id = (int)sessionType;

            using (SQLiteCommand command = new SQLiteCommand("SELECT NEXT FROM SEQUENCE WHERE ID = " + id, connection))
            {
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        next = reader.GetInt32(0);
                    }
                }
            }
            return next;
        }

        public int PeekSeqNo(SessionType sessionType, int min, int max)
        {
            int next = -1;
            int id = (int)sessionType;

            using (SQLiteCommand command = new SQLiteCommand("SELECT NEXT FROM SEQUENCE WHERE ID = " + id, connection))
            {
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        next = reader.GetInt32(0);
                    }
                    else
                    {
                        // session number not found.
                        return -1;
                    }
                }
            }
            // Out-of-range values restart at min: for min 1 and max 999, a stored 0 or 1000 yields
            // 1. A missing row has already returned -1 above and is not affected by the range.
            if (next < min || next > max)
                next = min;

            return next;
        }

        /// <summary>
        /// Updates nothing when no row exists for the type, because nothing here inserts one.
        /// </summary>
        public void SetSeqNo(SessionType sessionType, int next)
        {
            // Both values are integers inlined into the SQL text.
            SQLiteCommand command = new SQLiteCommand("UPDATE SEQUENCE SET NEXT = " + next
                + " WHERE ID = " + (int)sessionType, connection);

            try
            {
                command.ExecuteNonQuery();
            }
            finally
            {
                if (command != null)
                    command.Dispose();
            }
        }

        public int NextSeqNo(SessionType sessionType)
        {
            // The read and the write are separate statements, and the caller gets the value from
            // before the increment: a stored 5 returns 5 and leaves 6. A missing row returns -1,
            // and the update then matches no row.
            int next = PeekSeqNo(sessionType);
            SetSeqNo(sessionType, next + 1);
            return next;
        }

        public int NextSeqNo(SessionType sessionType, int min, int max)
        {
            int next = PeekSeqNo(sessionType, min, max);
            int value = next + 1;
            // Wraps after max: with min 1 and max 999, a stored 999 is returned and 1 is written
            // back, so the counter cycles through the range.
            if (value > max)
                value = min;
            SetSeqNo(sessionType, value);
            return next;
        }
        #endregion

        /// <summary>
        /// No extra indexes are created; lookups rely on the primary keys of both tables.
        /// </summary>
        protected override void CreateIndexes()
        {
        }
    }
}
