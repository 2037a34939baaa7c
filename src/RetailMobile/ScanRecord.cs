/*
 * The counts of one scan session: the running total of all items counted in it.
 */
namespace RetailMobile
{
    public class ScanRecord
    {
        private ScanSessionItem scanSession;
        private int totalItemCt;

        public ScanRecord(ScanSessionItem scanSession)
        {
            this.scanSession = scanSession;
        }

        public ScanSessionItem ScanSession
        {
            get { return scanSession; }
        }

        public int TotalItemCt
        {
            get { return totalItemCt; }
            set { totalItemCt = value; }
        }
    }
}
