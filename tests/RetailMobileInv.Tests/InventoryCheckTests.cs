/*
 * Drives the Inventory Check screen from the outside. Each test seeds a fresh storage with three
 * items through AddItems and opens the screen with StartCheck, which runs the dialog on a thread
 * returned by Ui.Run and leaves the test thread free. Enter then feeds an id to the item-number
 * box, and the test waits for the filled fields, the item chooser or a message box. Shown reads
 * the thirteen properties named in Fields, and Expected builds the same thirteen values from the
 * inventory record, so the screen is compared with the lookup's own result. AddItems, StartCheck
 * and Enter are internal because LabelPrintTests reuses them.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RetailMobile;
using RetailMobileLib.DalvoVel;
using RetailMobileLib.Localization;
using Xunit;

namespace RetailMobileInv.Tests
{
    /// <summary>
    /// P8 Inventory Check, begun just behind the licence check at InventoryCheckFormController.ShowDialog.
    /// </summary>
    public class InventoryCheckTests : IDisposable
    {
        /// <summary>
        /// Names of string properties on InventoryCheckFormVga that Shown reads by reflection. They
        /// are in the same order as the array Expected returns, so a field added here needs its
        /// value added there at the same index. The first seven are also checked against literals
        /// in P8_TypedItemNumberFillsEveryField.
        /// </summary>
        private static readonly string[] Fields = { "ItemNo", "ALU", "UPC", "Desc1", "Desc2", "Attribute", "ItemSize", "Price", "OrigPrice", "BasePrice", "ComparePrice", "Quantity", "DcsCode" };

        /// <summary>
        /// Read from the shared DownloadThread singleton when this test's instance is created, and
        /// written back in Dispose, so a change to Enabled made during one test does not reach the
        /// next.
        /// </summary>
        private readonly bool downloadEnabled = DownloadThread.Instance.Enabled;
        /// <summary>
        /// The thread running the screen's ShowDialog, set by Start. The unknown-id test joins it
        /// to prove the dialog returned after Back.
        /// </summary>
        private Thread ui;

        /// <summary>
        /// Registers the message resources only when key "0313" does not already resolve to the
        /// English text, so a registration done earlier in the process is not repeated. Runs once,
        /// before the class is first used.
        /// </summary>
        static InventoryCheckTests()
        {
            if (ResourceFileManager.GetString("0313") != "Item not found.")
                ResourceFileManager.RegisterResourceFile("Languages\\Message.resources", CultureInfo.CurrentUICulture);
        }

        public void Dispose()
        {
            // Closes forms a failed test may have left open before the download flag is restored.
            Ui.CloseAll();
            DownloadThread.Instance.Enabled = downloadEnabled;
        }

        /// <summary>
        /// Item 1002's description defaults to "Travel Mug". The chooser theory passes "Coffee Mug"
        /// so that both UPC matches share one description.
        /// </summary>
        private InventoryCheckFormVga Start(string desc1002 = "Travel Mug")
        {
            AddItems(desc1002);
            return StartCheck(out ui);
        }

        /// <summary>
        /// A fresh storage and inventory with items 1001 and 1002 (same UPC; descriptions Coffee
        /// Mug and desc1002) and 2001.
        /// </summary>
        internal static void AddItems(string desc1002 = "Travel Mug")
        {
            // A new storage is made before any insert so each test starts from an empty inventory.
            Ui.NewStorage();
            // Runs before the inserts so the rows go into the inventory of the storage just
            // created.
            Inventory.Instance.UpdateInventory();
            // Items 1001 and 1002 share UPC 0036000291452, which makes a UPC lookup ambiguous and
            // opens the chooser. Item 2001 has a UPC of its own. The positional order is the one
            // InsertItem takes, as in LibDataTests.Item.
            Inventory.Instance.InventoryDb.InsertItem("1", "0036000291452", "ALU-MUG", "1001", "HOMMUG", "V02", "S200", "Coffee Mug", "Stoneware",
                "", "", "Blue", "L", "8.50", "9.50", "7.50", "10.50", "60", "2.75", "0", "", "", RproItemSerialMethod.None, false, "", "", "0", "0", "0");
            Inventory.Instance.InventoryDb.InsertItem("2", "0036000291452", "ALU-MUG2", "1002", "HOMMUG", "V02", "S201", desc1002, "Steel",
                "", "", "Silver", "XL", "15.00", "16.00", "14.00", "17.00", "18", "6.40", "0", "", "", RproItemSerialMethod.None, false, "", "", "0", "0", "0");
            Inventory.Instance.InventoryDb.InsertItem("3", "0040000000019", "ALU-WATCH", "2001", "ACCWAT", "V03", "S300", "Field Watch", "Quartz",
                "", "", "Black", "", "89.00", "89.00", "89.00", "89.00", "5", "41.00", "0", "", "", RproItemSerialMethod.None, false, "", "", "0", "0", "0");
        }

        /// <summary>
        /// The Inventory Check screen, opened as the main menu opens it once the licence check passes.
        /// </summary>
        internal static InventoryCheckFormVga StartCheck(out Thread ui)
        {
            // The controller gets null, and ShowDialog blocks its own thread until the screen
            // closes. WaitFor returns the form once it is shown.
            ui = Ui.Run(() => new InventoryCheckFormController(null).ShowDialog());
            return Ui.WaitFor<InventoryCheckFormVga>();
        }

        /// <summary>
        /// Types the id into the item number field and presses Enter, as a user or a scanner does.
        /// </summary>
        internal static void Enter(Form form, string id)
        {
            TextBox box = Ui.Find<TextBox>(form, "ItemNoTextBox");
            // OnKeyPress is protected on Control, so it is reached by reflection. Invoking it with
            // '\r' raises KeyPress as the Enter key does.
            MethodInfo onKeyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
            // BeginInvoke posts the work to the form's thread and returns at once. A modal chooser
            // or message box opened by the lookup therefore does not block the test thread, and
            // callers must wait for the result themselves.
            form.BeginInvoke(new MethodInvoker(() =>
            {
                box.Text = id;
                onKeyPress.Invoke(box, new object[] { new KeyPressEventArgs('\r') });
            }));
        }

        private static string[] Shown(InventoryCheckFormVga form)
        {
            // Reads all thirteen properties on the form's thread through Ui.Get. The cast requires
            // each property in Fields to be a string.
            return Ui.Get(form, () => Fields.Select(f => (string)typeof(InventoryCheckFormVga).GetProperty(f).GetValue(form)).ToArray());
        }

        private static string[] Expected(string itemNo)
        {
            // Uses the first item FindItem returns. The Localized price and quantity members make
            // the comparison follow the current culture's formatting rather than the raw stored
            // strings such as "8.50".
            RproItem i = Inventory.Instance.FindItem(itemNo)[0];
            return new[] { i.ItemNo, i.Alu, i.Upc, i.Desc1, i.Desc2, i.Attrib, i.Size, i.PriceLocalized, i.OrigPriceLocalized, i.BasePriceLocalized, i.ComparePriceLocalized, i.QtyLocalized, i.DcsCode };
        }

        [Fact]
        public void P8_TypedItemNumberFillsEveryField()
        {
            InventoryCheckFormVga form = Start();

            Enter(form, "1001");

            // The lookup finishes after the posted key press, so the test waits for a visible
            // result before asserting.
            Ui.WaitUntil(() => Ui.Text(form, "Desc1TextBox") == "Coffee Mug", "fields filled");
            // A literal check of the first seven fields, independent of Expected, so an error
            // shared by the form and RproItem still fails.
            Assert.Equal(new[] { "1001", "ALU-MUG", "0036000291452", "Coffee Mug", "Stoneware", "Blue", "L" }, Shown(form).Take(7));
            Assert.Equal(Expected("1001"), Shown(form));
            Ui.Click(form, "Back");
            Ui.WaitClosed(form);
        }

        [Theory]
        [InlineData("ALU-WATCH")]
        [InlineData("040000000019")]
        public void P8_AluOrUpcFindsTheItem(string id)
        {
            InventoryCheckFormVga form = Start();

            Enter(form, id);

            Ui.WaitUntil(() => Ui.Text(form, "ItemNoTextBox") == "2001", "item found");
            Assert.Equal(Expected("2001"), Shown(form));
        }

        [Theory]
        [InlineData("Travel Mug", true, "036000291452")]
        [InlineData("Coffee Mug", false, "Coffee Mug")]
        public void P8_SeveralMatchesOpenTheChooserAndTheChosenItemIsShown(string desc1002, bool showDetail, string descLabel)
        {
            InventoryCheckFormVga form = Start(desc1002);

            // This id, the shared UPC without its leading zero, matches both 1001 and 1002.
            Enter(form, "036000291452");

            ItemChooserForm chooser = Ui.WaitFor<ItemChooserForm>();
            Assert.Equal(showDetail, chooser.ShowItemDetail);
            Assert.Equal(descLabel, Ui.Text(chooser, "-DescLabel"));
            ListView list = Ui.Find<ListView>(chooser, "ItemListView");
            // Rows are listed in item-number order, so index 1 below is item 1002.
            Assert.Equal(new[] { "1001", "1002" }, Ui.Get(chooser, () => list.Items.Cast<ListViewItem>().Select(r => r.Text).ToArray()));
            Assert.Equal(showDetail ? 90 : 0, Ui.Get(chooser, () => list.Columns[1].Width));
            // Selection changes go through the chooser's thread.
            Ui.Do(chooser, () => list.Items[1].Selected = true);
            Ui.Click(chooser, "OK");
            Ui.WaitClosed(chooser);

            Ui.WaitUntil(() => Ui.Text(form, "ItemNoTextBox") == "1002", "chosen item shown");
            Assert.Equal(Expected("1002"), Shown(form));
        }

        [Fact]
        public void P8_CancelInTheChooserLeavesTheFieldsEmptyWithoutMessage()
        {
            InventoryCheckFormVga form = Start();
            Enter(form, "036000291452");
            ItemChooserForm chooser = Ui.WaitFor<ItemChooserForm>();

            Ui.Click(chooser, "Cancel");
            Ui.WaitClosed(chooser);

            // After Cancel, all thirteen fields are empty strings and no message box is shown.
            Assert.Equal(Enumerable.Repeat("", Fields.Length), Shown(form));
            Assert.DoesNotContain(Ui.OpenForms(), f => f.GetType().Name == "MessageBoxForm");
        }

        [Fact]
        public void P8_UnknownIdShows0313AndClearsTheLastItem()
        {
            InventoryCheckFormVga form = Start();
            // Item 2001 is shown first so that the clearing caused by the unknown id can be
            // observed.
            Enter(form, "2001");
            Ui.WaitUntil(() => Ui.Text(form, "ItemNoTextBox") == "2001", "item found");

            Enter(form, "9999");

            // Ui.Answer returns the text of the message box it answers with OK.
            Assert.Equal("Item not found.", Ui.Answer(DialogResult.OK));
            Assert.Equal(Enumerable.Repeat("", Fields.Length), Shown(form));
            // Disposed when it closes: left to the finalizer, the form that owned a message box
            // ends the process.
            Ui.Click(form, "Back");
            // Back must end ShowDialog, so the UI thread finishes within the timeout.
            Assert.True(ui.Join(Ui.Timeout));
            Assert.True(form.IsDisposed);
        }
    }
}
