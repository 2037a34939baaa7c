/*
 * Runs the session list (ScanSessionFormVga) for one session type.
 */
using System;
using System.Windows.Forms;
using RetailMobileInv;

namespace RetailMobile
{
    public class ScanSessionFormController : FormController, IDisposable
    {
        private ScanSessionForm scanSessionForm;
        private SessionType sessionType;

        public ScanSessionFormController(App app)
            : base(app)
        {
        }

        public DialogResult ShowPiSessionDialog()
        {
            return ShowDialog(SessionType.PI, "Physical Inventory");
        }

        public DialogResult ShowReceivingSessionDialog()
        {
            return ShowDialog(SessionType.Receiving, "Receiving");
        }

        public DialogResult ShowTransferInDialog()
        {
            return ShowDialog(SessionType.TransferIn, "Transfer In");
        }

        public DialogResult ShowTransferOutDialog()
        {
            return ShowDialog(SessionType.TransferOut, "Transfer Out");
        }

        protected DialogResult ShowDialog(SessionType type, string title)
        {
            sessionType = type;
            scanSessionForm = new ScanSessionFormVga(this);
            scanSessionForm.Text = title;
            return scanSessionForm.ShowDialog();
        }

        public void ScanSessionForm_Load(object sender, EventArgs e) { }
        public void NewButton_Click(object sender, EventArgs e) { }
        public void DeleteButton_Click(object sender, EventArgs e) { }
        public void DeleteSelectedButton_Click(object sender, EventArgs e) { }
        public void ListViewSelected_Click(object sender, EventArgs e) { }
        public void OpenButton_Click(object sender, EventArgs e) { }
        public void DoneButton_Click(object sender, EventArgs e) { scanSessionForm.Close(); }
        public void NewScanKeyEvent(object sender, KeyPressEventArgs e) { }
        public void SendButton_Click(object sender, EventArgs e) { }
        public void SendSelectedButton_Click(object sender, EventArgs e) { }
        public void RenameSessionButton_Click(object sender, EventArgs e) { }
        public void PurgeButton_Click(object sender, EventArgs e) { }

        public void Dispose()
        {
            if (scanSessionForm is IDisposable)
                ((IDisposable)scanSessionForm).Dispose();
        }
    }
}
