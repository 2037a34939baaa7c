/*
 * Shows scan sessions in a checkable, multi-column list with a name box, New/Open/Send buttons, a
 * main menu and a context menu, on a Windows CE device. Almost every user action is passed
 * unchanged to the ScanSessionFormController given to the constructor. The controller and other
 * callers can read the form's state through the NewScanName, ScanListItems and selected/checked
 * index properties. The form itself handles column sorting, Check All/None, scan-key interception,
 * closing on Escape or Back, and switching full screen on and off as it is activated and
 * deactivated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

using RetailMobileLib;
using RetailMobileLib.Util;
using log4net;

namespace RetailMobile
{
    /// <summary>
    /// Besides Form, it implements the ScanSessionForm interface; ShowDialog, Activate and Close
    /// are implemented explicitly and forward to the Form members.
    /// </summary>
    public class ScanSessionFormVga : Form, ScanSessionForm 
    {
        private TextBox NewScanNameTextBox;
        private System.Windows.Forms.Button NewButton;
        private ListView ScanListView;
        private ColumnHeader NameColumnHeader;
        private ColumnHeader StatusColumnHeader;
        private Button SelectButton;
        private Button SendButton;
        private ColumnHeader CountHeader;
        private MainMenu mainMenu1;
        private MenuItem MenuMenu;
        private MenuItem DeleteMenuItem;
        
        private MenuItem SendMenuItem;
        private MenuItem PurgeMenuItem;
        private ScanSessionFormController scanSessionFormController;
        private ColumnHeader LastUpdatedColumnHeader;
        private Panel ContentPanel;
        private Panel ButtonPanel;
        private Panel InputPanelSpacer;
        private InputPanel InputPanel;
        private MenuItem menuItem3;
        private ContextMenu ScanListViewContextMenu;
        private MenuItem OpenContextMenu;
        private MenuItem SendContextMenu;
        private MenuItem DeleteContextMenu;
        private MenuItem RenameContextMenu;
        private Panel CeSpacerPanel;
        private IContainer components;
        private MenuItem CheckAllMenuItem;
        private MenuItem CheckNoneMenuItem;
        /// <summary>
        /// Holds the current sort column and direction between column clicks, so a second click on
        /// the same column can reverse the order.
        /// </summary>
        protected RetailMobileLib.Util.ListViewColumnSorter sorter;
        /// <summary>
        /// Tracks whether full screen was started, so StartFullScreen and StopFullScreen run once
        /// per activation change and not on every repeated Activated or Deactivate event.
        /// </summary>
        private bool isActive = false;

        public ScanSessionFormVga(ScanSessionFormController scanSessionFormController)
        {
            this.InitializeComponent();

            this.scanSessionFormController = scanSessionFormController;

            this.sorter = new ListViewColumnSorter();
            // Uses the text box's Handle, so it must run after InitializeComponent has created
            // NewScanNameTextBox.
            RetailMobileLib.Util.InputContext.SetAutoSuggestion(this.NewScanNameTextBox.Handle, false);
        }

        /// <summary>
        /// Shows the bottom-docked spacer and gives it the soft input panel's height, which pushes
        /// the docked content above the panel while it is open.
        /// </summary>
        private void InputPanel_EnabledChanged(Object sender, System.EventArgs e)
        {
            // Suspending layout lets the visibility and height changes reflow the form once
            // instead of twice.
            this.SuspendLayout();
            this.InputPanelSpacer.Visible = InputPanel.Enabled;
            this.InputPanelSpacer.Height = InputPanel.Bounds.Height;
            this.ResumeLayout();
        }

        /// <summary>
        /// The components container owns the InputPanel, so disposing it releases the panel too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// KeyPreview is set to true here, so the form's KeyDown handler sees keys before the
        /// focused control does. SendMenuItem reuses SendButton_Click, and DeleteMenuItem reuses
        /// DeleteButton_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(
                    typeof(ScanSessionFormVga));
            this.NewButton = new System.Windows.Forms.Button();
            this.NewScanNameTextBox = new System.Windows.Forms.TextBox();
            this.ScanListView = new System.Windows.Forms.ListView();
            this.NameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.CountHeader = new System.Windows.Forms.ColumnHeader();
            this.StatusColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.LastUpdatedColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.ScanListViewContextMenu = new System.Windows.Forms.ContextMenu();
            this.OpenContextMenu = new System.Windows.Forms.MenuItem();
            this.RenameContextMenu = new System.Windows.Forms.MenuItem();
            this.SendContextMenu = new System.Windows.Forms.MenuItem();
            this.DeleteContextMenu = new System.Windows.Forms.MenuItem();
            this.SelectButton = new System.Windows.Forms.Button();
            this.SendButton = new System.Windows.Forms.Button();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.MenuMenu = new System.Windows.Forms.MenuItem();
            this.CheckAllMenuItem = new System.Windows.Forms.MenuItem();
            this.CheckNoneMenuItem = new System.Windows.Forms.MenuItem();
            this.SendMenuItem = new System.Windows.Forms.MenuItem();
            this.PurgeMenuItem = new System.Windows.Forms.MenuItem();
            this.DeleteMenuItem = new System.Windows.Forms.MenuItem();
            this.ContentPanel = new System.Windows.Forms.Panel();
            this.ButtonPanel = new System.Windows.Forms.Panel();
            this.InputPanelSpacer = new System.Windows.Forms.Panel();
            this.InputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.CeSpacerPanel = new System.Windows.Forms.Panel();
            this.ContentPanel.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // NewButton
            // 
            this.NewButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.NewButton.Location = new System.Drawing.Point(84, 28);
            this.NewButton.Name = "NewButton";
            this.NewButton.Size = new System.Drawing.Size(72, 50);
            this.NewButton.TabIndex = 5;
            this.NewButton.Text = "New";
            this.NewButton.Click += new System.EventHandler(this.NewButton_Click);
            // 
            // NewScanNameTextBox
            // 
            this.NewScanNameTextBox.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.NewScanNameTextBox.Location = new System.Drawing.Point(3, 4);
            this.NewScanNameTextBox.Name = "NewScanNameTextBox";
            this.NewScanNameTextBox.Size = new System.Drawing.Size(234, 21);
            this.NewScanNameTextBox.TabIndex = 3;
            this.NewScanNameTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NewScanKeyEvent);
            // 
            // ScanListView
            // 
            this.ScanListView.CheckBoxes = true;
            this.ScanListView.Columns.Add(this.NameColumnHeader);
            this.ScanListView.Columns.Add(this.CountHeader);
            this.ScanListView.Columns.Add(this.StatusColumnHeader);
            this.ScanListView.Columns.Add(this.LastUpdatedColumnHeader);
            this.ScanListView.ContextMenu = this.ScanListViewContextMenu;
            this.ScanListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ScanListView.Font = new System.Drawing.Font("Arial Narrow", 9F, System.Drawing.FontStyle.Regular);
            this.ScanListView.FullRowSelect = true;
            this.ScanListView.Location = new System.Drawing.Point(0, 0);
            this.ScanListView.Name = "ScanListView";
            this.ScanListView.Size = new System.Drawing.Size(240, 187);
            this.ScanListView.TabIndex = 2;
            this.ScanListView.View = System.Windows.Forms.View.Details;
            this.ScanListView.ItemActivate += new System.EventHandler(this.ScanListView_ItemActivate);
            this.ScanListView.SelectedIndexChanged += new System.EventHandler(this.ScanListView_SelectedIndexChanged);
            this.ScanListView.ColumnClick += new ColumnClickEventHandler(this.ScanListView_ColumnClick);

            this.NameColumnHeader.Text = "Name";
            this.NameColumnHeader.Width = 80;

            this.CountHeader.Text = "Count";
            this.CountHeader.TextAlign = HorizontalAlignment.Right;
            this.CountHeader.Width = 40;

            this.StatusColumnHeader.Text = "Status";
            this.StatusColumnHeader.Width = 40;

            this.LastUpdatedColumnHeader.Text = "Last Updated";
            this.LastUpdatedColumnHeader.Width = 120;

            this.ScanListViewContextMenu.MenuItems.Add(this.OpenContextMenu);
            this.ScanListViewContextMenu.MenuItems.Add(this.RenameContextMenu);
            this.ScanListViewContextMenu.MenuItems.Add(this.SendContextMenu);
            this.ScanListViewContextMenu.MenuItems.Add(this.DeleteContextMenu);

            this.OpenContextMenu.Text = "Open...";
            this.OpenContextMenu.Click += new EventHandler(this.OpenContextMenu_Click);

            this.RenameContextMenu.Text = "Rename...";
            this.RenameContextMenu.Click += new EventHandler(this.RenameContextMenu_Click);

            this.SendContextMenu.Text = "Send";
            this.SendContextMenu.Click += new EventHandler(this.SendContextMenu_Click);

            this.DeleteContextMenu.Text = "Delete";
            this.DeleteContextMenu.Click += new EventHandler(this.DeleteContextMenu_Click);

            // 
            // SelectButton
            // 
            this.SelectButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.SelectButton.Location = new System.Drawing.Point(165, 28);
            this.SelectButton.Name = "SelectButton";
            this.SelectButton.Size = new System.Drawing.Size(72, 50);
            this.SelectButton.TabIndex = 0;
            this.SelectButton.Text = "Open";
            this.SelectButton.Click += new System.EventHandler(this.OpenButton_Click);
            // 
            // SendButton
            // 
            this.SendButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.SendButton.Location = new System.Drawing.Point(3, 28);
            this.SendButton.Name = "SendButton";
            this.SendButton.Size = new System.Drawing.Size(72, 50);
            this.SendButton.TabIndex = 8;
            this.SendButton.Text = "Send";
            this.SendButton.Click += new System.EventHandler(this.SendButton_Click);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem3);
            this.mainMenu1.MenuItems.Add(this.MenuMenu);
            this.menuItem3.Text = "Back";
            this.menuItem3.Click += new System.EventHandler(this.BackMenu_Click);
            this.MenuMenu.MenuItems.Add(this.CheckAllMenuItem);
            this.MenuMenu.MenuItems.Add(this.CheckNoneMenuItem);
            this.MenuMenu.MenuItems.Add(this.SendMenuItem);
            this.MenuMenu.MenuItems.Add(this.PurgeMenuItem);
            this.MenuMenu.MenuItems.Add(this.DeleteMenuItem);
            this.MenuMenu.Text = "Menu";

            this.CheckAllMenuItem.Text = "Check All";
            this.CheckAllMenuItem.Click += new System.EventHandler(this.CheckAllMenuItem_Click);

            this.CheckNoneMenuItem.Text = "Check None";
            this.CheckNoneMenuItem.Click += new System.EventHandler(this.CheckNoneMenuItem_Click);

            this.SendMenuItem.Text = "Send";
            this.SendMenuItem.Click += new System.EventHandler(this.SendButton_Click);

            this.PurgeMenuItem.Text = "Purge";
            this.PurgeMenuItem.Click += new EventHandler(this.PurgeMenuItem_Click);

            this.DeleteMenuItem.Text = "Delete";
            this.DeleteMenuItem.Click += new System.EventHandler(this.DeleteButton_Click);


            this.ContentPanel.Controls.Add(this.ScanListView);
            this.ContentPanel.Controls.Add(this.ButtonPanel);
            this.ContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentPanel.Location = new System.Drawing.Point(0, 0);
            this.ContentPanel.Name = "ContentPanel";
            this.ContentPanel.Size = new System.Drawing.Size(240, 268);

            this.ButtonPanel.Controls.Add(this.SendButton);
            this.ButtonPanel.Controls.Add(this.NewScanNameTextBox);
            this.ButtonPanel.Controls.Add(this.SelectButton);
            this.ButtonPanel.Controls.Add(this.NewButton);
            this.ButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ButtonPanel.Location = new System.Drawing.Point(0, 187);
            this.ButtonPanel.Name = "ButtonPanel";
            this.ButtonPanel.Size = new System.Drawing.Size(240, 81);

            // 
            // InputPanelSpacer
            // 
            this.InputPanelSpacer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.InputPanelSpacer.Location = new System.Drawing.Point(0, 268);
            this.InputPanelSpacer.Name = "InputPanelSpacer";
            this.InputPanelSpacer.Size = new System.Drawing.Size(240, 0);

            this.CeSpacerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.CeSpacerPanel.Location = new System.Drawing.Point(0, 0);
            this.CeSpacerPanel.Name = "CeSpacerPanel";
            this.CeSpacerPanel.Size = new System.Drawing.Size(240, 0);
            // 
            // ScanSessionFormVga
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.ContentPanel);
            this.Controls.Add(this.InputPanelSpacer);
            this.Controls.Add(this.CeSpacerPanel);
            this.Icon =
                ((System.Drawing.Icon)(
                     resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.Name = "ScanSessionFormVga";
            this.Text = "Physical Inventory";
            this.Deactivate += new System.EventHandler(this.ScanSessionFormVga_Deactivate);
            this.Load += new System.EventHandler(this.ScanSessionForm_Load);
            this.Activated += new System.EventHandler(this.ScanSessionFormVga_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ScanSessionFormVga_Closing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ScanSessionFormVga_KeyDown);
            this.ContentPanel.ResumeLayout(false);
            this.ButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        } // InitializeComponent

        private void ScanSessionForm_Load(Object sender, System.EventArgs e)
        {
            // The controller's load logic runs before the form is prepared for full screen.
            this.scanSessionFormController.ScanSessionForm_Load(sender, e);
            RetailMobileLib.Util.FullScreen.PrepareFullScreen(this);
        }

        private void NewButton_Click(Object sender, System.EventArgs e)
        {
            this.scanSessionFormController.NewButton_Click(sender, e);
        }
        
        private void DeleteButton_Click(Object sender, System.EventArgs e)
        {
            this.scanSessionFormController.DeleteButton_Click(sender, e);
        }

        private void ListViewSelected_Click(Object sender, System.EventArgs e)
        {
            this.scanSessionFormController.ListViewSelected_Click(sender, e);
        }

        private void OpenButton_Click(Object sender, System.EventArgs e)
        {
            this.scanSessionFormController.OpenButton_Click(sender, e);
        }

        private void DoneButton_Click(Object sender, System.EventArgs e)
        {
            this.scanSessionFormController.DoneButton_Click(sender, e);
        }

        /// <summary>
        /// Characters that GlobalConfig treats as scan keys are marked handled, so they never reach
        /// the name box or the controller; all other characters go to the controller.
        /// </summary>
        private void NewScanKeyEvent(object sender, KeyPressEventArgs e)
        {
            if (GlobalConfig.Instance.IsScanKey(e.KeyChar))
            {
                e.Handled = true;
            }
            else
            {
                this.scanSessionFormController.NewScanKeyEvent(sender, e);
            }
        }

        private void SendButton_Click(Object sender, System.EventArgs e)
        {
            this.scanSessionFormController.SendButton_Click(sender, e);
        }

        private void RenameButton_Click(Object sender, System.EventArgs e)
        {
            this.scanSessionFormController.RenameSessionButton_Click(sender, e);
        }

        private void ScanListView_ItemActivate(object sender, System.EventArgs e)
        {
            this.scanSessionFormController.OpenButton_Click(sender, e);
        }

        #region Properties

        public String NewScanName
        {
            get
            {
                return this.NewScanNameTextBox.Text;
            }
            set
            {
                this.NewScanNameTextBox.Text = value;
            }
        }

        /// <summary>
        /// Indices follow the list's current order, so after a column sort they refer to the sorted
        /// positions. The list is empty when nothing is selected.
        /// </summary>
        public List<int> ScanListSelectedIndices
        {
            get
            {
                List<int> selIndices = new List<int>();
                for (int c = 0; c < ScanListView.Items.Count; c++)
                {
                    if (this.ScanListItems[c].Selected)
                        selIndices.Add(c);
                }
                return selIndices;
            }
        }

        /// <summary>
        /// Built the same way as ScanListSelectedIndices but from the check boxes; for example,
        /// items 0 and 2 checked gives [0, 2].
        /// </summary>
        public List<int> ScanListCheckedIndices
        {
            get
            {
                List<int> selIndices = new List<int>();
                for (int c = 0; c < ScanListView.Items.Count; c++)
                {
                    if (this.ScanListItems[c].Checked)
                        selIndices.Add(c);
                }
                return selIndices;
            }
        }

        /// <summary>
        /// Returns the ListView's own item collection, not a copy, so adding or removing items
        /// through it changes what is shown.
        /// </summary>
        public ListView.ListViewItemCollection ScanListItems
        {
            get
            {
                return this.ScanListView.Items;
            }
        }

        #endregion

        /// <summary>
        /// Because KeyPreview is on, a scan key pressed anywhere on the form clears the name box
        /// and moves focus there. Escape closes the form through Back. Any other key passes through
        /// unhandled.
        /// </summary>
        private void ScanSessionFormVga_KeyDown(object sender, KeyEventArgs e)
        {
            if (GlobalConfig.Instance.IsScanKey(e.KeyValue))
            {
                e.Handled = true;
                this.NewScanNameTextBox.Text = "";
                this.NewScanNameTextBox.Focus();
            }
            else
            {
                switch (e.KeyCode)
                {
                    case Keys.Escape:
                        e.Handled = true;
                        Back();
                        break;
                }
            }
        }

        private void ScanSessionFormVga_Closing(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// The spacer is registered with InputPanelManager on every activation, but full screen is
        /// started only when the form was not already active.
        /// </summary>
        private void ScanSessionFormVga_Activated(object sender, System.EventArgs e)
        {
            InputPanelManager.Instance.Register(this.InputPanelSpacer);
            if (!this.isActive)
            {
                this.isActive = true;
                RetailMobileLib.Util.FullScreen.StartFullScreen(this);
            }
        }

        private void ScanSessionFormVga_Deactivate(object sender, System.EventArgs e)
        {
            if (this.isActive)
            {
                this.isActive = false;
                RetailMobileLib.Util.FullScreen.StopFullScreen(this);
            }
        }

        private void PurgeMenuItem_Click(object sender, EventArgs e)
        {
            this.scanSessionFormController.PurgeButton_Click(sender, e);
        }

        /// <summary>
        /// Clicking the sorted column again flips its direction; clicking a different column sorts
        /// it ascending. For example, clicking column 1 twice gives ascending and then descending;
        /// then clicking column 3 gives ascending on column 3.
        /// </summary>
        private void ScanListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that is being sorted.
            if (e.Column == this.sorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (this.sorter.Order == ListViewColumnSorter.SortOrder.Ascending)
                {
                    this.sorter.Order = ListViewColumnSorter.SortOrder.Descending;
                }
                else
                {
                    this.sorter.Order = ListViewColumnSorter.SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                this.sorter.SortColumn = e.Column;
                this.sorter.Order = ListViewColumnSorter.SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            this.ScanListView.BeginUpdate();
            {
                // The items are copied into an array, sorted with the sorter, then the list is
                // cleared and refilled in the new order. BeginUpdate and EndUpdate keep the list
                // from repainting on each add. Indices read from the index properties afterwards
                // refer to the new order.
                int c = 0;
                ListViewItem[] toSortArray = new ListViewItem[this.ScanListView.Items.Count];
                foreach (ListViewItem item in this.ScanListView.Items)
                    toSortArray[c++] = item;
                Array.Sort(toSortArray, this.sorter);
                this.ScanListView.Items.Clear();
                foreach (ListViewItem item in toSortArray)
                    this.ScanListView.Items.Add(item);
            }
            this.ScanListView.EndUpdate();
        }

        private void BackMenu_Click(object sender, System.EventArgs e)
        {
            Back();
        }

        /// <summary>
        /// Both the Escape key and the Back menu item close the form through this method.
        /// </summary>
        protected void Back()
        {
            this.Close();
        }

        private void OpenContextMenu_Click(Object sender, System.EventArgs e)
        {
            // Routes through OpenButton_Click, so the Open context item, the Open button and item
            // activation all call the same controller method.
            this.OpenButton_Click(sender, e);
        }

        private void SendContextMenu_Click(Object sender, System.EventArgs e)
        {
            // Unlike the Send button and menu item, this calls the controller's selected-item send
            // handler.
            this.scanSessionFormController.SendSelectedButton_Click(sender, e);
        }

        private void DeleteContextMenu_Click(Object sender, System.EventArgs e)
        {
            this.scanSessionFormController.DeleteSelectedButton_Click(sender, e);
        }

        private void RenameContextMenu_Click(Object sender, System.EventArgs e)
        {
            // Goes through RenameButton_Click to the controller's RenameSessionButton_Click.
            this.RenameButton_Click(sender, e);
        }

        private void SendAllMenuItem_Click(object sender, EventArgs e)
        {
        }

        #region ScanSessionForm Members

        /// <summary>
        /// An explicitly implemented member cannot be called through this, so this.ShowDialog here
        /// binds to Form.ShowDialog and does not recurse.
        /// </summary>
        DialogResult ScanSessionForm.ShowDialog()
        {
            return this.ShowDialog();
        }

        void ScanSessionForm.Activate()
        {
            Activate();
        }

        #endregion

        private void ScanListView_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void CheckAllMenuItem_Click(object sender, EventArgs e)
        {
            // Sets every item's check box regardless of selection; an empty list does nothing.
            for (int c = 0; c < ScanListView.Items.Count; c++)
            {
                this.ScanListItems[c].Checked = true;
            }
        }

        private void CheckNoneMenuItem_Click(object sender, EventArgs e)
        {
            for (int c = 0; c < ScanListView.Items.Count; c++)
            {
                this.ScanListItems[c].Checked = false;
            }
        }

        /// <summary>
        /// As with ShowDialog, this.Close binds to Form.Close rather than to this explicit member.
        /// </summary>
        void ScanSessionForm.Close()
        {
            this.Close();
        }
    } // class ScanSessionFormVga
} // namespace RetailMobile
