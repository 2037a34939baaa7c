// Tests of the PO list (L13): PO and POItemRecord loaded from po.csv.
using System;
using System.IO;
using System.Linq;
using RetailMobile;
using Xunit;

namespace RetailMobileInv.Tests
{
    public class LibPoTests : IDisposable
    {
        /// <summary>
        /// PO.FileName is static, so the old value is saved here and restored in Dispose, while
        /// each test reads its own temp file.
        /// </summary>
        private readonly string oldFileName = PO.FileName;
        private readonly string file = Path.Combine(Path.GetTempPath(), "rmi-po-" + Guid.NewGuid().ToString("N") + ".csv");

        public LibPoTests()
        {
            PO.FileName = file;
        }

        public void Dispose()
        {
            PO.FileName = oldFileName;
            File.Delete(file);
        }

        /// <summary>
        /// Two type-5 lines, each holding a PO number, three dates, a vendor code and a quoted
        /// vendor name containing a comma. These are followed by the ordered, item, received and
        /// due quantities.
        /// </summary>
        private const string Good = "5,PO-1,2020-01-15,2020-02-01,2020-03-01,V1,\"Vendor, One\",10,2,3,7\n5,PO-2,2020-01-16,2020-02-02,2020-03-02,V2,Two,4,1,0,4\n";

        [Fact]
        public void L13_ThePoListLoadsFromPoCsv()
        {
            File.WriteAllText(file, Good);

            PO po = PO.UpdatePO();

            // UpdatePO reloads the list and returns the same instance that GetInstance gives.
            Assert.Same(po, PO.GetInstance());
            Assert.Equal(new[] { "PO-1", "PO-2" }, po.Items.Cast<POItemRecord>().Select(i => i.PoNo));
            POItemRecord r = po.FindItemByPONo("PO-1");
            Assert.Equal("2020-01-15 2020-02-01 2020-03-01 V1 Vendor, One 10 2 3 7", string.Join(" ", r.PoDate.ToString("yyyy-MM-dd"),
                r.PoStartShipDate.ToString("yyyy-MM-dd"), r.PoCancelDate.ToString("yyyy-MM-dd"), r.VendorCode, r.VendorName, r.QtyOrdered, r.NumItems, r.TotalReceived, r.TotalDue));
            Assert.Null(po.FindItemByPONo("PO-9"));
            Assert.Null(po.FindItemByPONo(null));

            File.WriteAllText(file, "5,PO-3\n");
            // A line with only a type and a PO number loads with an ordered quantity of 0, and the
            // earlier reference po sees the new list.
            Assert.Equal(new[] { "PO-3" }, PO.UpdatePO().Items.Cast<POItemRecord>().Select(i => i.PoNo));
            Assert.Equal(0, po.FindItemByPONo("PO-3").QtyOrdered);
            File.Delete(file);
            // With no file present, the list is empty rather than an error.
            Assert.Empty(PO.UpdatePO().Items);
        }

        [Theory]
        [InlineData("4,PO-3,2020-01-17", "Error reading line: 3. Error: Type is not recognized: 4.  Version Error for PO List?")]
        [InlineData("5,PO-1", "Error reading line: 3. Error: ")]
        public void L13_ABadLineGivesItsLineNumber(string line, string message)
        {
            File.WriteAllText(file, Good + line + "\n");

            ApplicationException ex = Assert.Throws<ApplicationException>(() => PO.UpdatePO());

            Assert.StartsWith(message, ex.Message);
        }
    }
}
