/*
 * Inventory Search (P10), from StyleChooserForm (it sits behind the licence check), against the
 * store server stand-in and its own inventory update.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RetailMobile;
using RetailMobileLib.DalvoVel;
using RetailMobileLib.Localization;
using Xunit;

namespace RetailMobileInv.Tests
{
    public class InventorySearchTests : IDisposable
    {
        /// <summary>
        /// Stays null in tests that never call StartWithStandInInventory, such as the paging test,
        /// which is why Dispose checks it before calling Stop.
        /// </summary>
        private StoreServer.StoreServer server;

        public void Dispose()
        {
            Ui.CloseAll();
            if (server != null)
                server.Stop();
        }

        /// <summary>
        /// A fresh storage whose inventory is the stand-in's inventory update, with the stand-in
        /// running.
        /// </summary>
        private void StartWithStandInInventory()
        {
            Ui.NewStorage();
            // Registers the message resources only when key "0200" resolves to nothing, so a
            // registration done earlier is kept.
            if (ResourceFileManager.GetString("0200") == null)
                ResourceFileManager.RegisterResourceFile("Languages\\Message.resources", CultureInfo.CurrentUICulture);
            // Starts the test store server on TestServer.DataDir, with uploads going to a folder
            // under the temp path. Requests below go to
            // GlobalConfig.Instance.RetailMobileWebServiceUri.
            server = TestServer.Start(TestServer.DataDir, Path.Combine(Path.GetTempPath(), "rmi-uploads"));
            // The database folder must exist before the download writes into it.
            Directory.CreateDirectory(Database2.DatabaseDir);
            // Saves the server's inventory update under the name inventory-1.db3.zip. The object
            // GetFile returns is closed straight away, before UpdateInventory reads the file.
            // LibDataTests L3 shows that Init applies the newest such zip.
            HttpUtil.GetFile(GlobalConfig.Instance.RetailMobileWebServiceUri + "inventory/update",
                Path.Combine(Database2.DatabaseDir, "inventory-1.db3.zip")).Close();
            Inventory.Instance.UpdateInventory();
        }

        private static StyleChooserForm OpenChooser(out TreeView tree)
        {
            // ShowDialog runs on its own thread so the test thread can drive the chooser.
            Ui.Run(() => new StyleChooserForm().ShowDialog());
            StyleChooserForm chooser = Ui.WaitFor<StyleChooserForm>();
            tree = Ui.Find<TreeView>(chooser, "-StyleTreeView");
            return chooser;
        }

        private static string[] Texts(Form form, TreeNodeCollection nodes)
        {
            // Keeps only the first space-separated word of each node's text. A node reading "Basic
            // Tee" gives "Basic".
            return Ui.Get(form, () => nodes.Cast<TreeNode>().Select(n => n.Text.Split(' ')[0]).ToArray());
        }

        /// <summary>
        /// Selects the node at the path of texts (their first words), listing a style's items
        /// through Menu, Select on the way.
        /// </summary>
        private static TreeNode Choose(StyleChooserForm chooser, TreeView tree, params string[] path)
        {
            // The first step of the path is looked up among the tree's root nodes.
            TreeNodeCollection nodes = Ui.Get(chooser, () => tree.Nodes);
            TreeNode node = null;
            foreach (string text in path)
            {
                // Every step after the first opens the node selected in the previous step with
                // Menu, Select, then waits until that node expands before reading its children.
                // For the path ("Basic", "1001"): select root "Basic", Select lists its items,
                // then select child "1001".
                if (node != null)
                {
                    Ui.Click(chooser, "Menu", "Select");
                    Ui.WaitUntil(() => Ui.Get(chooser, () => node.IsExpanded), "items listed");
                    nodes = node.Nodes;
                }
                // First throws when no node's first word matches, which stops the test at the
                // wrong step.
                node = Ui.Get(chooser, () => nodes.Cast<TreeNode>().First(n => n.Text.Split(' ')[0] == text));
                // The last node is returned selected but not opened. The caller decides whether to
                // press Select on it.
                Ui.Do(chooser, () => tree.SelectedNode = node);
            }
            return node;
        }

        private static void ClickLink(Form form, string name)
        {
            LinkLabel link = Ui.Find<LinkLabel>(form, name);
            // OnClick is protected on Control, so it is invoked by reflection. Posting it with
            // BeginInvoke keeps a form opened by the link from blocking the test thread.
            MethodInfo onClick = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
            form.BeginInvoke(new MethodInvoker(() => onClick.Invoke(link, new object[] { EventArgs.Empty })));
        }

        [Fact]
        public void P10_SearchFindsStyleListsItsItemsAndShowsAnItemsStoreQtysAndImage()
        {
            StartWithStandInInventory();
            TreeView tree;
            StyleChooserForm chooser = OpenChooser(out tree);

            TextBox search = Ui.Find<TextBox>(chooser, "-SearchTextBox");
            Ui.Do(chooser, () => search.Text = "basic");
            Ui.Click(chooser, "Menu", "Search");
            // The search leaves the single root "Basic" once it has run on the chooser's thread.
            Ui.WaitUntil(() => Texts(chooser, tree.Nodes).SequenceEqual(new[] { "Basic" }), "style found");
            TreeNode item = Choose(chooser, tree, "Basic", "1001");
            // The chosen item's siblings, read through its parent, are the style's three items in
            // this order.
            Assert.Equal(new[] { "1001", "1002", "1003" }, Texts(chooser, item.Parent.Nodes));
            // Select on an item node, unlike on a style node, opens that item's detail form.
            Ui.Click(chooser, "Menu", "Select");

            ItemDetailForm detail = Ui.WaitFor<ItemDetailForm>();
            Assert.Equal("1001", Ui.Text(detail, "ItemNoTextBox"));
            ClickLink(detail, "QtyLinkLabel");
            StoreQtyForm qtys = Ui.WaitFor<StoreQtyForm>();
            Assert.Equal("Basic Tee", Ui.Text(qtys, "-DescLabel"));
            ListView list = Ui.Find<ListView>(qtys, "StoreQtyListView");
            // Each row joins the store name with its quantity from subitem 1, in the server's
            // store order.
            Assert.Equal(new[] { "Main Street 40", "Riverside Mall 22", "Airport Outlet 7" },
                Ui.Get(qtys, () => list.Items.Cast<ListViewItem>().Select(r => r.Text + " " + r.SubItems[1].Text).ToArray()));
            Ui.Click(qtys, "OK");
            Ui.WaitClosed(qtys);

            ClickLink(detail, "ImageLinkLabel");
            UriImageForm image = Ui.WaitFor<UriImageForm>();
            PictureBox picture = Ui.Find<PictureBox>(image, "ImagePictureBox");
            // Only the size of the served image is compared with the file in the data folder. The
            // expected image is disposed once it has been read.
            using (Image expected = Image.FromFile(Path.Combine(TestServer.DataDir, "images", "1001.png")))
                Assert.Equal(expected.Size, Ui.Get(image, () => picture.Image.Size));
            Ui.Click(image, "Back");
            Ui.WaitClosed(image);

            Ui.Click(detail, "OK");
            Ui.WaitClosed(detail);
            // A search that matches nothing empties the tree.
            Ui.Do(chooser, () => search.Text = "zzz");
            Ui.Click(chooser, "Menu", "Search");
            Ui.WaitUntil(() => Texts(chooser, tree.Nodes).Length == 0, "nothing listed");
            Ui.Click(chooser, "Menu", "Select");
            // An empty action on the chooser's thread gives the Select click its turn before
            // checking that no detail form opened.
            Ui.Do(chooser, () => { });
            Assert.DoesNotContain(Ui.OpenForms(), f => f is ItemDetailForm);
            Ui.Click(chooser, "Back");
            Ui.WaitClosed(chooser);
        }

        [Fact]
        public void StoppedServerShows0200ForStoreQtysAnd0770ForTheImage()
        {
            StartWithStandInInventory();
            // Stopped after the inventory was downloaded, so the local tree still fills while the
            // store-quantity and image requests fail.
            server.Stop();
            TreeView tree;
            StyleChooserForm chooser = OpenChooser(out tree);
            Choose(chooser, tree, "Basic", "1002");
            Ui.Click(chooser, "Menu", "Select");
            ItemDetailForm detail = Ui.WaitFor<ItemDetailForm>();

            ClickLink(detail, "QtyLinkLabel");
            Assert.StartsWith("The store quantities could not be fetched from the server:", Ui.Answer(DialogResult.OK));
            // After the failure message, no store quantity form is left open.
            Assert.DoesNotContain(Ui.OpenForms(), f => f is StoreQtyForm);

            ClickLink(detail, "ImageLinkLabel");
            Assert.StartsWith("The image could not be fetched from the server:", Ui.Answer(DialogResult.OK));
            // After its failure message, the image form still opens, but with no picture.
            UriImageForm image = Ui.WaitFor<UriImageForm>();
            Assert.Null(Ui.Get(image, () => Ui.Find<PictureBox>(image, "ImagePictureBox").Image));
            Ui.Click(image, "Back");
            Ui.WaitClosed(image);
        }

        [Fact]
        public void StylesArePagedByNextAndPreviousPage()
        {
            Ui.NewStorage();
            Inventory.Instance.UpdateInventory();
            RetailMobileLib.Data.InventoryDb db = Inventory.Instance.InventoryDb;
            // Inserts PageSize + 1 items, each with its own style sid "ST" + i and the description
            // "Style A", "Style B" and so on.
            for (int i = 0; i <= StyleChooserForm.PageSize; i++)
                db.InsertItem("S" + i, "", "", "" + i, "", "", "ST" + i, "Style " + (char)('A' + i), "", "", "", "", "", "1", "1", "1", "1",
                    "1", "1", "0", "", "", RproItemSerialMethod.None, false, "", "", "0", "0", "0");
            TreeView tree;
            StyleChooserForm chooser = OpenChooser(out tree);
            // Substring(6) drops the six characters "Style ", leaving each node's letter, so the
            // page reads as "A,B,...".
            Func<string> page = () => Ui.Get(chooser, () => string.Join(",", tree.Nodes.Cast<TreeNode>().Select(n => n.Text.Substring(6))));

            // The twenty letters A to T make the first page, which ties this test to a PageSize of
            // 20. The twenty-first style, "U", is then alone on the second page.
            Ui.WaitUntil(() => page() == string.Join(",", "ABCDEFGHIJKLMNOPQRST".ToCharArray()), "first page");
            Ui.Click(chooser, "Menu", "Next Page");
            Ui.WaitUntil(() => page() == "U", "second page");
            Ui.Click(chooser, "Menu", "Previous Page");
            // Only the start of the page is checked on the way back.
            Ui.WaitUntil(() => page().StartsWith("A,B,"), "first page again");
        }

        [Fact]
        public void TapOnAnItemOpensItWhereTheTreeTakesTheMouseUpWorkaround()
        {
            StartWithStandInInventory();
            TreeView tree;
            StyleChooserForm chooser = OpenChooser(out tree);
            // Item 2001 is selected under the "Coffee" style without being opened.
            TreeNode item = Choose(chooser, tree, "Coffee", "2001");
            Rectangle bounds = Ui.Get(chooser, () => item.Bounds);
            // Packs the point the way a Windows mouse message does, with y in the high 16 bits and
            // x in the low 16. For bounds Top 40, Height 18, Left 19: y = 49 and x = 24, so lParam
            // = (49 << 16) | 24 = 3211288. That is the node's vertical middle, 5 pixels in from
            // its left edge.
            int lParam = ((bounds.Top + bounds.Height / 2) << 16) | (bounds.Left + 5);

            Type workaround = typeof(TreeViewWorkAround);
            // The private field handleMouseUp on the tree is set to true before the handler is
            // called.
            workaround.GetField("handleMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(tree, true);
            MethodInfo handler = workaround.GetMethod("WM_LButtonUp_Handler", BindingFlags.NonPublic | BindingFlags.Instance);
            // Calls the private handler on the chooser's thread with the tree's handle, message
            // 0x0202 (WM_LBUTTONUP), a zero wParam, the packed point and false.
            chooser.BeginInvoke(new MethodInvoker(() => handler.Invoke(tree, new object[] { tree.Handle, 0x0202u, 0u, lParam, false })));

            ItemDetailForm detail = Ui.WaitFor<ItemDetailForm>();
            Assert.Equal("2001", Ui.Text(detail, "ItemNoTextBox"));
            Ui.Click(detail, "Back");
            Ui.WaitClosed(detail);
        }
    }
}
