/*
 * Runs stock counting end to end against the databases: the session list reached from the main
 * menu, the scan form, and the upload of sent sessions to a store server. The constructor gives
 * each test new storage, opens the session database and loads five inventory items, two of which
 * share one ALU and one of which needs a serial number. Dispose turns the upload thread off, stops
 * any server, closes both databases and drops GlobalConfig.Instance, so settings a test changed do
 * not carry over. The helpers act on a form's own thread: Enter and ClickContext post their work
 * without waiting, while Lines and Sessions read the rows back as text to compare.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RetailMobile;
using RetailMobileLib.DalvoVel;
using RetailMobileLib.Data;
using RetailMobileLib.Localization;
using RetailMobileLib.Mobile;
using RetailMobileLib.Util;
using Xunit;

namespace RetailMobileInv.Tests
{
    /// <summary>
    /// Counting stock in sessions from the main menu (P3-P7): the session list, the scan form and
    /// the upload of sent sessions to the store server stand-in.
    /// </summary>
    public class ScanSessionTests : IDisposable
    {
        /// <summary>
        /// A folder name unique to each test instance, for the files the server receives.
        /// </summary>
        private readonly string uploads = Path.Combine(Path.GetTempPath(), "rmi-up-" + Guid.NewGuid().ToString("N"));
        private StoreServer.StoreServer server;

        public ScanSessionTests()
        {
            // The messages, as App.Main registers them.
            if (ResourceFileManager.GetString("0313") == null)
                ResourceFileManager.RegisterResourceFile("Languages\\Message.resources", CultureInfo.CurrentUICulture);
            Ui.NewStorage();
            Database2.Instance().Open();
            Inventory.Instance.UpdateInventory();
            InventoryDb db = Inventory.Instance.InventoryDb;
            // ALU-MUG belongs to both 2001 and 2002, so scanning it asks which item is meant; 3001
            // needs a serial number.
            Item(db, "1001", "ALU-TEE-S", "012345678905", "Basic Tee", "40", RproItemSerialMethod.None);
            Item(db, "1002", "ALU-TEE-M", "012345678912", "Basic Tee", "35", RproItemSerialMethod.None);
            Item(db, "2001", "ALU-MUG", "036000291452", "Coffee Mug", "60", RproItemSerialMethod.None);
            Item(db, "2002", "ALU-MUG", "036000291469", "Travel Mug", "18", RproItemSerialMethod.None);
            Item(db, "3001", "ALU-WATCH", "040000000019", "Field Watch", "5", RproItemSerialMethod.Required);
        }

        public void Dispose()
        {
            Ui.CloseAll();
            UploadThread.Instance.Enabled = false;
            if (server != null)
                server.Stop();
            Database2.Instance().Close();
            Inventory.Instance.InventoryDb.Close();
            GlobalConfig.Instance = null;
        }

        /// <summary>
        /// The UPC is stored in the 13 digits Upc.ToUpcA gives: 012345678905 becomes 0012345678905,
        /// as the uploaded file shows.
        /// </summary>
        private static void Item(InventoryDb db, string no, string alu, string upc, string desc, string qty, RproItemSerialMethod serial)
        {
            db.InsertItem(no, Upc.ToUpcA(upc), alu, no, "DCS", "V01", "S" + no, desc, "", "", "", "White", "M", "9.99", "9.99", "9.99", "9.99",
                qty, "5.00", "0", "", "", serial, false, "", "", "0", "0", "0");
        }

        private static MainFormScalable StartMain()
        {
            // The main form runs through its controller with a new App on its own thread, so these
            // tests reach the main menu without App.Main.
            Ui.Run(() => new MainFormController(new App()).Run());
            return Ui.WaitFor<MainFormScalable>();
        }

        /// <summary>
        /// Types the text into the box and presses Enter, as a user or a scanner does.
        /// </summary>
        private static void Enter(Form form, string box, string text)
        {
            TextBox t = Ui.Find<TextBox>(form, box);
            // OnKeyPress is protected, so it is reached by reflection; raising it with '\r' is how
            // Enter reaches the box's handler.
            MethodInfo onKeyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
            // BeginInvoke returns without waiting, so a message box the scan opens does not block
            // the test, and later calls to the form are handled after this one.
            form.BeginInvoke(new MethodInvoker(() =>
            {
                t.Text = text;
                onKeyPress.Invoke(t, new object[] { new KeyPressEventArgs('\r') });
            }));
        }

        private static void ClickContext(Form form, Control c, string text)
        {
            MenuItem item = Ui.Get(form, () => c.ContextMenu.MenuItems.Cast<MenuItem>().First(m => m.Text == text));
            // The click is posted rather than invoked, so a confirmation the menu item shows
            // leaves the test free to answer it.
            form.BeginInvoke(new MethodInvoker(item.PerformClick));
        }

        /// <summary>
        /// The scan form's rows, as item number=quantity (serial number).
        /// </summary>
        private static string Lines(Form scan)
        {
            // Rows are found by the name -ScanItemControl, and rows without a record are left out.
            // A serial number follows the quantity directly, as in 3001=1SN9.
            return Ui.Get(scan, () => string.Join(" ", scan.Controls.Find("-ScanItemControl", true).Cast<ScanItemControl>()
                .Where(r => r.ScanItemRecord != null)
                .Select(r => r.ScanItemRecord.ItemNo + "=" + r.QtyTextBox.Text + r.ScanItemRecord.SerialNo)));
        }

        private static string Sessions(ScanSessionFormVga list)
        {
            // Each session shows as name|item count|status, for example Aisle 1|3|Updated.
            return Ui.Get(list, () => string.Join(" ", list.ScanListItems.Cast<ListViewItem>()
                .Select(i => i.SubItems[0].Text + "|" + i.SubItems[1].Text + "|" + i.SubItems[2].Text)));
        }

        private static void Select(ScanSessionFormVga list, int row, bool check = false)
        {
            Ui.Do(list, () =>
            {
                list.ScanListItems[row].Selected = true;
                // Selected picks the row for SelectButton and Rename, and Checked marks it for
                // Delete and SendButton, as the tests use them.
                list.ScanListItems[row].Checked = check;
            });
        }

        private static ScanItemListForm NewSession(ScanSessionFormVga list, string name)
        {
            // NewButton takes the name from NewScanName, and Rename takes its new name from the
            // same property.
            Ui.Do(list, () => list.NewScanName = name);
            Ui.ClickButton(list, "NewButton");
            return Ui.WaitFor<ScanItemListForm>();
        }

        private static void Back(Form form)
        {
            Ui.Click(form, "Back");
            Ui.WaitClosed(form);
        }

        [Theory]
        [InlineData("PIButton", SessionType.PI, "Physical Inventory")]
        [InlineData("ReceivingButton", SessionType.Receiving, "Receiving")]
        [InlineData("TransferButton", SessionType.TransferIn, "Transfer In")]
        [InlineData("TransferOutButton", SessionType.TransferOut, "Transfer Out")]
        public void P3_P6_SessionsAreCreatedCountedReopenedRenamedAndDeleted(string button, SessionType type, string title)
        {
            // Only this type counts with system quantities.
            GlobalConfig config = GlobalConfig.Instance;
            config.BlindPI = type != SessionType.PI;
            config.BlindReceive = type != SessionType.Receiving;
            config.BlindTransferIn = type != SessionType.TransferIn;
            config.BlindTransferOut = type != SessionType.TransferOut;
            MainFormScalable main = StartMain();
            Ui.ClickButton(main, button);
            ScanSessionFormVga list = Ui.WaitFor<ScanSessionFormVga>();
            Assert.Equal(title, Ui.Get(list, () => list.Text));

            ScanItemListForm scan = NewSession(list, "Aisle 1");
            // 1001 is scanned twice and 1002 once, by its UPC, so the rows read 1001=2 1002=1 with
            // three items counted; NOPE matches nothing and is refused.
            Enter(scan, "ItemNoTextBox", "1001");
            Enter(scan, "ItemNoTextBox", "012345678912");
            Enter(scan, "ItemNoTextBox", "1001");
            Enter(scan, "ItemNoTextBox", "NOPE");
            Assert.Equal("Item not found.", Ui.Answer(DialogResult.OK));
            Assert.Equal("1001=2 1002=1", Lines(scan));
            Assert.Equal("3", Ui.Text(scan, "-ItemsValueLabel"));
            // 40 is the quantity 1001 was given in the inventory.
            Assert.Equal("40", Ui.Text(scan, "-SystemValueLabel"));
            Assert.True(Ui.Get(scan, () => Ui.Find<Label>(scan, "-SystemValueLabel").Visible));
            Back(scan);
            Assert.Equal("Aisle 1|3|Updated", Sessions(list));

            // Reopening the session shows the counts saved with it.
            Select(list, 0);
            Ui.ClickButton(list, "SelectButton");
            scan = Ui.WaitFor<ScanItemListForm>();
            Assert.Equal("1001=2 1002=1", Lines(scan));
            Back(scan);

            Ui.Do(list, () => list.NewScanName = "Aisle 2");
            Select(list, 0);
            // Rename gives the selected row the name Aisle 2, taken from NewScanName as set above.
            ClickContext(list, Ui.Find<ListView>(list, "ScanListView"), "Rename...");
            Ui.WaitUntil(() => Sessions(list) == "Aisle 2|3|Updated", "renamed");

            Select(list, 0, true);
            Ui.Click(list, "Menu", "Delete");
            // The confirmation counts the checked sessions, and Yes deletes them with their lines,
            // so session 1 has no lines left.
            Assert.Equal("Delete the 1 chosen session(s) and their counts?", Ui.Answer(DialogResult.Yes));
            Ui.WaitUntil(() => Sessions(list) == "", "deleted");
            Assert.Empty(Database2.Instance().ScanItemDb.SelectLines(1, type));
            Back(list);
        }

        [Fact]
        public void P7_SentSessionsReachTheServerShowAsSentAndArePurged()
        {
            server = TestServer.Start(TestServer.DataDir, uploads);
            // The upload thread is on, so sessions marked to send go out while the list is open.
            UploadThread.Instance.Enabled = true;
            MainFormScalable main = StartMain();
            Ui.ClickButton(main, "PIButton");
            ScanSessionFormVga list = Ui.WaitFor<ScanSessionFormVga>();
            ScanItemListForm scan = NewSession(list, "Front, left");
            // ALU-TEE-S finds 1001 by its ALU.
            Enter(scan, "ItemNoTextBox", "ALU-TEE-S");
            Enter(scan, "ItemNoTextBox", "1002");
            Ui.WaitUntil(() => Lines(scan) == "1001=1 1002=1", "counted");
            Back(scan);
            // A second, empty session stays New while only the first is sent.
            Back(NewSession(list, "Back"));

            Select(list, 0, true);
            Ui.ClickButton(list, "SendButton");
            // Sending finishes in the background, so the test waits until the list shows Sent.
            Ui.WaitUntil(() => Sessions(list) == "Front, left|2|Sent Back|0|New", "sent");
            string file = Path.Combine(uploads, WinAPIs.GetDeviceId(), "PI-1.csv");
            // The upload lands in a folder named by the device id as PI-1.csv. It holds a header
            // of type and session name, quoted because of its comma, then one line per item with
            // item number, ALU, 13-digit UPC, an empty serial and the quantity, all with CRLF
            // endings.
            Assert.Equal("PI,\"Front, left\"\r\n1001,ALU-TEE-S,0012345678905,,1\r\n1002,ALU-TEE-M,0012345678912,,1\r\n", File.ReadAllText(file));

            Ui.Click(list, "Menu", "Purge");
            // Purge removes only sessions marked Sent, so Back stays.
            Assert.Equal("Delete all sent sessions?", Ui.Answer(DialogResult.Yes));
            Ui.WaitUntil(() => Sessions(list) == "Back|0|New", "purged");
            Back(list);
        }

        private static ScanItemListForm OpenScanForm(ScanSessionItem session)
        {
            // The scan form runs as a dialog through its controller on a new UI thread, with no
            // parent.
            Ui.Run(() => new ScanItemListFormController(null).ShowDialog(session));
            return Ui.WaitFor<ScanItemListForm>();
        }

        private static ScanSessionItem AddSession(SessionType type)
        {
            ScanSessionItem session = new ScanSessionItem();
            session.Type = type;
            // AddItem stores the session and gives it the Id that the tests use afterwards.
            new ScanSessionFormController(null).AddItem(session);
            return session;
        }

        [Fact]
        public void ScanFormCountsByTheSettingsChoosesAmongMatchesTakesSerialNumbersAndDeletesRows()
        {
            // Counts are not merged, so each scan makes its own row, and NEW-1, which is not in
            // the inventory, is counted as well.
            GlobalConfig.Instance.ConsolidateCounts = false;
            GlobalConfig.Instance.AllowUnknownItems = true;
            ScanSessionItem session = AddSession(SessionType.PI);
            ScanItemListForm scan = OpenScanForm(session);
            Assert.False(Ui.Get(scan, () => Ui.Find<Label>(scan, "-SystemValueLabel").Visible));

            Enter(scan, "ItemNoTextBox", "1001");
            Enter(scan, "ItemNoTextBox", "1001");
            Enter(scan, "ItemNoTextBox", "NEW-1");
            // A count that is not a number is refused on the next scan, so 1002 is not counted;
            // the count 4 then applies to the scan after it.
            Ui.Do(scan, () => scan.Count = "x");
            Enter(scan, "ItemNoTextBox", "1002");
            Assert.Equal("Qty must be a whole number, not \"x\".", Ui.Answer(DialogResult.OK));
            Ui.Do(scan, () => scan.Count = "4");

            // ALU-MUG matches 2001 and 2002: Cancel in the chooser counts nothing, and picking the
            // second entry counts 2002 with 4.
            Enter(scan, "ItemNoTextBox", "ALU-MUG");
            ItemChooserForm chooser = Ui.WaitFor<ItemChooserForm>();
            Ui.Click(chooser, "Cancel");
            Ui.WaitClosed(chooser);
            Enter(scan, "ItemNoTextBox", "ALU-MUG");
            chooser = Ui.WaitFor<ItemChooserForm>();
            Ui.Do(chooser, () => Ui.Find<ListView>(chooser, "ItemListView").Items[1].Selected = true);
            Ui.Click(chooser, "OK");
            Ui.WaitClosed(chooser);

            // 3001 needs a serial number: the form asks for it, refuses an empty one, and counts
            // SN9 with the item.
            Enter(scan, "ItemNoTextBox", "3001");
            Ui.WaitUntil(() => Ui.Get(scan, () => Ui.Find<Label>(scan, "SerialNoLabel").Visible), "serial number asked");
            Enter(scan, "ItemNoTextBox", "");
            Assert.Equal("Item 3001 needs a serial number.", Ui.Answer(DialogResult.OK));
            Enter(scan, "ItemNoTextBox", "SN9");
            Ui.WaitUntil(() => Lines(scan) == "1001=1 1001=1 NEW-1=1 2002=4 3001=1SN9", "counted");

            ScanItemControl row = Ui.Get(scan, () => scan.Controls.Find("-ScanItemControl", true).Cast<ScanItemControl>().First());
            // Every field of a row lies inside its border, and each label is tall enough to paint its line.
            Assert.Empty(Ui.Get(scan, () => row.Controls.Cast<Control>()
                .Where(c => c.Right > row.ClientSize.Width || c is Label && c.Height < c.Font.Height).Select(c => c.Name).ToList()));
            // The row's context menu deletes only that row, the first 1001, after Yes.
            ClickContext(scan, row, "Delete");
            Assert.Equal("Delete the count of item 1001?", Ui.Answer(DialogResult.Yes));
            Ui.WaitUntil(() => Lines(scan) == "1001=1 NEW-1=1 2002=4 3001=1SN9", "row deleted");
            Back(scan);

            // Reopening shows the saved rows and the item total 1 + 1 + 4 + 1 = 7.
            scan = OpenScanForm(session);
            Assert.Equal("1001=1 NEW-1=1 2002=4 3001=1SN9", Lines(scan));
            Assert.Equal("7", Ui.Text(scan, "-ItemsValueLabel"));
            Back(scan);
        }

        [Fact]
        public void SessionsOfAllTypesAreNumberedApartSoDeletingOneKeepsTheOthers()
        {
            ScanSessionItem pi = AddSession(SessionType.PI);
            ScanSessionItem receiving = AddSession(SessionType.Receiving);
            Assert.NotEqual(pi.Id, receiving.Id);
            // Each session counts an item X that is not in the inventory: 2 for receiving and 1
            // for PI.
            new ScanRecord(receiving).Count(null, "X", null, 2);
            new ScanRecord(pi).Count(null, "X", null, 1);

            // Deleting the PI session must leave the receiving session's count of 2 and its one
            // line of 2.
            new ScanSessionFormController(null).DeleteItem(pi);

            Database2 db = Database2.Instance();
            Assert.Empty(db.SessionInfoDb.SelectByType(SessionType.PI));
            Assert.Equal(2, db.SessionInfoDb.SelectByType(SessionType.Receiving).Single().ItemCt);
            Assert.Equal(2, db.ScanItemDb.SelectLines(receiving.Id, SessionType.Receiving).Single().Qty);
        }

        [Fact]
        public void AFailedUploadKeepsTheSessionMarkedToSend()
        {
            // The upload thread is off, so only the direct calls to SendSessions below send
            // anything.
            UploadThread.Instance.Enabled = false;
            GlobalConfig.Instance.RetailMobileWebServiceHost = "127.0.0.1";
            // A free port has nothing listening on it, so the upload fails.
            GlobalConfig.Instance.RetailMobileWebServicePort = TestServer.FreePort().ToString();
            ScanSessionItem session = AddSession(SessionType.TransferOut);
            new ScanSessionFormController(null).SendItem(session);

            // A failed upload returns false and keeps the session ReadyToSend for a later try.
            Assert.False(UploadThread.Instance.SendSessions());
            SessionInfoDb db = Database2.Instance().SessionInfoDb;
            Assert.Equal(SessionStatus.ReadyToSend, db.SelectByType(SessionType.TransferOut).Single().Status);

            // Once a server runs, the same call sends the session and marks it Sent; an empty
            // session uploads only its header line.
            server = TestServer.Start(TestServer.DataDir, uploads);
            Assert.True(UploadThread.Instance.SendSessions());
            Assert.Equal(SessionStatus.Sent, db.SelectByType(SessionType.TransferOut).Single().Status);
            Assert.Equal("TransferOut,1\r\n", File.ReadAllText(Path.Combine(uploads, WinAPIs.GetDeviceId(), "TransferOut-1.csv")));
        }
    }
}
