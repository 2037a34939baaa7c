/*
 * The program's local session store: the SQLite files under the storage folder's Database folder.
 * Open opens them (creating what is missing), Close releases them, and Init empties the store so
 * that the next Open starts afresh.
 */
using System.IO;
using RetailMobileLib.Data;

namespace RetailMobile
{
    public class Database2
    {
        public const string SessionDbName = "session";
        public const string ScanItemDbName = "scanitem";

        private static Database2 instance;

        private readonly SessionInfoDb sessionInfoDb = new SessionInfoDb();
        private readonly ScanItemDb scanItemDb = new ScanItemDb();

        public static Database2 Instance()
        {
            if (instance == null)
                instance = new Database2();
            return instance;
        }

        public static string DatabaseDir
        {
            get { return Path.Combine(GlobalConfig.BaseDirectoryName, "Database"); }
        }

        public SessionInfoDb SessionInfoDb
        {
            get { return sessionInfoDb; }
        }

        /// <summary>
        /// The counted lines of the sessions.
        /// </summary>
        public ScanItemDb ScanItemDb
        {
            get { return scanItemDb; }
        }

        public void Init()
        {
            sessionInfoDb.Clear(DatabaseDir, SessionDbName);
            scanItemDb.Clear(DatabaseDir, ScanItemDbName);
        }

        public void Open()
        {
            sessionInfoDb.Init(DatabaseDir, SessionDbName);
            scanItemDb.Init(DatabaseDir, ScanItemDbName);
        }

        public void Close()
        {
            sessionInfoDb.Close();
            scanItemDb.Close();
        }
    }
}
