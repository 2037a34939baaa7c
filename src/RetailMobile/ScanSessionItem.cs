/*
 * One scan session of a session type, as the session list shows it.
 */
using RetailMobileInv;

namespace RetailMobile
{
    public class ScanSessionItem
    {
        private int id;
        private string name;
        private SessionType type;
        private SessionStatus status;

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
    }
}
