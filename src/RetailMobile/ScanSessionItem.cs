/*
 * One scan session of a session type, as the session list shows it: its row of SESSION_INFO2
 * (id, name, status, count and dates). Save writes the row with a new modified date, Delete
 * removes the row and the session's counted lines. A sent session is history: PurgeSession
 * deletes it, RestoreSession makes it an updated session again.
 */
using System;
using System.Globalization;
using RetailMobileInv;
using RetailMobileLib.Data;

namespace RetailMobile
{
    public class ScanSessionItem : ScanHistorySession
    {
        private int id;
        private string name;
        private SessionType type;
        private SessionStatus status;
        private int itemCt;
        private string createdDate;
        private string modifiedDate;

        public ScanSessionItem()
        {
        }

        public ScanSessionItem(SessionInfo info)
        {
            id = info.Id;
            name = info.Name;
            type = info.Type;
            status = info.Status;
            itemCt = info.ItemCt;
            createdDate = info.CreatedDate;
            modifiedDate = info.ModifiedDate;
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public SessionType Type
        {
            get { return type; }
            set { type = value; }
        }

        public SessionStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// The quantity counted in the session.
        /// </summary>
        public int ItemCt
        {
            get { return itemCt; }
            set { itemCt = value; }
        }

        /// <summary>
        /// The name of the file the session is sent as, such as PI-3.csv.
        /// </summary>
        public string FileName
        {
            get { return type + "-" + id + ".csv"; }
        }

        public void Save()
        {
            modifiedDate = ObjectDb.Now;
            if (createdDate == null)
                createdDate = modifiedDate;
            Database2 db = Database2.Instance();
            lock (db)
            {
                db.SessionInfoDb.UpsertSessionInfo(id, name, status, type, itemCt, createdDate, modifiedDate);
            }
        }

        public void Delete()
        {
            Database2 db = Database2.Instance();
            lock (db)
            {
                db.ScanItemDb.DeleteSession(id, type);
                db.SessionInfoDb.DeleteSessionInfo(id, type);
            }
        }

        #region ScanHistorySession Members

        public string GetStatus()
        {
            return status.ToString();
        }

        public string GetName()
        {
            return name;
        }

        public string GetDescription()
        {
            return type + " " + id + ": " + name;
        }

        public DateTime GetUpdatedDate()
        {
            return ToDateTime(modifiedDate);
        }

        public DateTime GetCreatedDate()
        {
            return ToDateTime(createdDate);
        }

        public void RestoreSession()
        {
            status = SessionStatus.Updated;
            Save();
        }

        public void PurgeSession()
        {
            Delete();
        }

        #endregion

        private static DateTime ToDateTime(string date)
        {
            DateTime value;
            DateTime.TryParseExact(date, ObjectDb.DateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out value);
            return value;
        }
    }
}
