/*
 * Sends the sessions marked to send to the store server in the background while enabled.
 */
namespace RetailMobile
{
    public class UploadThread
    {
        private static UploadThread instance;
        private volatile bool enabled;

        public static UploadThread Instance
        {
            get
            {
                if (instance == null)
                    instance = new UploadThread();
                return instance;
            }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
    }
}
