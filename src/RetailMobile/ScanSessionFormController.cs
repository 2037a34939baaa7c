/*
 * Runs the session list (ScanSessionFormVga) for one session type: its sessions from Database2
 * with name, count, status and last update. New makes a session named from the name box and
 * opens it on the scan form, Open opens the selected one, Rename gives the selected one the name
 * in the box, Delete removes the chosen ones with their counts, Send marks the chosen ones for the
 * upload thread, and Purge removes the sent ones. Menu commands take the checked sessions, or the
 * selected ones when none is checked; the list's context menu takes the selected ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using RetailMobileInv;
using RetailMobileLib.Data;
using RetailMobileLib.Localization;

namespace RetailMobile
{
    public class ScanSessionFormController : FormController, IDisposable, ScanSession
    {
        private ScanSessionForm scanSessionForm;
        private SessionType sessionType;

        public ScanSessionFormController(App app)
            : base(app)
        {
        }

        public DialogResult ShowPiSessionDialog()
        {
            return ShowDialog(SessionType.PI);
        }

        public DialogResult ShowReceivingSessionDialog()
        {
            return ShowDialog(SessionType.Receiving);
        }

        public DialogResult ShowTransferInDialog()
        {
            return ShowDialog(SessionType.TransferIn);
        }

        public DialogResult ShowTransferOutDialog()
        {
            return ShowDialog(SessionType.TransferOut);
        }

        /// <summary>
        /// The title of the screens of a session type.
        /// </summary>
        public static string Title(SessionType type)
        {
            switch (type)
            {
                case SessionType.PI:
                    return "Physical Inventory";
                case SessionType.TransferIn:
                    return "Transfer In";
                case SessionType.TransferOut:
                    return "Transfer Out";
                default:
                    return type.ToString();
            }
        }

        protected DialogResult ShowDialog(SessionType type)
        {
            sessionType = type;
            scanSessionForm = new ScanSessionFormVga(this);
            UploadThread.Instance.SessionSent += UploadThread_SessionSent;
            try
            {
                return scanSessionForm.ShowDialog();
            }
            finally
            {
                UploadThread.Instance.SessionSent -= UploadThread_SessionSent;
            }
        }

        #region Event Handlers

        public void ScanSessionForm_Load(object sender, EventArgs e)
        {
            Localizer.Instance.ApplyFormResources(scanSessionForm);
            scanSessionForm.Text = Title(sessionType);
            RefreshList();
        }

        public void NewButton_Click(object sender, EventArgs e)
        {
            ScanSessionItem session = new ScanSessionItem();
            session.Type = sessionType;
            session.Name = scanSessionForm.NewScanName.Trim();
            AddItem(session);
            scanSessionForm.NewScanName = "";
            RefreshList();
            OpenSession(session);
        }

        public void DeleteButton_Click(object sender, EventArgs e)
        {
            Delete(CheckedOrSelectedSessions());
        }

        public void DeleteSelectedButton_Click(object sender, EventArgs e)
        {
            Delete(SelectedSessions());
        }

        public void ListViewSelected_Click(object sender, EventArgs e)
        {
            OpenButton_Click(sender, e);
        }

        public void OpenButton_Click(object sender, EventArgs e)
        {
            List<ScanSessionItem> sessions = SelectedSessions();
            if (sessions.Count > 0)
                OpenSession(sessions[0]);
        }

        public void DoneButton_Click(object sender, EventArgs e)
        {
            scanSessionForm.Close();
        }

        public void NewScanKeyEvent(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                NewButton_Click(sender, e);
            }
        }

        public void SendButton_Click(object sender, EventArgs e)
        {
            Send(CheckedOrSelectedSessions());
        }

        public void SendSelectedButton_Click(object sender, EventArgs e)
        {
            Send(SelectedSessions());
        }

        public void RenameSessionButton_Click(object sender, EventArgs e)
        {
            List<ScanSessionItem> sessions = SelectedSessions();
            if (sessions.Count == 0)
                return;
            string name = scanSessionForm.NewScanName.Trim();
            if (name.Length == 0)
            {
                Messages.OKExclamation("0722");
                return;
            }
            sessions[0].Name = name;
            sessions[0].Save();
            scanSessionForm.NewScanName = "";
            RefreshList();
        }

        public void PurgeButton_Click(object sender, EventArgs e)
        {
            if (GetHistoricalItemsFromDB().Count == 0)
                return;
            if (Messages.YesNoQuestion("0721") == DialogResult.Yes)
            {
                PurgeHistory();
                RefreshList();
            }
        }

        private void UploadThread_SessionSent(object sender, EventArgs e)
        {
            Control form = scanSessionForm as Control;
            try
            {
                if (form != null && form.IsHandleCreated)
                    form.BeginInvoke(new MethodInvoker(RefreshList));
            }
            catch (InvalidOperationException)
            {
                // The list was closed meanwhile.
            }
        }

        #endregion

        #region ScanSession Members

        /// <summary>
        /// Sequence 10 of SessionInfoDb is reserved to number the sessions, so a number is never
        /// used by two sessions, whatever their types.
        /// </summary>
        private const SessionType SessionNumberSequence = (SessionType)10;

        /// <summary>
        /// Saves the item as a new session of its type, numbered from the session sequence; a
        /// session without a name is named by its number.
        /// </summary>
        public void AddItem(ScanSessionItem item)
        {
            GlobalConfig config = GlobalConfig.Instance;
            Database2 db = Database2.Instance();
            lock (db)
            {
                item.Id = db.SessionInfoDb.NextSeqNo(SessionNumberSequence, config.FirstDocNo, config.LastDocNo);
            }
            if (string.IsNullOrEmpty(item.Name))
                item.Name = item.Id.ToString();
            item.Status = SessionStatus.New;
            item.Save();
        }

        /// <summary>
        /// The sessions of the list's type, by number.
        /// </summary>
        public ArrayList GetAllItemsFromDB()
        {
            List<SessionInfo> infos;
            Database2 db = Database2.Instance();
            lock (db)
            {
                infos = db.SessionInfoDb.SelectByType(sessionType);
            }
            infos.Sort((a, b) => a.Id.CompareTo(b.Id));
            ArrayList items = new ArrayList();
            foreach (SessionInfo info in infos)
                items.Add(new ScanSessionItem(info));
            return items;
        }

        /// <summary>
        /// The sent sessions of the list's type.
        /// </summary>
        public ArrayList GetHistoricalItemsFromDB()
        {
            ArrayList items = new ArrayList();
            foreach (ScanSessionItem item in GetAllItemsFromDB())
            {
                if (item.Status == SessionStatus.Sent)
                    items.Add(item);
            }
            return items;
        }

        public void DeleteItem(ScanSessionItem item)
        {
            item.Delete();
        }

        /// <summary>
        /// Marks the session to send and wakes the upload thread.
        /// </summary>
        public void SendItem(ScanSessionItem item)
        {
            item.Status = SessionStatus.ReadyToSend;
            item.Save();
            UploadThread.Instance.Wakeup();
        }

        /// <summary>
        /// Prints the labels of the session's counted items.
        /// </summary>
        public void Print(ScanSessionItem item)
        {
            ScanRecord scanRecord = new ScanRecord(item);
            scanRecord.Load();
            if (scanRecord.Items.Count > 0)
                Printer.Instance.Print((ScanItemRecord)scanRecord.Items[0], scanRecord.Items);
        }

        public void PurgeHistory()
        {
            foreach (ScanHistorySession session in GetHistoricalItemsFromDB())
                session.PurgeSession();
        }

        #endregion

        #region Private Methods

        private void OpenSession(ScanSessionItem session)
        {
            new ScanItemListFormController(App).ShowDialog(session);
            RefreshList();
            scanSessionForm.Activate();
        }

        private void Delete(List<ScanSessionItem> sessions)
        {
            if (sessions.Count == 0)
                return;
            if (Messages.YesNoQuestion("0720", sessions.Count) != DialogResult.Yes)
                return;
            foreach (ScanSessionItem session in sessions)
                DeleteItem(session);
            RefreshList();
        }

        private void Send(List<ScanSessionItem> sessions)
        {
            foreach (ScanSessionItem session in sessions)
                SendItem(session);
            RefreshList();
        }

        private List<ScanSessionItem> Sessions(List<int> indices)
        {
            List<ScanSessionItem> sessions = new List<ScanSessionItem>();
            foreach (int i in indices)
                sessions.Add((ScanSessionItem)scanSessionForm.ScanListItems[i].Tag);
            return sessions;
        }

        private List<ScanSessionItem> SelectedSessions()
        {
            return Sessions(scanSessionForm.ScanListSelectedIndices);
        }

        private List<ScanSessionItem> CheckedOrSelectedSessions()
        {
            List<ScanSessionItem> sessions = Sessions(scanSessionForm.ScanListCheckedIndices);
            return sessions.Count > 0 ? sessions : SelectedSessions();
        }

        /// <summary>
        /// Fills the list from the database, keeping which sessions are checked and selected.
        /// </summary>
        private void RefreshList()
        {
            List<int> checkedIds = Ids(Sessions(scanSessionForm.ScanListCheckedIndices));
            List<int> selectedIds = Ids(SelectedSessions());
            ListView.ListViewItemCollection rows = scanSessionForm.ScanListItems;
            rows.Clear();
            foreach (ScanSessionItem session in GetAllItemsFromDB())
            {
                ListViewItem row = new ListViewItem(new string[] {
                    session.Name, session.ItemCt.ToString(), session.GetStatus(),
                    session.GetUpdatedDate().ToString("yyyy-MM-dd HH:mm") });
                row.Tag = session;
                rows.Add(row);
                row.Checked = checkedIds.Contains(session.Id);
                row.Selected = selectedIds.Contains(session.Id);
            }
        }

        private static List<int> Ids(List<ScanSessionItem> sessions)
        {
            return sessions.ConvertAll(s => s.Id);
        }

        #endregion

        public void Dispose()
        {
            if (scanSessionForm is IDisposable)
                ((IDisposable)scanSessionForm).Dispose();
        }
    }
}
