/*
 * Downloads the device configuration and the inventory from the store server.
 */
namespace RetailMobile
{
    public class DownloadThread
    {
        private static DownloadThread instance;
        private volatile bool enabled;

        public static DownloadThread Instance
        {
            get
            {
                if (instance == null)
                    instance = new DownloadThread();
                return instance;
            }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public void Enable()
        {
            Enabled = true;
        }

        public void Disable()
        {
            Enabled = false;
        }

        public void Start(ProgressWindow progress)
        {
            progress.End();
        }
    }
}
