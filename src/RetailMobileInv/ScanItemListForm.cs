/*
 * The scan screen of a session: items are counted into the session here. The entry box at the top
 * takes an item number, ALU or UPC (or the serial number the controller waits for) and the count
 * box the quantity to add. Below is either the current line (a ScanItemDetailControl, square or
 * scalable by the screen) or, with Menu > List, the session's lines as ScanItemControl rows with a
 * scroll bar; each row's menu deletes it. The bottom line shows the number of lines, of items, the
 * quantity counted and the current item's system quantity, which a blind count hides.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using RetailMobile;
using RetailMobileLib.Localization;
using RetailMobileLib.Util;

namespace RetailMobileInv
{
    public class ScanItemListForm : Form, ScanForm
    {
        /// <summary>
        /// The pixel height of one list row; with the designer's ListPanel height of 202, the panel
        /// holds (202 - 2) / 40 = 5 rows by integer division.
        /// </summary>
        private const int RowHeight = 40;

        private Label ItemLabel;
        private Label SerialNoLabel;
        private TextBox ItemNoTextBox;
        private Label CountLabel;
        private TextBox CountTextBox;
        private Panel ListPanel;
        private VScrollBar ItemScrollBar;
        private Label ScansLabel;
        private Label ScansValueLabel;
        private Label ItemNosLabel;
        private Label ItemNosValueLabel;
        private Label ItemsLabel;
        private Label ItemsValueLabel;
        private Label SystemLabel;
        private Label SystemValueLabel;
        private MainMenu mainMenu1;
        private MenuItem BackMenuItem;
        private MenuItem MenuMenu;
        private MenuItem ListMenuItem;
        private MenuItem PrintPrintMenu;
        private MenuItem PrintQuickPrintMenu;

        /// <summary>
        /// Either the square or the scalable layout, used through its interface and cast to Control
        /// where it must be placed or searched.
        /// </summary>
        private ScanItemDetailControl detailControl;
        /// <summary>
        /// A fixed pool of row controls that is reused while scrolling, so no controls are created
        /// per counted line.
        /// </summary>
        private ScanItemControl[] rows;
        /// <summary>
        /// Null when the parameterless constructor is used; Refresh and the scroll bar handler
        /// check for this, while the other handlers call it directly.
        /// </summary>
        private ScanItemListFormController controller;
        private string title;
        private string scanName;
        private bool blind;
        /// <summary>
        /// Pairs the full screen calls so StartFullScreen and StopFullScreen alternate however
        /// often Activated and Deactivate fire.
        /// </summary>
        private bool isActive;

        public ScanItemListForm()
            : this(null)
        {
        }

        public ScanItemListForm(ScanItemListFormController controller)
        {
            InitializeComponent();
            this.controller = controller;

            // A screen with equal width and height gets the square layout; any other shape gets
            // the scalable one.
            Rectangle screen = Screen.PrimaryScreen.Bounds;
            if (screen.Height == screen.Width)
                detailControl = new ScanItemDetailControlSquare();
            else
                detailControl = new ScanItemDetailControlScalable();
            Control detail = (Control)detailControl;
            detail.Name = "DetailControl";
            // The same location as ListPanel, so the detail control and the list share one area
            // and Refresh makes only one of them visible.
            detail.Location = new Point(0, 24);
            // Enter in the detail control's total box is handled by TotalTextBox_KeyPress, which
            // passes the new total to the controller.
            detailControl.TotalTextBox.KeyPress += new KeyPressEventHandler(TotalTextBox_KeyPress);
            Controls.Add(detail);

            // The pool size comes from the panel height at construction time, so the number of
            // rows does not change afterwards.
            rows = new ScanItemControl[(ListPanel.Height - 2) / RowHeight];
            for (int i = 0; i < rows.Length; i++)
            {
                rows[i] = new ScanItemControl();
                rows[i].Location = new Point(0, i * RowHeight);
                // Rows stay hidden until FillRows gives them a record.
                rows[i].Visible = false;
                rows[i].Deleted += new EventHandler(Row_Deleted);
                Localizer.MakeNonLocalizable(rows[i]);
                ListPanel.Controls.Add(rows[i]);
            }
            // A nonzero ScanFormSummaryView makes the form open in list view instead of the
            // single-line view.
            ListMenuItem.Checked = GlobalConfig.Instance.ScanFormSummaryView != 0;

            Localizer.MakeNonLocalizable(ScansValueLabel);
            Localizer.MakeNonLocalizable(ItemNosValueLabel);
            Localizer.MakeNonLocalizable(ItemsValueLabel);
            Localizer.MakeNonLocalizable(SystemValueLabel);
            InputContext.SetAutoSuggestion(ItemNoTextBox.Handle, false);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.ItemLabel = new System.Windows.Forms.Label();
            this.SerialNoLabel = new System.Windows.Forms.Label();
            this.ItemNoTextBox = new System.Windows.Forms.TextBox();
            this.CountLabel = new System.Windows.Forms.Label();
            this.CountTextBox = new System.Windows.Forms.TextBox();
            this.ListPanel = new System.Windows.Forms.Panel();
            this.ItemScrollBar = new System.Windows.Forms.VScrollBar();
            this.ScansLabel = new System.Windows.Forms.Label();
            this.ScansValueLabel = new System.Windows.Forms.Label();
            this.ItemNosLabel = new System.Windows.Forms.Label();
            this.ItemNosValueLabel = new System.Windows.Forms.Label();
            this.ItemsLabel = new System.Windows.Forms.Label();
            this.ItemsValueLabel = new System.Windows.Forms.Label();
            this.SystemLabel = new System.Windows.Forms.Label();
            this.SystemValueLabel = new System.Windows.Forms.Label();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.BackMenuItem = new System.Windows.Forms.MenuItem();
            this.MenuMenu = new System.Windows.Forms.MenuItem();
            this.ListMenuItem = new System.Windows.Forms.MenuItem();
            this.PrintPrintMenu = new System.Windows.Forms.MenuItem();
            this.PrintQuickPrintMenu = new System.Windows.Forms.MenuItem();
            this.ListPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ItemLabel
            // 
            this.ItemLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.ItemLabel.Location = new System.Drawing.Point(0, 3);
            this.ItemLabel.Name = "ItemLabel";
            this.ItemLabel.Size = new System.Drawing.Size(36, 18);
            this.ItemLabel.Text = "Item";
            // 
            // SerialNoLabel
            // 
            this.SerialNoLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.SerialNoLabel.Location = new System.Drawing.Point(0, 3);
            this.SerialNoLabel.Name = "SerialNoLabel";
            this.SerialNoLabel.Size = new System.Drawing.Size(36, 18);
            this.SerialNoLabel.Text = "S/N";
            this.SerialNoLabel.Visible = false;
            // 
            // ItemNoTextBox
            // 
            this.ItemNoTextBox.Location = new System.Drawing.Point(36, 0);
            this.ItemNoTextBox.Name = "ItemNoTextBox";
            this.ItemNoTextBox.Size = new System.Drawing.Size(116, 21);
            this.ItemNoTextBox.TabIndex = 0;
            this.ItemNoTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ItemNoTextBox_KeyPress);
            // 
            // CountLabel
            // 
            this.CountLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.CountLabel.Location = new System.Drawing.Point(154, 3);
            this.CountLabel.Name = "CountLabel";
            this.CountLabel.Size = new System.Drawing.Size(36, 18);
            this.CountLabel.Text = "Qty";
            // 
            // CountTextBox
            // 
            this.CountTextBox.Location = new System.Drawing.Point(190, 0);
            this.CountTextBox.Name = "CountTextBox";
            this.CountTextBox.Size = new System.Drawing.Size(48, 21);
            this.CountTextBox.TabIndex = 1;
            this.CountTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ListPanel
            // 
            this.ListPanel.Controls.Add(this.ItemScrollBar);
            this.ListPanel.Location = new System.Drawing.Point(0, 24);
            this.ListPanel.Name = "ListPanel";
            this.ListPanel.Size = new System.Drawing.Size(240, 202);
            this.ListPanel.Visible = false;
            // 
            // ItemScrollBar
            // 
            this.ItemScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.ItemScrollBar.Name = "ItemScrollBar";
            this.ItemScrollBar.Size = new System.Drawing.Size(16, 202);
            this.ItemScrollBar.ValueChanged += new System.EventHandler(this.ItemScrollBar_ValueChanged);
            // 
            // ScansLabel
            // 
            this.ScansLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.ScansLabel.Location = new System.Drawing.Point(0, 228);
            this.ScansLabel.Name = "ScansLabel";
            this.ScansLabel.Size = new System.Drawing.Size(32, 16);
            this.ScansLabel.Text = "Lines";
            // 
            // ScansValueLabel
            // 
            this.ScansValueLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.ScansValueLabel.Location = new System.Drawing.Point(32, 228);
            this.ScansValueLabel.Name = "ScansValueLabel";
            this.ScansValueLabel.Size = new System.Drawing.Size(26, 16);
            // 
            // ItemNosLabel
            // 
            this.ItemNosLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.ItemNosLabel.Location = new System.Drawing.Point(58, 228);
            this.ItemNosLabel.Name = "ItemNosLabel";
            this.ItemNosLabel.Size = new System.Drawing.Size(32, 16);
            this.ItemNosLabel.Text = "Items";
            // 
            // ItemNosValueLabel
            // 
            this.ItemNosValueLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.ItemNosValueLabel.Location = new System.Drawing.Point(90, 228);
            this.ItemNosValueLabel.Name = "ItemNosValueLabel";
            this.ItemNosValueLabel.Size = new System.Drawing.Size(26, 16);
            // 
            // ItemsLabel
            // 
            this.ItemsLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.ItemsLabel.Location = new System.Drawing.Point(116, 228);
            this.ItemsLabel.Name = "ItemsLabel";
            this.ItemsLabel.Size = new System.Drawing.Size(26, 16);
            this.ItemsLabel.Text = "Qty";
            // 
            // ItemsValueLabel
            // 
            this.ItemsValueLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.ItemsValueLabel.Location = new System.Drawing.Point(142, 228);
            this.ItemsValueLabel.Name = "ItemsValueLabel";
            this.ItemsValueLabel.Size = new System.Drawing.Size(34, 16);
            // 
            // SystemLabel
            // 
            this.SystemLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.SystemLabel.Location = new System.Drawing.Point(176, 228);
            this.SystemLabel.Name = "SystemLabel";
            this.SystemLabel.Size = new System.Drawing.Size(26, 16);
            this.SystemLabel.Text = "Sys";
            // 
            // SystemValueLabel
            // 
            this.SystemValueLabel.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.SystemValueLabel.Location = new System.Drawing.Point(202, 228);
            this.SystemValueLabel.Name = "SystemValueLabel";
            this.SystemValueLabel.Size = new System.Drawing.Size(38, 16);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.BackMenuItem);
            this.mainMenu1.MenuItems.Add(this.MenuMenu);
            this.BackMenuItem.Text = "Back";
            this.BackMenuItem.Click += new System.EventHandler(this.BackMenuItem_Click);
            this.MenuMenu.MenuItems.Add(this.ListMenuItem);
            this.MenuMenu.MenuItems.Add(this.PrintPrintMenu);
            this.MenuMenu.MenuItems.Add(this.PrintQuickPrintMenu);
            this.MenuMenu.Text = "Menu";
            this.ListMenuItem.Text = "List";
            this.ListMenuItem.Click += new System.EventHandler(this.ListMenuItem_Click);
            this.PrintPrintMenu.Text = "Print...";
            this.PrintPrintMenu.Click += new System.EventHandler(this.PrintPrintMenu_Click);
            this.PrintQuickPrintMenu.Text = "Quick Print...";
            this.PrintQuickPrintMenu.Click += new System.EventHandler(this.PrintQuickPrintMenu_Click);
            // 
            // ScanItemListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.ItemLabel);
            this.Controls.Add(this.SerialNoLabel);
            this.Controls.Add(this.ItemNoTextBox);
            this.Controls.Add(this.CountLabel);
            this.Controls.Add(this.CountTextBox);
            this.Controls.Add(this.ListPanel);
            this.Controls.Add(this.ScansLabel);
            this.Controls.Add(this.ScansValueLabel);
            this.Controls.Add(this.ItemNosLabel);
            this.Controls.Add(this.ItemNosValueLabel);
            this.Controls.Add(this.ItemsLabel);
            this.Controls.Add(this.ItemsValueLabel);
            this.Controls.Add(this.SystemLabel);
            this.Controls.Add(this.SystemValueLabel);
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.Name = "ScanItemListForm";
            this.Text = "Scan";
            this.Load += new System.EventHandler(this.ScanItemListForm_Load);
            this.Activated += new System.EventHandler(this.ScanItemListForm_Activated);
            this.Deactivate += new System.EventHandler(this.ScanItemListForm_Deactivate);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ScanItemListForm_KeyDown);
            this.ListPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region ScanForm Members

        public string ItemNo
        {
            get { return ItemNoTextBox.Text; }
            set { ItemNoTextBox.Text = value; }
        }

        public string ALU
        {
            // The detail values are read and written by child control name, so both detail layouts
            // must contain children with exactly these names.
            get { return DetailText("ALUTextBox"); }
            set { SetDetailText("ALUTextBox", value); }
        }

        public string UPC
        {
            get { return DetailText("UPCTextBox"); }
            set { SetDetailText("UPCTextBox", value); }
        }

        public string Count
        {
            get { return CountTextBox.Text; }
            set { CountTextBox.Text = value; }
        }

        /// <summary>
        /// The quantity counted of the current line.
        /// </summary>
        public string Total
        {
            // Unlike the other detail fields, this uses the total box directly; it is the same
            // control that carries the Enter handler.
            get { return detailControl.TotalTextBox.Text; }
            set { detailControl.TotalTextBox.Text = value; }
        }

        public string Price
        {
            get { return DetailText("PriceTextBox"); }
            set { SetDetailText("PriceTextBox", value); }
        }

        public string Cost
        {
            get { return DetailText("CostTextBox"); }
            set { SetDetailText("CostTextBox", value); }
        }

        /// <summary>
        /// Still set on a blind count; Blind only hides the label and its caption.
        /// </summary>
        public string SystemTotal
        {
            get { return SystemValueLabel.Text; }
            set { SystemValueLabel.Text = value; }
        }

        public string Desc1
        {
            get { return DetailText("Desc1TextBox"); }
            set { SetDetailText("Desc1TextBox", value); }
        }

        public string Desc2
        {
            get { return DetailText("Desc2TextBox"); }
            set { SetDetailText("Desc2TextBox", value); }
        }

        public string SerialNo
        {
            get { return DetailText("SerialNoTextBox"); }
            set { SetDetailText("SerialNoTextBox", value); }
        }

        public string Attribute
        {
            get { return DetailText("AttributeTextBox"); }
            set { SetDetailText("AttributeTextBox", value); }
        }

        public string ItemSize
        {
            get { return DetailText("SizeTextBox"); }
            set { SetDetailText("SizeTextBox", value); }
        }

        public string NumScans
        {
            get { return ScansValueLabel.Text; }
            set { ScansValueLabel.Text = value; }
        }

        public string NumItemNos
        {
            get { return ItemNosValueLabel.Text; }
            set { ItemNosValueLabel.Text = value; }
        }

        public string NumItems
        {
            get { return ItemsValueLabel.Text; }
            set { ItemsValueLabel.Text = value; }
        }

        public string ScanName
        {
            get { return scanName; }
            set
            {
                scanName = value;
                // The caption joins title and scan name; before both are set, the missing part is
                // null, which concatenation treats as empty, so a title of "Count" alone shows
                // "Count: ".
                Text = title + ": " + scanName;
            }
        }

        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                Text = title + ": " + scanName;
            }
        }

        /// <summary>
        /// A blind count shows no system quantity.
        /// </summary>
        public bool Blind
        {
            get { return blind; }
            set
            {
                blind = value;
                // Only visibility changes; the value in SystemValueLabel is kept.
                SystemLabel.Visible = !blind;
                SystemValueLabel.Visible = !blind;
            }
        }

        public bool IsQuickPrintOn
        {
            get { return PrintQuickPrintMenu.Checked; }
            set { PrintQuickPrintMenu.Checked = value; }
        }

        public void SetCountAndFocus(string count)
        {
            CountTextBox.Text = count;
            CountTextBox.Focus();
            // Selecting the text means the next digits typed replace the count instead of being
            // added to it.
            CountTextBox.SelectAll();
        }

        public void ItemNoFocus()
        {
            ItemNoTextBox.Focus();
        }

        public ScrollBar getItemScrollBar()
        {
            return ItemScrollBar;
        }

        /// <summary>
        /// Shows the controller's state: the entry prompt, the current line, the view and the rows.
        /// </summary>
        public override void Refresh()
        {
            if (controller != null)
            {
                // The Item and S/N labels share one location, so exactly one prompt shows, chosen
                // by whether the controller waits for a serial number.
                ItemLabel.Visible = !controller.IsAwaitingSerialNo;
                SerialNoLabel.Visible = controller.IsAwaitingSerialNo;
                ScanItemRecord current = controller.CurrentRecord;
                // With no current record, the detail control keeps its last record but is hidden
                // by the next step.
                if (current != null)
                {
                    detailControl.ScanItemRecord = current;
                    detailControl.UpdateDisplay();
                }
                // The detail control is shown only in single view and only when there is a current
                // line; the list panel is shown only in list view.
                detailControl.Visible = !ListMenuItem.Checked && current != null;
                ListPanel.Visible = ListMenuItem.Checked;
                // Rows are filled even while the list is hidden, so the scroll bar and the rows
                // are already current when List is switched on.
                ShowRows();
            }
            base.Refresh();
        }

        #endregion

        #region Private Methods

        private string DetailText(string name)
        {
            // Finds the child control by name through the Controls collection of the detail
            // control.
            return ((Control)detailControl).Controls[name].Text;
        }

        private void SetDetailText(string name, string value)
        {
            ((Control)detailControl).Controls[name].Text = value;
        }

        /// <summary>
        /// Scrolls the rows to the current line and fills them.
        /// </summary>
        private void ShowRows()
        {
            ArrayList items = controller.ScanRecord.Items;
            int top = ItemScrollBar.Value;
            int index = items.IndexOf(controller.CurrentRecord);
            // The view moves only when the current line is outside the visible rows. For example,
            // with 12 lines, 5 rows, Value 0 and the current line at index 8, 8 >= 0 + 5, so top
            // becomes 8.
            if (index >= 0 && (index < top || index >= top + rows.Length))
                top = index;
            top = Math.Max(0, Math.Min(top, items.Count - rows.Length));
            // A .NET scroll bar lets the user reach Maximum - LargeChange + 1, so with these
            // settings that is count - rows, matching the clamp above; with 12 lines, 11 - 5 + 1 =
            // 7.
            ItemScrollBar.Maximum = Math.Max(0, items.Count - 1);
            ItemScrollBar.LargeChange = rows.Length;
            // A changed Value raises ValueChanged, which fills the rows; the direct FillRows call
            // below also covers an unchanged Value.
            ItemScrollBar.Value = top;
            FillRows(top);
        }

        private void FillRows(int top)
        {
            ArrayList items = controller.ScanRecord.Items;
            for (int i = 0; i < rows.Length; i++)
            {
                // Positions past the end of the lines get null and are hidden.
                ScanItemRecord record = top + i < items.Count ? (ScanItemRecord)items[top + i] : null;
                rows[i].ScanItemRecord = record;
                rows[i].Visible = record != null;
                // The current line is found by reference, so only the exact record object held by
                // the controller is highlighted.
                rows[i].Highlight = record != null && record == controller.CurrentRecord;
            }
        }

        #endregion

        #region Event Handlers

        private void ScanItemListForm_Load(object sender, EventArgs e)
        {
            controller.ScanItemListForm_Load(sender, e);
            FullScreen.PrepareFullScreen(this);
        }

        private void ItemNoTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The scan key's character is swallowed here; the form's KeyDown, which runs first
            // through KeyPreview, has already cleared and focused this box.
            if (GlobalConfig.Instance.IsScanKey(e.KeyChar))
            {
                e.Handled = true; // prevent the character from appearing in the textbox
            }
            else if (e.KeyChar == (char)Keys.Enter && CheckField.IsNotUnsignedNumber(CountTextBox.Text, CountLabel, true))
            {
                e.Handled = true;
                SetCountAndFocus(CountTextBox.Text);
            }
            else
            {
                controller.ItemNoKeyPress_Event(sender, e);
            }
        }

        private void TotalTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != (char)Keys.Enter)
                return;
            e.Handled = true;
            // The total is parsed and passed on only when CheckField.IsNotUnsignedNumber returns
            // false for it.
            if (!CheckField.IsNotUnsignedNumber(Total, CountLabel, true))
                controller.SetTotal(int.Parse(Total.Trim()));
        }

        private void Row_Deleted(object sender, EventArgs e)
        {
            // The sender is the row control, and the record it shows at that moment is the one
            // deleted; a row with no record deletes nothing.
            ScanItemRecord record = ((ScanItemControl)sender).ScanItemRecord;
            if (record != null)
                controller.DeleteRecord(record);
        }

        private void ItemScrollBar_ValueChanged(object sender, EventArgs e)
        {
            // Scrolling only refills the rows from the new top; it does not change the current
            // line.
            if (controller != null)
                FillRows(ItemScrollBar.Value);
        }

        private void ListMenuItem_Click(object sender, EventArgs e)
        {
            // Toggling the check and refreshing swaps between the detail view and the list view.
            ListMenuItem.Checked = !ListMenuItem.Checked;
            Refresh();
        }

        private void PrintPrintMenu_Click(object sender, EventArgs e)
        {
            controller.PrintPrintMenu_Click(sender, e);
        }

        private void PrintQuickPrintMenu_Click(object sender, EventArgs e)
        {
            // A checked Quick Print is switched off here without the controller; an unchecked one
            // is left to the controller, which can turn it on through IsQuickPrintOn.
            if (PrintQuickPrintMenu.Checked)
                PrintQuickPrintMenu.Checked = false;
            else
                controller.PrintQuickPrintMenu_Click(sender, e);
        }

        private void ScanItemListForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Seen before any child control because of KeyPreview: a scan key empties the item box
            // and focuses it, so the scanned code lands in an empty box.
            if (GlobalConfig.Instance.IsScanKey(e.KeyValue))
            {
                ItemNoTextBox.Text = "";
                ItemNoFocus();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                // Escape closes the form directly, while Back goes through the controller.
                Close();
            }
        }

        private void ScanItemListForm_Activated(object sender, EventArgs e)
        {
            if (!isActive)
            {
                isActive = true;
                FullScreen.StartFullScreen(this);
            }
        }

        private void ScanItemListForm_Deactivate(object sender, EventArgs e)
        {
            if (isActive)
            {
                isActive = false;
                FullScreen.StopFullScreen(this);
            }
        }

        private void BackMenuItem_Click(object sender, EventArgs e)
        {
            // The controller decides what Back does and whether the form closes.
            controller.DoneButton_Click(sender, e);
        }

        #endregion

        #region Explicit ScanForm Members

        DialogResult ScanForm.ShowDialog()
        {
            // The explicit ScanForm members only forward to the Form methods, so callers that hold
            // the interface get the normal Form behaviour.
            return ShowDialog();
        }

        void ScanForm.Activate()
        {
            Activate();
        }

        void ScanForm.Close()
        {
            Close();
        }

        #endregion
    }
}
