/*
 * One row of SESSION_INFO2: a scan session's id, name, status, type, item count and dates.
 */
using RetailMobileInv;

namespace RetailMobileLib.Data
{
    public class SessionInfo
    {
        private int id;
        private string name;
        private SessionStatus status;
        private SessionType type;
        private int itemCt;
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
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public SessionStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        public SessionType Type
        {
            get { return type; }
            set { type = value; }
        }

        public int ItemCt
        {
            get { return itemCt; }
            set { itemCt = value; }
        }

        public string CreatedDate
        {
            get { return createdDate; }
            set { createdDate = value; }
        }

        public string ModifiedDate
        {
            get { return modifiedDate; }
            set { modifiedDate = value; }
        }
    }
}
