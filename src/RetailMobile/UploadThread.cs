/*
 * Sends the sessions marked to send (ReadyToSend) to the store server in the background while
 * enabled. Each session goes as a CSV file to <server>session/upload?deviceId=..&file=.. : a first
 * line with the session type and name, then one line per counted line with item number, ALU, UPC,
 * serial number and quantity. A session the server took is marked Sent and SessionSent is raised.
 * The thread waits until Wakeup is called, or retries after a while when a send failed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using RetailMobileInv;
using RetailMobileLib.Data;
using RetailMobileLib.Mobile;

namespace RetailMobile
{
    public class UploadThread
    {
        public static readonly log4net.ILog log = log4net.LogManager.GetLogger("RetailMobile.UploadThread");

        public const int RetryInterval = 60 * 1000;

        private static UploadThread instance;
        private volatile bool enabled;
        private bool wakeup;
        private Thread thread;
        private readonly object lockObj = new object();

        /// <summary>
        /// Raised on the upload thread with the session that was sent.
        /// </summary>
        public event EventHandler SessionSent;

        public static UploadThread Instance
        {
            get
            {
                if (instance == null)
                    instance = new UploadThread();
                return instance;
            }
        }

        /// <summary>
        /// Enabling starts the thread, which sends at once; disabling ends it after the sessions
        /// it is sending.
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
            set
            {
                lock (lockObj)
                {
                    enabled = value;
                    if (enabled && thread == null)
                    {
                        thread = new Thread(Run);
                        thread.IsBackground = true;
                        thread.Start();
                    }
                    wakeup = true;
                    Monitor.PulseAll(lockObj);
                }
            }
        }

        /// <summary>
        /// Makes the thread send the sessions marked to send now.
        /// </summary>
        public void Wakeup()
        {
            lock (lockObj)
            {
                wakeup = true;
                Monitor.PulseAll(lockObj);
            }
        }

        private void Run()
        {
            while (true)
            {
                lock (lockObj)
                {
                    if (!enabled)
                    {
                        thread = null;
                        return;
                    }
                    wakeup = false;
                }
                bool sent = SendSessions();
                lock (lockObj)
                {
                    if (!wakeup && enabled)
                        Monitor.Wait(lockObj, sent ? Timeout.Infinite : RetryInterval);
                }
            }
        }

        /// <summary>
        /// Sends every session marked to send; false when one could not be sent.
        /// </summary>
        public bool SendSessions()
        {
            Database2 db = Database2.Instance();
            List<SessionInfo> sessions;
            try
            {
                lock (db)
                {
                    sessions = db.SessionInfoDb.Select().FindAll(s => s.Status == SessionStatus.ReadyToSend);
                }
            }
            catch (Exception ex)
            {
                log.Error("Reading the sessions to send failed.", ex);
                return false;
            }
            bool sent = true;
            foreach (SessionInfo session in sessions)
            {
                try
                {
                    Send(new ScanSessionItem(session));
                }
                catch (Exception ex)
                {
                    log.Error("Sending session " + session.Type + " " + session.Id + " failed.", ex);
                    sent = false;
                }
            }
            return sent;
        }

        private void Send(ScanSessionItem session)
        {
            Database2 db = Database2.Instance();
            StringBuilder csv = new StringBuilder();
            csv.Append(Csv(session.Type.ToString())).Append(',').Append(Csv(session.Name)).Append("\r\n");
            lock (db)
            {
                foreach (ScanItemLine line in db.ScanItemDb.SelectLines(session.Id, session.Type))
                {
                    csv.Append(Csv(line.ItemNo)).Append(',').Append(Csv(line.Alu)).Append(',').Append(Csv(line.Upc))
                        .Append(',').Append(Csv(line.SerialNo)).Append(',').Append(line.Qty).Append("\r\n");
                }
            }

            GlobalConfig config = GlobalConfig.Instance;
            string uri = config.RetailMobileWebServiceUri + "session/upload?deviceId=" + Uri.EscapeDataString(WinAPIs.GetDeviceId())
                + "&file=" + Uri.EscapeDataString(session.FileName);
            byte[] body = Encoding.UTF8.GetBytes(csv.ToString());
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = "POST";
            request.ContentType = "text/csv; charset=utf-8";
            request.ContentLength = body.Length;
            request.Timeout = config.ServerResponseTimeout;
            request.ReadWriteTimeout = config.ServerTotalTimeout;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            // A response that is not a success is thrown as a WebException.
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                log.Info("Sent " + session.FileName + ": " + response.StatusCode);
            }

            lock (db)
            {
                // A session counted into while it was sent stays updated.
                SessionInfo now = db.SessionInfoDb.SelectByIdAndType(session.Id.ToString(), session.Type);
                if (now == null || now.Status != SessionStatus.ReadyToSend)
                    return;
                session.Status = SessionStatus.Sent;
                session.Save();
            }
            EventHandler sessionSent = SessionSent;
            if (sessionSent != null)
                sessionSent(session, EventArgs.Empty);
        }

        /// <summary>
        /// A CSV field: quoted when it holds a comma, a quote or a line break.
        /// </summary>
        private static string Csv(string value)
        {
            if (value == null)
                return "";
            if (value.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0)
                return value;
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
