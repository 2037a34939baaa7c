/*
 * Tests scan records with no form other than ProgressWindow. It checks which id a ScanItemRecord
 * shows under each lookup order, how item quantities feed the ScanRecord total, how the comparers
 * order records, and how ProgressState passes its progress and aborts to a window in both
 * directions. Record builds a record with the scanned id "scanned" around an RproItem carrying the
 * given numbers. Id and the ScanItemRecord ordering depend on the shared
 * GlobalConfig.Instance.ItemLookupOrder, so its value is captured for each test and restored in
 * Dispose.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using RetailMobile;
using RetailMobileLib.DalvoVel;
using Xunit;

namespace RetailMobileInv.Tests
{
    /// <summary>
    /// L14: ScanItemRecord ids by lookup order, quantities and comparers; ProgressState relaying
    /// progress to a window.
    /// </summary>
    public class ScanRecordTests : IDisposable
    {
        private readonly int lookupOrder = GlobalConfig.Instance.ItemLookupOrder;

        public void Dispose()
        {
            GlobalConfig.Instance.ItemLookupOrder = lookupOrder;
        }

        private static ScanItemRecord Record(string itemNo, string alu, string upc, string desc = null, string serialNo = null)
        {
            ScanItemRecord record = new ScanItemRecord(new ScanRecord(null));
            record.ScannedItemId = "scanned";
            record.SerialNo = serialNo;
            record.InventoryItemRecord = new RproItem(itemNo) { Alu = alu, Upc = upc, Desc1 = desc };
            return record;
        }

        /// <summary>
        /// Orders 0 and 1 give the item number, 2, 3 and 8 the ALU, 4 and 5 the UPC, and -1 no id
        /// at all. With an empty ALU order 2 gives the item number, but with a null ALU order 3
        /// gives the UPC. With an empty UPC order 5 gives the item number, and with no ids at all
        /// the scanned id is left.
        /// </summary>
        [Theory]
        [InlineData(0, "I", "A", "U", "I")]
        [InlineData(1, "I", "A", "U", "I")]
        [InlineData(2, "I", "A", "U", "A")]
        [InlineData(3, "I", "A", "U", "A")]
        [InlineData(4, "I", "A", "U", "U")]
        [InlineData(5, "I", "A", "U", "U")]
        [InlineData(8, "I", "A", "U", "A")]
        [InlineData(-1, "I", "A", "U", null)]
        [InlineData(2, "I", "", "U", "I")]
        [InlineData(3, "I", null, "U", "U")]
        [InlineData(5, "I", "A", "", "I")]
        [InlineData(1, null, "A", null, "scanned")]
        public void L14_IdFollowsTheLookupOrderAndSkipsEmptyIds(int order, string itemNo, string alu, string upc, string expected)
        {
            GlobalConfig.Instance.ItemLookupOrder = order;
            Assert.Equal(expected, Record(itemNo, alu, upc).Id);
        }

        [Fact]
        public void L14_QuantitiesChangeTheScanRecordTotalByTheirDifference()
        {
            ScanRecord scanRecord = new ScanRecord(null);
            ScanItemRecord a = new ScanItemRecord(scanRecord);
            ScanItemRecord b = new ScanItemRecord(scanRecord);
            // Each change moves the shared total by its difference: +3, +5, then 3→1 is −2 and 5→3
            // is −2, leaving 4.
            a.AddQty(3);
            b.TotalQty = 5;
            a.TotalQty = 1;
            b.AddQty(-2);
            Assert.Equal(1, a.TotalQty);
            Assert.Equal(3, b.TotalQty);
            Assert.Equal(4, scanRecord.TotalItemCt);
        }

        /// <summary>
        /// Ties on the field fall back to the serial number: a and c share item number 2 and
        /// description x, and c with s1 sorts before a with s2. Records with no value in the field
        /// come first.
        /// </summary>
        [Theory]
        [InlineData("ScanItemRecordItemNoComparer", 0, "b c a")]
        [InlineData("ScanItemRecordAluComparer", 0, "b c a")]
        [InlineData("ScanItemRecordUpcComparer", 0, "a c b")]
        [InlineData("ScanItemRecordDesc1Comparer", 0, "c a b")]
        [InlineData("ScanItemRecord", 0, "b c a")]
        [InlineData("ScanItemRecord", 4, "c b a")]
        [InlineData("ScanItemRecord", -1, "b c a")]
        public void L14_ComparersSortByTheirFieldThenBySerialNumber(string comparer, int order, string expected)
        {
            GlobalConfig.Instance.ItemLookupOrder = order;
            ScanItemRecord a = Record("2", "B", null, "x", "s2");
            ScanItemRecord b = Record("1", null, "9", "y");
            ScanItemRecord c = Record("2", "A", "1", "x", "s1");
            // A ScanItemRecord is itself an IComparer; each named comparer is created by its type
            // name from the same assembly.
            IComparer sorter = comparer == "ScanItemRecord" ? new ScanItemRecord(null)
                : (IComparer)Activator.CreateInstance(typeof(ScanItemRecord).Assembly.GetType("RetailMobile." + comparer));
            ScanItemRecord[] records = { a, b, c };
            Array.Sort(records, sorter);
            Assert.Equal(expected, string.Join(" ", records.Select(r => r == a ? "a" : r == b ? "b" : "c")));
        }

        [Fact]
        public void L14_ProgressStateReplaysItsProgressToAnAttachedWindowAndRelaysAborts()
        {
            ProgressState state = new ProgressState();
            // The range and text set before a window is attached are replayed onto it, and
            // increments add up: 3 + 2 fills the bar to 5.
            state.SetRange(0, 10);
            state.SetText("Counting");
            using (ProgressWindow window = new ProgressWindow())
            {
                state.ProgressWindow = window;
                ProgressBar bar = (ProgressBar)window.Controls["ProgressBar"];
                Assert.Equal("Counting", window.Controls["TextLabel"].Text);
                Assert.Equal(10, bar.Maximum);
                state.Increment(3);
                state.Increment(2);
                Assert.Equal(5, bar.Value);
                Assert.False(state.IsAborting);
                window.Abort();
                Assert.True(state.IsAborting);
            }

            // An abort made before attaching reaches the window once it is attached.
            state = new ProgressState();
            state.Abort();
            using (ProgressWindow window = new ProgressWindow())
            {
                state.ProgressWindow = window;
                Assert.True(window.IsAborting);
            }
        }
    }
}
