// Tests of the library's local databases: InventoryDb (L1), SessionInfoDb (L2) and ObjectDb (L3).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using RetailMobileInv;
using RetailMobileLib.DalvoVel;
using RetailMobileLib.Data;
using RetailMobileLib.Util;
using Xunit;

namespace RetailMobileInv.Tests
{
    public class LibDataTests : IDisposable
    {
        /// <summary>
        /// A GUID-named folder for this test's databases, deleted in Dispose once both databases
        /// are closed.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "rmi-db-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Each test gets its own InventoryDb and SessionInfoDb, closed in Dispose even when the
        /// test never opened them.
        /// </summary>
        private readonly InventoryDb inv = new InventoryDb();
        private readonly SessionInfoDb sessions = new SessionInfoDb();

        public void Dispose()
        {
            inv.Close();
            sessions.Close();
            Directory.Delete(dir, true);
        }

        private static void Item(InventoryDb db, string sid, string itemNo, string alu, string upc, string vend, string dcs, string style, string desc1, string price)
        {
            // Arguments go in InsertItem's positional order, the one AddItems in
            // InventoryCheckTests also uses. The price is passed for all four price columns. Every
            // item gets Desc2 "D2-" plus its sid, quantity 5, serial method Optional, HasImage
            // true and QtyDecimals 2, as L1_ItemsInsertedAreFoundByIdWithTheirFields shows.
            db.InsertItem(sid, upc, alu, itemNo, dcs, vend, style, desc1, "D2-" + sid, null, null, "A", "S", price, price, price, price,
                "5", "1.00", "T1", null, null, RproItemSerialMethod.Optional, true, null, null, "0", "0", "2");
        }

        // Items whose ids cross: "100" is item 1's number, item 2's ALU and item 3's UPC; "555",
        // "777" and "888" each match two kinds of id, some through vendor ALU/UPC.
        private InventoryDb Filled()
        {
            InventoryDb db = inv;
            // Init with the base name "inventory" sets up the database in dir before any insert.
            db.Init(dir, "inventory");
            // UPCs are stored as Upc.ToUpcA of the id, so "555" finds item 1 only through a UPC
            // lookup.
            Item(db, "1", "100", "ALU-1", Upc.ToUpcA("555"), "V1", "D1", "S1", "Red Shirt", "9.99");
            Item(db, "2", "777", "100", null, "V2", "D2", "S1", "Red Shirt", "8.00");
            Item(db, "3", "300", "888", Upc.ToUpcA("100"), "V1", "D2", "S2", "Blue Jeans", "20.00");
            Item(db, "4", "888", "A4", null, "V3", "D3", "S3", "Green Hat", "3.50");
            // The vendor ALU "555" points at item 2, and the vendor UPC made from "777" at item 3.
            // Matches through these report as "Alu" and "Upc".
            db.InsertVendAlu("555", "2");
            db.InsertVendUpc(Upc.ToUpcA("777"), "3");
            // Serial number SN-1 belongs to item 4 only.
            db.InsertSerialNo("SN-1", "4");
            // Item 1 becomes a package: items 2 and 3 are in component "Top", item 4 in a
            // component with an empty name.
            db.InsertComponentItem("1", "2", "Top", "2", "1", "1", "0");
            db.InsertComponentItem("1", "3", "Top", "1", "0", "1", "1");
            db.InsertComponentItem("1", "4", "", "1", "0", "0", "0");
            db.UpsertDescription("Red Shirt");
            return db;
        }

        #region L1 InventoryDb

        [Fact]
        public void L1_ItemsInsertedAreFoundByIdWithTheirFields()
        {
            InventoryDb db = Filled();
            string which;
            RproItem item = db.SelectItemById("100", 0, out which).Single();

            // The out value names the kind of id that matched, here "ItemNo" for the item number
            // "100".
            Assert.Equal("ItemNo 1 100 ALU-1 Red Shirt D2-1 9.99 5 V1 D1 S1 Optional True 2", string.Join(" ", which, item.ItemSid, item.ItemNo,
                item.Alu, item.Desc1, item.Desc2, item.Price, item.Qty, item.VendorCode, item.DcsCode, item.StyleSid, item.SerialMethod, item.HasImage, item.QtyDecimals));
            // An id that matches nothing yields an empty list.
            Assert.Empty(db.SelectItemById("nothing", 0, out which));
        }

        [Theory]
        [InlineData(0, "100", "1", "ItemNo")]
        [InlineData(0, "555", "2", "Alu")]
        [InlineData(0, "00100", "1", "ItemNo")]
        [InlineData(1, "100", "1", "ItemNo")]
        [InlineData(1, "555", "1", "Upc")]
        [InlineData(2, "100", "2", "Alu")]
        [InlineData(2, "777", "2", "ItemNo")]
        [InlineData(3, "100", "2", "Alu")]
        [InlineData(3, "777", "3", "Upc")]
        [InlineData(4, "100", "3", "Upc")]
        [InlineData(4, "888", "3", "Alu")]
        [InlineData(5, "100", "3", "Upc")]
        [InlineData(5, "888", "4", "ItemNo")]
        [InlineData(6, "sn-1", "4", "SerialNo")]
        public void L1_SelectItemByIdFollowsTheLookupOrder(int order, string id, string sid, string which)
        {
            InventoryDb db = Filled();
            string matched;
            // The order argument decides which kind of id is tried first. With order 0, "555"
            // finds item 2 through the vendor ALU. With order 1 it finds item 1 by UPC. Order 0
            // also finds item number 100 from "00100", and order 6 finds serial SN-1 from "sn-1".
            // Each case expects exactly one item.
            List<RproItem> items = db.SelectItemById(id, order, out matched);

            Assert.Equal(sid, items.Single().ItemSid);
            Assert.Equal(which, matched);
        }

        [Fact]
        public void L1_StylesFilterByVendorAndDcsSearchAndPage()
        {
            InventoryDb db = Filled();
            // Sorts "sid:description" pairs so the comparisons do not depend on the order the
            // query returns.
            Func<List<RproItem>, string> styles = l => string.Join(",", l.Select(i => i.StyleSid + ":" + i.Desc1).OrderBy(s => s));
            List<string> v1 = new List<string> { "V1" }, d2 = new List<string> { "D2" };

            // Style S1 has two items but is listed once, so three styles appear.
            Assert.Equal("S1:Red Shirt,S2:Blue Jeans,S3:Green Hat", styles(db.SelectStyles(null, null, 10, 0)));
            Assert.Equal("S1:Red Shirt,S2:Blue Jeans", styles(db.SelectStyles(v1, null, 10, 0)));
            Assert.Equal("S1:Red Shirt,S2:Blue Jeans", styles(db.SelectStyles(null, d2, 10, 0)));
            // Vendor and DCS filters combine: only S2 has an item with vendor V1 and DCS D2.
            Assert.Equal("S2:Blue Jeans", styles(db.SelectStyles(v1, d2, 10, 0)));
            // With a page size of 2 and an offset of 2, only the third of the three styles
            // remains.
            Assert.Single(db.SelectStyles(null, null, 2, 2));
            Assert.Equal("S1:Red Shirt", styles(db.SelectStylesContaining("red", null, null, 10, 0)));
            // These "containing" cases pin exact results for "8" and "888" against the data in
            // Filled.
            Assert.Equal("S2:Blue Jeans,S3:Green Hat", styles(db.SelectStylesContaining("8", null, null, 10, 0)));
            Assert.Empty(db.SelectStylesContaining("888", null, null, 10, 0));
            Assert.Equal("S2:Blue Jeans", styles(db.SelectStylesContaining("8", v1, null, 10, 0)));
            Assert.Equal("S3:Green Hat", styles(db.SelectStylesContaining("8", null, new List<string> { "D3" }, 10, 0)));
            Assert.Empty(db.SelectStylesContaining("8", v1, new List<string> { "D3" }, 10, 0));
            // SelectItemStylesContaining returns one entry per matching item, so style S1 comes
            // back twice.
            Assert.Equal("S1:Red Shirt,S1:Red Shirt", styles(db.SelectItemStylesContaining("red", null, null, 10, 0)));
            Assert.Equal("S3:Green Hat", styles(db.SelectItemStylesContaining("8", null, new List<string> { "D3" }, 10, 0)));
            List<RproItem> items = new List<RproItem>();
            string which;
            // SelectItemByStyle fills the given list, returns true and reports the match as
            // "StyleSid".
            Assert.True(db.SelectItemByStyle("S1", items, out which));
            Assert.Equal(new[] { "StyleSid", "1", "2" }, new[] { which }.Concat(items.Select(i => i.ItemSid).OrderBy(s => s)));
            // The paged overload returns the same two items of style S1.
            Assert.Equal(new[] { "1", "2" }, db.SelectItemByStyle("S1", 10, 0).Select(i => i.ItemSid).OrderBy(s => s));
        }

        [Fact]
        public void L1_PackagesSerialNumbersAndPrices()
        {
            InventoryDb db = Filled();
            List<RproPackageComponent> comps = db.SelectComponentItemsBySid("1");
            RproItem cmpnt = db.SelectComponentItemByPkgAndCmpntSids("1", "3");

            // Components are grouped by name: "Top" first, then the unnamed one.
            Assert.Equal(new[] { "Top", "" }, comps.Select(c => c.Name));
            // Items 2 and 3 sit in "Top" in insert order, and the first keeps its package quantity
            // of 2.
            Assert.Equal(new[] { "2", "3" }, comps[0].Items.Select(i => i.ItemSid));
            Assert.Equal("2", comps[0].Items[0].PkgQty);
            Assert.Equal(new[] { "1", "1", "1" }, new[] { cmpnt.PkgQty, cmpnt.PrintItem, cmpnt.PrintPrice });
            // A serial number checks out only together with the item it was inserted for.
            Assert.True(db.CheckSerialNo("SN-1", "4"));
            Assert.False(db.CheckSerialNo("SN-1", "3"));
            Assert.Equal("9.99", db.SelectItemPrice("1"));
            // An unknown sid gives the price "0.00", not null.
            Assert.Equal("0.00", db.SelectItemPrice("9"));
        }

        [Fact]
        public void L1_VendorsDcsTaxesAndStoresAreUpsertedAndListed()
        {
            inv.Init(dir, "inventory");
            inv.UpsertVendor("V2", "Second");
            // A second upsert with the same vendor code replaces the name, so V1 is listed as
            // "First".
            inv.UpsertVendor("V1", "Old");
            inv.UpsertVendor("V1", "First");
            inv.UpsertDcs("D1", "Dept", "D", "C", "S");
            inv.UpsertTax("T1", "Tax", "R", "L", "1", "0", "0", "10", "6", "100", "7", "-1", "9");
            inv.UpsertStore("1", "2", "B", "Branch");
            inv.UpsertStore("1", "1", "A", "Main");
            // The store with the same two keys is updated in place. Two stores remain, listed in
            // the order shown.
            inv.UpsertStore("1", "2", "B", "Airport");

            Assert.Equal(new[] { "V1 First", "V2 Second" }, inv.SelectVendors().Select(v => v.VendorCode + " " + v.VendorName));
            Assert.Equal("D1 Dept D C S", inv.SelectDcss().Select(d => string.Join(" ", d.DcsCode, d.DcsName, d.D, d.C, d.S)).Single());
            // toCsv gives the tax fields back in the order UpsertTax took them.
            Assert.Equal("T1,Tax,R,L,1,0,0,10,6,100,7,-1,9", inv.SelectTaxById("T1").toCsv());
            Assert.Equal(new[] { "2 Airport", "1 Main" }, inv.SelectStores().Select(s => s.StoreNo + " " + s.StoreName));
        }

        #endregion

        #region L2 SessionInfoDb

        [Fact]
        public void L2_SessionsAreUpsertedSelectedAndDeleted()
        {
            sessions.Init(dir, "session");
            sessions.UpsertSessionInfo(1, "Count 1", SessionStatus.New, SessionType.PI, 0, "2020-01-01", "2020-01-01");
            sessions.UpsertSessionInfo(2, "Count 2", SessionStatus.New, SessionType.PI, 0, "2020-01-02", "2020-01-02");
            // A session is keyed by both id and type, so this Receiving session with id 1 sits
            // beside the PI session with id 1.
            sessions.UpsertSessionInfo(new SessionInfo(1, "Receipt", SessionStatus.Held, SessionType.Receiving, 4, "c", "m"));
            // Upserting PI session 1 again replaces its name, status, item count and modified
            // date.
            sessions.UpsertSessionInfo(1, "Count 1b", SessionStatus.Sent, SessionType.PI, 7, "2020-01-01", "2020-02-01");

            Assert.Equal(new[] { "1 Count 1b Sent 7 2020-02-01", "2 Count 2 New 0 2020-01-02" },
                sessions.SelectByType(SessionType.PI).OrderBy(s => s.Id).Select(s => string.Join(" ", s.Id, s.Name, s.Status, s.ItemCt, s.ModifiedDate)));
            SessionInfo receipt = sessions.SelectByIdAndType("1", SessionType.Receiving);
            Assert.Equal("Receipt Held Receiving 4 c", string.Join(" ", receipt.Name, receipt.Status, receipt.Type, receipt.ItemCt, receipt.CreatedDate));
            Assert.Null(sessions.SelectByIdAndType("2", SessionType.Receiving));
            // Select with no filter counts all three sessions across types.
            Assert.Equal(3, sessions.Select().Count);

            // Deleting by id and type removes only the PI session 1. The Receiving session with
            // the same id stays.
            sessions.DeleteSessionInfo(1, SessionType.PI);
            Assert.Equal(new[] { 2 }, sessions.SelectByType(SessionType.PI).Select(s => s.Id));
            Assert.NotNull(sessions.SelectByIdAndType("1", SessionType.Receiving));
        }

        [Fact]
        public void L2_SequenceNumbersCountUpWrapInTheirRangeAndSurviveReopening()
        {
            sessions.Init(dir, "session");
            // Each type starts at 1. NextSeqNo returns the current number and advances it, and
            // PeekSeqNo returns it without advancing.
            Assert.Equal(new[] { 1, 2 }, new[] { sessions.NextSeqNo(SessionType.PI), sessions.NextSeqNo(SessionType.PI) });
            Assert.Equal(3, sessions.PeekSeqNo(SessionType.PI));
            Assert.Equal(1, sessions.PeekSeqNo(SessionType.Receiving));
            // The Undefined type has no sequence and yields -1.
            Assert.Equal(-1, sessions.PeekSeqNo(SessionType.Undefined));

            sessions.SetSeqNo(SessionType.Receiving, 998);
            // Within the range 1 to 999, the numbers after 998 and 999 wrap to 1, then 2.
            Assert.Equal(new[] { 998, 999, 1, 2 }, Enumerable.Range(0, 4).Select(i => sessions.NextSeqNo(SessionType.Receiving, 1, 999)));
            sessions.SetSeqNo(SessionType.TransferIn, 0);
            // A stored 0 below the minimum 5 is reported as 5.
            Assert.Equal(5, sessions.PeekSeqNo(SessionType.TransferIn, 5, 10));
            sessions.SetSeqNo(SessionType.TransferOut, 11);
            // A stored 11 above the maximum 10 wraps to the minimum 5. The next peek, without a
            // range, gives 6.
            Assert.Equal(5, sessions.NextSeqNo(SessionType.TransferOut, 5, 10));
            Assert.Equal(6, sessions.PeekSeqNo(SessionType.TransferOut));

            // After Init opens the file again, PI still continues at 3, so the sequences are
            // stored in the database.
            sessions.Init(dir, "session");
            Assert.Equal(3, sessions.PeekSeqNo(SessionType.PI));
        }

        #endregion

        #region L3 ObjectDb

        // An update zip in dir holding one item under the entry name, dated as given.
        private void ZippedUpdate(string zipName, string entryName, string itemSid, DateTime written)
        {
            string work = Path.Combine(dir, "work");
            Directory.CreateDirectory(work);
            string file = Path.Combine(work, itemSid + ".db3");
            // Builds a one-item database under dir/work and closes it, so the file is complete
            // before it is zipped.
            InventoryDb db = new InventoryDb();
            db.Open(file);
            Item(db, itemSid, itemSid, null, null, null, null, null, "Update " + itemSid, "1");
            db.Close();
            string zip = Path.Combine(dir, zipName);
            using (ZipOutputStream zs = new ZipOutputStream(File.Create(zip)))
            {
                // The zip holds a single entry whose name is set by the caller and may differ from
                // the file's own name.
                zs.PutNextEntry(new ZipEntry(entryName));
                byte[] content = File.ReadAllBytes(file);
                zs.Write(content, 0, content.Length);
            }
            // The zip's last write time is set so a test can choose which update is the newest.
            File.SetLastWriteTime(zip, written);
        }

        [Fact]
        public void L3_InitAppliesTheNewestUpdateOnceKeepsItAndDeletesTheRest()
        {
            Directory.CreateDirectory(dir);
            // The update for item 22 is an hour newer than the one for item 11. The empty
            // inventory-0.db3 and inventory.tmp are strays.
            ZippedUpdate("inventory-1.db3.zip", "inventory-1.db3", "11", DateTime.Now.AddHours(-2));
            ZippedUpdate("inventory-2.db3.zip", "inventory-2.db3", "22", DateTime.Now.AddHours(-1));
            File.WriteAllText(Path.Combine(dir, "inventory-0.db3"), "");
            File.WriteAllText(Path.Combine(dir, "inventory.tmp"), "");

            inv.Init(dir, "inventory");

            // Only the newest update is applied, so item 22 is present and item 11 is absent.
            Assert.NotNull(inv.SelectItemBySid("22"));
            Assert.Null(inv.SelectItemBySid("11"));
            // Afterwards only the newest zip, the live inventory.db3 and the work folder remain,
            // compared in ordinal name order.
            Assert.Equal(new[] { "inventory-2.db3.zip", "inventory.db3", "work" },
                Directory.GetFileSystemEntries(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));

            // A second Init must not apply the kept zip again. If it did, the vendor added here,
            // which the update does not contain, would be lost.
            inv.UpsertVendor("V9", "Kept");
            inv.Init(dir, "inventory");
            Assert.Single(inv.SelectVendors());
            Assert.NotNull(inv.SelectItemBySid("22"));
        }

        [Fact]
        public void L3_InitKeepsTheLiveDatabaseForAnUpdateWithoutAFileOrWithOneOutsideTheFolder()
        {
            string db = Path.Combine(dir, "db");
            Directory.CreateDirectory(db);
            inv.Init(db, "inventory");
            inv.UpsertVendor("V1", "Live");
            inv.Close();
            // The newest zip in the folder has an entry whose name climbs out of it with "../".
            ZippedUpdate("db/inventory-3.db3.zip", "../evil.db3", "33", DateTime.Now.AddHours(1));

            inv.Init(db, "inventory");
            inv.Open();

            // The entry is not written beside the folder, and the live database with its vendor
            // stays.
            Assert.False(File.Exists(Path.Combine(dir, "evil.db3")));
            Assert.Single(inv.SelectVendors());

            // An update that holds no file leaves the live database as it is.
            string empty = Path.Combine(db, "inventory-4.db3.zip");
            // A zip holding only a folder entry and dated newest still leaves the live database in
            // use.
            using (ZipOutputStream zs = new ZipOutputStream(File.Create(empty)))
                zs.PutNextEntry(new ZipEntry("folder/"));
            File.SetLastWriteTime(empty, DateTime.Now.AddHours(2));
            inv.Init(db, "inventory");
            Assert.Single(inv.SelectVendors());
        }

        [Fact]
        public void L3_InitWithTimeStampOpensTheLastNameAndClearDeletesTheDatabases()
        {
            Directory.CreateDirectory(dir);
            foreach (string stamp in new[] { "2013", "2012" })
            {
                InventoryDb db = new InventoryDb();
                db.Open(Path.Combine(dir, "inventory-" + stamp + ".db3"));
                db.UpsertVendor(stamp, "");
                db.Close();
            }
            ZippedUpdate("inventory-1.db3.zip", "inventory-1.db3", "11", DateTime.Now);

            // Of the two time-stamped databases, the one with the last name, 2013, is opened and
            // the 2012 file is deleted.
            inv.InitWithTimeStamp(dir, "inventory");
            Assert.Equal("2013", inv.SelectVendors().Single().VendorCode);
            Assert.False(File.Exists(Path.Combine(dir, "inventory-2012.db3")));

            // Clear deletes the databases but leaves the update zip.
            inv.Clear(dir, "inventory");
            Assert.Equal(new[] { "inventory-1.db3.zip" }, Directory.GetFiles(dir).Select(Path.GetFileName));
        }

        [Fact]
        public void L3_TransactionsCommitRollBackAndCloseRollsBack()
        {
            inv.Init(dir, "inventory");
            inv.BeginTransaction();
            inv.UpsertVendor("V1", "");
            // The rollback after two begins undoes both V1 and V2, so the nested begin does not
            // commit V1 on its own.
            inv.BeginTransaction();
            inv.UpsertVendor("V2", "");
            inv.RollbackTransaction();
            Assert.Empty(inv.SelectVendors());

            inv.BeginTransaction();
            inv.UpsertVendor("V3", "");
            inv.CommitTransaction();
            inv.BeginTransaction();
            inv.UpsertVendor("V4", "");
            // Closing while V4's transaction is open discards it. Only the committed V3 is found
            // after reopening.
            inv.Close();
            inv.Open();
            Assert.Equal("V3", inv.SelectVendors().Single().VendorCode);
        }

        #endregion
    }
}
