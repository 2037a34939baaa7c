/*
 * Prints labels through the shared Printer singleton into a pseudo-terminal made by a socat
 * process, which appends everything it receives to labels.out in a temp folder of this test's own.
 * The constructor starts socat and waits for the port link. Setup seeds the items through
 * InventoryCheckTests.AddItems and points the config at that port and at the shipped Plain.txt
 * template. Tests then either drive the print forms or call Printer.Instance.Print on a separate
 * thread. Labels reads the output back split into labels, and Label builds the exact text
 * Plain.txt is expected to produce. Printer's Qty, PrintScannedQty and PrintAll are captured when
 * the test's instance is created and restored in Dispose.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using RetailMobile;
using RetailMobileLib.DalvoVel;
using Xunit;

namespace RetailMobileInv.Tests
{
    /// <summary>
    /// P9 label printing, into the label printer stand-in (stubs/printer): a pseudo-terminal of
    /// this test's own whose output goes to a file.
    /// </summary>
    public class LabelPrintTests : IDisposable
    {
        /// <summary>
        /// A GUID-named folder, so the port link and output file of one test are never shared with
        /// another.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "rmi-printer-" + Guid.NewGuid().ToString("N"));
        private readonly string port;
        private readonly string output;
        private readonly Process printer;
        /// <summary>
        /// These three shared Printer settings are read here and written back in Dispose, because
        /// the tests change them.
        /// </summary>
        private readonly int qty = Printer.Instance.Qty;
        private readonly bool scannedQty = Printer.Instance.PrintScannedQty;
        private readonly bool all = Printer.Instance.PrintAll;

        public LabelPrintTests()
        {
            Directory.CreateDirectory(dir);
            port = Path.Combine(dir, "tty");
            output = Path.Combine(dir, "labels.out");
            // socat -u copies one way, from the pseudo-terminal to the file. link= exposes the
            // terminal at the port path, raw,echo=0 pass bytes unchanged without echoing them
            // back, and ignoreeof keeps reading after the printer side closes. creat,append make
            // labels.out on the first write and append to it.
            printer = Process.Start(new ProcessStartInfo("socat", "-u PTY,link=" + port + ",raw,echo=0,ignoreeof OPEN:" + output + ",creat,append") { UseShellExecute = false });
            // The link exists only once socat has created the pseudo-terminal, so printing before
            // this point would find no port.
            Ui.WaitUntil(() => File.Exists(port), "printer stand-in");
        }

        public void Dispose()
        {
            Ui.CloseAll();
            // The serial port is closed while socat still runs, before the process is killed and
            // the folder deleted.
            Printer.Instance.CloseSerialPort();
            Printer.Instance.Qty = qty;
            Printer.Instance.PrintScannedQty = scannedQty;
            Printer.Instance.PrintAll = all;
            printer.Kill();
            printer.WaitForExit(Ui.Timeout);
            printer.Dispose();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// A fresh storage and inventory; the printer at this test's port, with the shipped template.
        /// </summary>
        private void Setup()
        {
            InventoryCheckTests.AddItems();
            GlobalConfig.Instance.PrinterPortName = port;
            // Printer.BaseDir holds the shipped templates, and Plain.txt is the layout Label
            // reproduces.
            GlobalConfig.Instance.PrintLabelTemplate = Path.Combine(Printer.BaseDir, "Plain.txt");
        }

        /// <summary>
        /// The labels printed so far, once their number stops growing.
        /// </summary>
        private string[] Labels(int count)
        {
            // Splits after every blank line with a lookbehind, so each label keeps its "\r\n\r\n"
            // ending, and drops the empty piece left at the end. "A\r\n\r\nB\r\n\r\n" gives
            // "A\r\n\r\n" and "B\r\n\r\n". A missing file counts as no labels.
            Func<string[]> labels = () => File.Exists(output) ? Regex.Split(File.ReadAllText(output), "(?<=\r\n\r\n)").Where(l => l != "").ToArray() : new string[0];
            Ui.WaitUntil(() => labels().Length >= count, count + " labels");
            // The 300 ms pause before re-reading lets any extra labels still arriving show up, so
            // an assertion on an exact count also catches too many labels.
            Thread.Sleep(300);
            return labels();
        }

        private static string Label(string itemNo, string desc1, string desc2, string attrib, string size, string upc, decimal price)
        {
            // Each row is 24 characters wide: the descriptions are padded right to 24, and
            // attribute and size fill 12 each, from the left and the right. The price uses the
            // culture's "N2" format, so 8.50m becomes "8.50" under an en-US culture and 89m
            // becomes "89.00".
            return "Item " + itemNo + "\r\n" + desc1.PadRight(24) + "\r\n" + desc2.PadRight(24) + "\r\n" + attrib.PadRight(12) + size.PadLeft(12) + "\r\n"
                + "UPC " + upc + "\r\nPrice " + price.ToString("N2") + "\r\n\r\n";
        }

        private static ScanItemRecord Record(string itemNo, int scanned)
        {
            // Only the parts Print reads are filled in: an item with a description and price, and
            // TotalQty as the scanned quantity.
            ScanItemRecord record = new ScanItemRecord(new ScanRecord(null));
            record.InventoryItemRecord = new RproItem(itemNo) { Desc1 = "Desc " + itemNo, Price = "1.5" };
            record.TotalQty = scanned;
            return record;
        }

        /// <summary>
        /// Prints on a thread of its own, so that a message shown instead fails the test.
        /// </summary>
        private static void Print(ScanItemRecord record, ArrayList items)
        {
            // If Print shows a message box instead of finishing, the thread does not end within
            // the timeout and the assertion fails with its text.
            Thread t = Ui.Run(() => Printer.Instance.Print(record, items));
            Assert.True(t.Join(Ui.Timeout), "Print showed a message");
        }

        private PrintLabelForm OpenPrintLabelForm()
        {
            Ui.Run(() => new PrintLabelForm().ShowDialog());
            return Ui.WaitFor<PrintLabelForm>();
        }

        [Fact]
        public void P9_PrintAndQuickPrintInInventoryCheckPrintTheItemsLabel()
        {
            Setup();
            // The screen's UI thread is not needed here, so the out value is discarded.
            InventoryCheckFormVga form = InventoryCheckTests.StartCheck(out _);
            InventoryCheckTests.Enter(form, "1001");
            Ui.WaitUntil(() => Ui.Text(form, "ItemNoTextBox") == "1001", "item found");

            Ui.Click(form, "Menu", "Print...");
            PrintLabelForm print = Ui.WaitFor<PrintLabelForm>();
            // The template combo shows only the file name of the configured path.
            Assert.Equal("Plain.txt", Ui.Text(print, "PrintLabelsTemplateComboBox"));
            Ui.Click(print, "OK");
            Ui.WaitClosed(print);

            // The label carries item 1001's fields as seeded in AddItems, with its price 8.50.
            Assert.Equal(new[] { Label("1001", "Coffee Mug", "Stoneware", "Blue", "L", "0036000291452", 8.50m) }, Labels(1));

            // OK in the Quick Print dialog turns quick print on, so the next item entered prints
            // its label without a dialog.
            Ui.Click(form, "Menu", "Quick Print...");
            print = Ui.WaitFor<PrintLabelForm>();
            Ui.Click(print, "OK");
            Ui.WaitClosed(print);
            InventoryCheckTests.Enter(form, "2001");

            Assert.Equal(Label("2001", "Field Watch", "Quartz", "Black", "", "0040000000019", 89m), Labels(2)[1]);
            Ui.Click(form, "Back");
            Ui.WaitClosed(form);

            // The item detail's Print, with Quick Print on, prints without the dialog.
            Ui.Run(() => new ItemDetailForm { RproItem = Inventory.Instance.FindItem("2001").Single() }.ShowDialog());
            ItemDetailForm detail = Ui.WaitFor<ItemDetailForm>();
            // The detail form's menu handlers are called directly on its thread. The Quick Print
            // handler opens the dialog, and after its OK the Print handler prints the third label
            // at once.
            detail.BeginInvoke(new MethodInvoker(() => detail.PrintQuickPrintMenu_Click(null, null)));
            print = Ui.WaitFor<PrintLabelForm>();
            Ui.Click(print, "OK");
            Ui.WaitClosed(print);
            detail.BeginInvoke(new MethodInvoker(() => detail.PrintPrintMenu_Click(null, null)));
            Assert.Equal(Label("2001", "Field Watch", "Quartz", "Black", "", "0040000000019", 89m), Labels(3)[2]);
        }

        [Theory]
        [InlineData(3, false, false, "1001 1001 1001")]
        [InlineData(3, true, false, "1001 1001")]
        [InlineData(1, false, true, "1001 2001")]
        [InlineData(2, true, true, "1001 1001 2001")]
        public void P9_CopiesAreTheSetOrScannedQuantityOfTheItemOrOfAll(int copies, bool scanned, bool printAll, string expected)
        {
            Setup();
            Printer.Instance.Qty = copies;
            Printer.Instance.PrintScannedQty = scanned;
            Printer.Instance.PrintAll = printAll;
            ScanItemRecord record = Record("1001", 2);

            Print(record, new ArrayList { record, Record("2001", 1) });

            int count = expected.Split(' ').Length;
            // Characters 5 to 8 are the item number after "Item ", which works because these item
            // numbers have four digits.
            Assert.Equal(expected, string.Join(" ", Labels(count).Select(l => l.Substring(5, 4))));
        }

        [Fact]
        public void P9_PrintAllWithoutAListPrintsTheItem()
        {
            Setup();
            Printer.Instance.Qty = 1;
            Printer.Instance.PrintScannedQty = false;
            Printer.Instance.PrintAll = true;

            // With PrintAll on and a null list, only the given record is printed, once.
            Print(Record("1001", 1), null);

            Assert.StartsWith("Item 1001\r\n", Labels(1).Single());
        }

        [Fact]
        public void P9_TemplateFieldsStayTextAndUnknownNamesStay()
        {
            Setup();
            string template = Path.Combine(dir, "t.txt");
            // A custom template mixing "{0}" format prefixes, a name unknown to the printer, a
            // field and bare "\n" line ends.
            File.WriteAllText(template, "{0}|%Desc1%\n%Nope% %ItemNo% {0}\n{0:S4}|%Desc1%\n\n");
            GlobalConfig.Instance.PrintLabelTemplate = template;
            ScanItemRecord record = Record("1001", 1);
            // The description holds "|" and quotes so the test can show they are printed as plain
            // text.
            record.InventoryItemRecord.Desc1 = "a|\"b\"";
            Printer.Instance.Qty = 1;
            Printer.Instance.PrintScannedQty = false;

            Print(record, null);

            // From the expected text: "\n" becomes "\r\n". A leading "{0}|" prints the field as
            // is, and "{0:S4}|" keeps its first four characters, "a|\"b". %Nope% and a "{0}" that
            // does not start a line are left as written.
            Assert.Equal("a|\"b\"\r\n%Nope% 1001 {0}\r\na|\"b\r\n\r\n", Labels(1).Single());
        }

        [Theory]
        [InlineData(false, "The printer port {0} could not be opened:")]
        [InlineData(true, "The label could not be printed:")]
        public void P9_APortThatDoesNotOpenOrAMissingTemplateIsReported(bool portOk, string message)
        {
            Setup();
            string bad = Path.Combine(dir, "nothing");
            // Only one thing is broken per case: either the template path or the port name points
            // at a file that does not exist.
            if (portOk)
                GlobalConfig.Instance.PrintLabelTemplate = bad;
            else
                GlobalConfig.Instance.PrinterPortName = bad;

            // Run on its own thread because the failure is reported through a modal message, which
            // Ui.Answer closes with OK.
            Thread ui = Ui.Run(() => Printer.Instance.Print(Record("1001", 1), null));

            // For the port case, the message names the port path in place of {0}.
            Assert.StartsWith(message.Replace("{0}", bad), Ui.Answer(DialogResult.OK));
            Assert.True(ui.Join(Ui.Timeout));
            // The port stays open only in the case where it was valid and the template was the
            // missing part.
            Assert.Equal(portOk, Printer.Instance.SerialPort != null && Printer.Instance.SerialPort.IsOpen);
            // In both failure cases nothing reaches the printer's output.
            Assert.False(File.Exists(output) && File.ReadAllText(output) != "");
        }

        [Fact]
        public void P9_ConnectOpensTheChosenPortAndDisconnectClosesIt()
        {
            Setup();
            PrintLabelForm form = OpenPrintLabelForm();
            Assert.Equal("Printer not connected", Ui.Text(form, "-PrinterStatusLabel"));
            // Only /dev/tty* ports are listed; this test's port is chosen as if it were.
            ComboBox ports = Ui.Find<ComboBox>(form, "SerialPortNamesComboBox");
            Ui.Do(form, () => ports.SelectedIndex = ports.Items.Add(port));

            // Connect opens the chosen port and saves its name to the config.
            Ui.ClickButton(form, "ConnectPrinterButton");

            Ui.WaitUntil(() => Ui.Text(form, "-PrinterStatusLabel") == "Printer connected", "connected");
            Assert.Equal("Disconnect", Ui.Text(form, "ConnectPrinterButton"));
            Assert.True(Printer.Instance.SerialPort.IsOpen);
            Assert.Equal(port, GlobalConfig.Instance.PrinterPortName);

            // The same button, now reading "Disconnect", closes the port again.
            Ui.ClickButton(form, "ConnectPrinterButton");

            Ui.WaitUntil(() => Ui.Text(form, "-PrinterStatusLabel") == "Printer not connected", "disconnected");
            Assert.Equal("Connect", Ui.Text(form, "ConnectPrinterButton"));
            Assert.False(Printer.Instance.SerialPort.IsOpen);
        }

        [Fact]
        public void P9_PrintLabelFormShowsAndKeepsThePrinterSettings()
        {
            Setup();
            Printer.Instance.Qty = 5;
            Printer.Instance.PrintScannedQty = true;
            Printer.Instance.PrintAll = true;
            PrintLabelForm form = OpenPrintLabelForm();
            // The form starts from the Printer singleton's current settings.
            Assert.Equal(5m, Ui.Get(form, () => Ui.Find<NumericUpDown>(form, "SpecifiedQuantityUpDown").Value));
            Assert.True(Ui.Get(form, () => Ui.Find<RadioButton>(form, "ScannedQuantityRadioButton").Checked));
            Assert.True(Ui.Get(form, () => Ui.Find<RadioButton>(form, "AllRadioButton").Checked));
            // SpecifiedQuantity keeps whatever value it is set to, here -1.
            Ui.Do(form, () => form.SpecifiedQuantity = -1);
            Assert.Equal(-1, Ui.Get(form, () => form.SpecifiedQuantity));

            // The radio clicks and the new quantity are made on the form's thread. Current and
            // SpecifiedQuantity are chosen in place of All and Scanned.
            Ui.Do(form, () =>
            {
                Ui.Find<RadioButton>(form, "CurrentRadioButton").PerformClick();
                Ui.Find<RadioButton>(form, "SpecifiedQuantityRadioButton").PerformClick();
                Ui.Find<NumericUpDown>(form, "SpecifiedQuantityUpDown").Value = 2;
            });
            // OK writes the form's choices back to Printer.
            Ui.Click(form, "OK");
            Ui.WaitClosed(form);

            Assert.Equal(2, Printer.Instance.Qty);
            Assert.False(Printer.Instance.PrintScannedQty);
            Assert.False(Printer.Instance.PrintAll);
            // The saved config.xml contains the template path, showing the settings were written
            // to disk.
            Assert.Contains(Path.Combine(Printer.BaseDir, "Plain.txt"), File.ReadAllText(Path.Combine(GlobalConfig.BaseDirectoryName, "config.xml")));
        }

        [Fact]
        public void P9_CancelOrNoItemPrintsNothingAndQuickPrintTurnsOff()
        {
            Setup();
            InventoryCheckFormVga form = InventoryCheckTests.StartCheck(out _);
            // Printing before any item is shown must print nothing.
            Ui.Click(form, "Menu", "Print...");
            PrintLabelForm print = Ui.WaitFor<PrintLabelForm>();
            Ui.Click(print, "OK");
            Ui.WaitClosed(print);
            InventoryCheckTests.Enter(form, "1001");
            Ui.WaitUntil(() => Ui.Text(form, "ItemNoTextBox") == "1001", "item found");
            Ui.Click(form, "Menu", "Print...");
            print = Ui.WaitFor<PrintLabelForm>();
            // Cancel in the dialog must print nothing.
            Ui.Click(print, "Cancel");
            Ui.WaitClosed(print);

            Ui.Click(form, "Menu", "Quick Print...");
            print = Ui.WaitFor<PrintLabelForm>();
            Ui.Click(print, "OK");
            Ui.WaitClosed(print);
            Assert.True(Ui.Get(form, () => form.IsQuickPrintOn));
            // A second Quick Print click turns quick print off without a dialog.
            Ui.Click(form, "Menu", "Quick Print...");
            Ui.WaitUntil(() => !Ui.Get(form, () => form.IsQuickPrintOn), "quick print off");
            // With quick print off, entering an item must not print it.
            InventoryCheckTests.Enter(form, "2001");
            Ui.WaitUntil(() => Ui.Text(form, "ItemNoTextBox") == "2001", "item found");

            // The 500 ms pause gives a stray label time to reach the output before the file is
            // checked.
            Thread.Sleep(500);
            Assert.False(File.Exists(output) && File.ReadAllText(output) != "");
        }
    }
}
