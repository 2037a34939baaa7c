/*
 * Holds one session flag, IsAuditable, which starts false and has a plain getter and setter.
 */
namespace RetailMobile
{
    public class SessionConfig
    {
        private bool auditable;

        public SessionConfig()
        {
            auditable = false;
        }

        public bool IsAuditable
        {
            get { return auditable; }
            set { auditable = value; }
        }
    }
}
