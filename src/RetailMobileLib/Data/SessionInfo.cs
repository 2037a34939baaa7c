/*
 * One row of SESSION_INFO2: a scan session's id, name, status, type, item count and dates.
 */
using RetailMobileInv;

namespace RetailMobileLib.Data
{
    /// <summary>
    /// Read-only after construction. The constructor sets every value once and the properties only
    /// have getters.
    /// </summary>
    public class SessionInfo
    {
        private int id;
        private string name;
        private SessionStatus status;
        private SessionType type;
        /// <summary>
        /// The count as passed in. Nothing here works it out from the session's SCAN_ITEM lines.
        /// </summary>
        private int itemCt;
        /// <summary>
        /// Both dates are kept as the text they were given. Nothing here parses or compares them.
        /// </summary>
        private string createdDate;
        private string modifiedDate;

        public SessionInfo(int id, string name, SessionStatus status, SessionType type, int itemCt, string createdDate, string modifiedDate)
        {
            this.id = id;
            this.name = name;
            this.status = status;
            this.type = type;
            this.itemCt = itemCt;
            this.createdDate = createdDate;
            this.modifiedDate = modifiedDate;
        }

        public int Id
        {
            get { return id; }
        }

        public string Name
        {
            get { return name; }
        }

        public SessionStatus Status
        {
            get { return status; }
        }

        public SessionType Type
        {
            get { return type; }
        }

        public int ItemCt
        {
            get { return itemCt; }
        }

        public string CreatedDate
        {
            get { return createdDate; }
        }

        public string ModifiedDate
        {
            get { return modifiedDate; }
        }
    }
}
