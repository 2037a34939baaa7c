/*
 * Inventory Search: lists the inventory's styles in a tree, a page at a time; Search narrows them
 * to the styles whose description contains the search text (or whose item number, ALU or UPC
 * starts with it). Choosing a style lists its items under it; choosing an item (or tapping it)
 * opens it in ItemDetailForm.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RetailMobile;
using RetailMobileLib.DalvoVel;
using RetailMobileLib.Localization;
using RetailMobileLib.Util;

namespace RetailMobileInv
{
    public class StyleChooserForm : Form
    {
        /// <summary>
        /// This is the row count asked of each query; a page that comes back full is what keeps
        /// Next Page enabled.
        /// </summary>
        public const int PageSize = 20;

        private Label SearchLabel;
        private TextBox SearchTextBox;
        private TreeViewWorkAround StyleTreeView;
        private MainMenu mainMenu1;
        private MenuItem BackMenuItem;
        private MenuItem MenuMenuItem;
        private MenuItem SearchMenuItem;
        private MenuItem SelectMenuItem;
        private MenuItem PreviousMenuItem;
        private MenuItem NextMenuItem;

        /// <summary>
        /// Starting empty makes the first Load list all styles. offset counts styles skipped and
        /// moves in steps of PageSize.
        /// </summary>
        private string searchText = "";
        private int offset;

        public StyleChooserForm()
        {
            InitializeComponent();
            // The search text and the style and item rows are data, so localization is kept off
            // them.
            Localizer.MakeNonLocalizable(SearchTextBox);
            Localizer.MakeNonLocalizable(StyleTreeView);
        }

        private void StyleChooserForm_Load(object sender, EventArgs e)
        {
            Localizer.Instance.ApplyFormResources(this);
            FullScreen.PrepareFullScreen(this);
            ListStyles();
        }

        /// <summary>
        /// Lists the page of styles at offset that match searchText (all styles while it is
        /// empty); each style gets an empty child until its items are listed.
        /// </summary>
        private void ListStyles()
        {
            List<RproItem> styles = searchText.Length == 0
                ? Inventory.Instance.InventoryDb.SelectStyles(null, null, PageSize, offset)
                : Inventory.Instance.InventoryDb.SelectStylesContaining(searchText, null, null, PageSize, offset);
            StyleTreeView.BeginUpdate();
            // The selection is cleared before the nodes are removed, so it never refers to a node
            // that has left the tree.
            StyleTreeView.SelectedNode = null;
            StyleTreeView.Nodes.Clear();
            foreach (RproItem style in styles)
            {
                TreeNode node = StyleTreeView.Nodes.Add(style.Desc1);
                node.Tag = style;
                // The tag-less placeholder gives each style an expand marker. BeforeExpand
                // recognizes it and swaps it for the real items.
                node.Nodes.Add("");
            }
            StyleTreeView.EndUpdate();
            // At offset 20, Previous is on. A page of 20 rows keeps Next on, and 19 rows turns it
            // off.
            PreviousMenuItem.Enabled = offset > 0;
            NextMenuItem.Enabled = styles.Count == PageSize;
        }

        private void StyleTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Item rows are loaded only for a top-level style whose one child is still the
            // placeholder. A style whose single real child is an item has a Tag, so it is not
            // reloaded. A style with no items is left with no children after the first expand.
            if (e.Node.Parent != null || e.Node.Nodes.Count != 1 || e.Node.Nodes[0].Tag != null)
                return;
            e.Node.Nodes.Clear();
            // A negative limit is no limit: every item of the style is listed.
            foreach (RproItem item in Inventory.Instance.InventoryDb.SelectItemByStyle(((RproItem)e.Node.Tag).StyleSid, -1, 0))
            {
                // Fields are joined with single spaces, so an empty Attrib or Size leaves a double
                // space.
                TreeNode node = e.Node.Nodes.Add(item.ItemNo + " " + item.Attrib + " " + item.Size + " " + item.PriceLocalized);
                node.Tag = item;
            }
        }

        /// <summary>
        /// A style lists or hides its items; an item opens in ItemDetailForm.
        /// </summary>
        private void Choose(TreeNode node)
        {
            // SelectedNode is null when nothing is selected.
            if (node == null)
                return;
            if (node.Parent == null)
            {
                // Toggle collapses the style, or expands it, which first loads its items through
                // BeforeExpand.
                node.Toggle();
                return;
            }
            // The using block disposes the detail form once its dialog closes.
            using (ItemDetailForm form = new ItemDetailForm())
            {
                form.RproItem = (RproItem)node.Tag;
                form.ShowDialog();
            }
        }

        private void StyleTreeView_MouseUp(object sender, MouseEventArgs e)
        {
            TreeNode node = StyleTreeView.GetNodeAt(e.X, e.Y);
            // Taps on a style are left to the tree. Only Select or Enter toggles a style through
            // Choose.
            if (node != null && node.Parent != null)
                Choose(node);
        }

        private void StyleTreeView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Marking the key handled keeps Enter from going any further once the choice is
                // made.
                e.Handled = true;
                Choose(StyleTreeView.SelectedNode);
            }
        }

        private void SearchTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                // Enter in the search box runs the same search as the Search menu item.
                SearchMenuItem_Click(sender, e);
            }
        }

        private void StyleChooserForm_KeyDown(object sender, KeyEventArgs e)
        {
            // With KeyPreview on, the form sees Escape first, so it backs out from the text box
            // and the tree alike.
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                BackMenuItem_Click(sender, e);
            }
        }

        private void SearchMenuItem_Click(object sender, EventArgs e)
        {
            // Trimming makes an all-space search empty, which lists every style again. Each new
            // search restarts at the first page.
            searchText = SearchTextBox.Text.Trim();
            offset = 0;
            ListStyles();
            // Focus moves to the tree so the arrow keys and Enter act on the results right away.
            StyleTreeView.Focus();
        }

        private void SelectMenuItem_Click(object sender, EventArgs e)
        {
            Choose(StyleTreeView.SelectedNode);
        }

        private void PreviousMenuItem_Click(object sender, EventArgs e)
        {
            // The clamp keeps offset from going negative; from 20 it goes to 0.
            offset = Math.Max(0, offset - PageSize);
            ListStyles();
        }

        private void NextMenuItem_Click(object sender, EventArgs e)
        {
            // There is no upper bound here; Next is disabled after a short page instead.
            offset += PageSize;
            ListStyles();
        }

        private void BackMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.SearchLabel = new System.Windows.Forms.Label();
            this.SearchTextBox = new System.Windows.Forms.TextBox();
            this.StyleTreeView = new RetailMobile.TreeViewWorkAround();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.BackMenuItem = new System.Windows.Forms.MenuItem();
            this.MenuMenuItem = new System.Windows.Forms.MenuItem();
            this.SearchMenuItem = new System.Windows.Forms.MenuItem();
            this.SelectMenuItem = new System.Windows.Forms.MenuItem();
            this.PreviousMenuItem = new System.Windows.Forms.MenuItem();
            this.NextMenuItem = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // SearchLabel
            // 
            this.SearchLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.SearchLabel.Location = new System.Drawing.Point(3, 5);
            this.SearchLabel.Name = "SearchLabel";
            this.SearchLabel.Size = new System.Drawing.Size(52, 20);
            this.SearchLabel.Text = "Search";
            // 
            // SearchTextBox
            // 
            this.SearchTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.SearchTextBox.Location = new System.Drawing.Point(58, 2);
            this.SearchTextBox.Name = "SearchTextBox";
            this.SearchTextBox.Size = new System.Drawing.Size(179, 21);
            this.SearchTextBox.TabIndex = 0;
            this.SearchTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchTextBox_KeyDown);
            // 
            // StyleTreeView
            // 
            this.StyleTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.StyleTreeView.HideSelection = false;
            this.StyleTreeView.Location = new System.Drawing.Point(0, 27);
            this.StyleTreeView.Name = "StyleTreeView";
            this.StyleTreeView.Size = new System.Drawing.Size(240, 241);
            this.StyleTreeView.TabIndex = 1;
            this.StyleTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.StyleTreeView_BeforeExpand);
            this.StyleTreeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.StyleTreeView_MouseUp);
            this.StyleTreeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.StyleTreeView_KeyDown);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.BackMenuItem);
            this.mainMenu1.MenuItems.Add(this.MenuMenuItem);
            // 
            // BackMenuItem
            // 
            this.BackMenuItem.Text = "Back";
            this.BackMenuItem.Click += new System.EventHandler(this.BackMenuItem_Click);
            // 
            // MenuMenuItem
            // 
            this.MenuMenuItem.MenuItems.Add(this.SearchMenuItem);
            this.MenuMenuItem.MenuItems.Add(this.SelectMenuItem);
            this.MenuMenuItem.MenuItems.Add(this.PreviousMenuItem);
            this.MenuMenuItem.MenuItems.Add(this.NextMenuItem);
            this.MenuMenuItem.Text = "Menu";
            // 
            // SearchMenuItem
            // 
            this.SearchMenuItem.Text = "Search";
            this.SearchMenuItem.Click += new System.EventHandler(this.SearchMenuItem_Click);
            // 
            // SelectMenuItem
            // 
            this.SelectMenuItem.Text = "Select";
            this.SelectMenuItem.Click += new System.EventHandler(this.SelectMenuItem_Click);
            // 
            // PreviousMenuItem
            // 
            this.PreviousMenuItem.Text = "Previous Page";
            this.PreviousMenuItem.Click += new System.EventHandler(this.PreviousMenuItem_Click);
            // 
            // NextMenuItem
            // 
            this.NextMenuItem.Text = "Next Page";
            this.NextMenuItem.Click += new System.EventHandler(this.NextMenuItem_Click);
            // 
            // StyleChooserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.StyleTreeView);
            this.Controls.Add(this.SearchTextBox);
            this.Controls.Add(this.SearchLabel);
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.Name = "StyleChooserForm";
            this.Text = "Inventory Search";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.StyleChooserForm_KeyDown);
            this.Load += new System.EventHandler(this.StyleChooserForm_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
