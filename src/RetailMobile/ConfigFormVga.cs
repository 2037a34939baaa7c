/*
 * Presents a tabbed settings dialog whose controls back the properties of the ConfigForm
 * interface, and forwards the OK, Cancel, load, reload and clear-inventory actions to a
 * ConfigFormController. On load the item-lookup-order and storage-location lists are filled first,
 * and only then does the controller's load handler run, so the property setters have entries to
 * select from. The OK path checks the port and host locally and hands off to the controller only
 * when both pass. The wedge tab records scanner key codes into the shared scanKeys list; the
 * grabScannerKeyCode flag decides when a key is recorded, and the key handlers, the Reset button
 * and tab changes each set or clear it. License allocation, session clearing and the server ping
 * are handled here directly through App, Database2, Inventory and HttpUtil rather than through the
 * controller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RetailMobileLib;
using RetailMobileLib.Localization;
using RetailMobileLib.Util;

namespace RetailMobile
{
	/// <summary>
	/// Most public properties are thin wrappers that read or write control state directly, so a
	/// value read back is whatever the control currently holds. The timeouts, port and refresh
	/// frequency are passed through as raw strings; of these, only the port gets a numeric check,
	/// and only on OK.
	/// </summary>
	public class ConfigFormVga : Form, ConfigForm
    {
		private TabPage LookupTab;
		private Button ReloadDataButton;
		private TabControl Tabs;
		private TabPage WedgeTab;
		private Label WedgeOptionsLabel;
		private Button ResetButton;
		private TextBox ScanKeysTextBox;
		private Panel WedgeInstructionsPanel;
		private TextBox ScanTextBox;
		private Button ClearDataButton;
		private TabPage LanguageTab;
		private ComboBox LanguageComboBox;
		private Label ItemLookupOptionsLabel;
		private MainMenu mainMenu1;
		private MenuItem CancelMenuItem;
		private CheckBox TrimItemNoLeadingZerosCheckBox;
		private Label ItemLookupOrderLabel;
		private ComboBox ItemLookupOrderComboBox;
		private CheckBox TrimAluLeadingZerosCheckBox;
		private MenuItem OKMenuItem;
		private CheckBox AllowUnknownItemsCheckBox;
		private ComboBox UseStorageCardComboBox;
		private Label StorageLocationLabel;
		private Label WedgeInstructionsLabel;
		private TabPage ServerTab;
		private Label ServerSettingsLabel;
		private Button RetailMobileServiceTestButton;
		private TextBox RetailMobileServicePortTextBox;
		private Label RetailMobileServicePortLabel;
		private TextBox RetailMobileServiceHostTextBox;
		private Label RetailMobileServiceHostLabel;
		private CheckBox UsePrefixCheckBox;
		private TabPage DataTab;
		private Button ClearSessionsButton;
		private Panel InputPanelSpacer;
		private Panel ContentPanel;
		private TextBox ServerResponseTimeoutTextBox;
		private Label MaxResponseTimout;
		private TextBox ServerTotalTimeoutTextBox;
		private Label MaxTotalTimeoutLabel;
		private Label DataOptionsLabel;
		private Label LanguageLabel;
		private CheckBox ConsolidateCountsCheckBox;
		private TabPage LicenseTab;
		private TextBox DeviceNameTextBox;
		private Label DeviceNameLabel;
		private Label LicenseInfoLabel;
		private TextBox DeviceIdTextBox;
		private Label DeviceIdLabel;
		private Button AllocDeallocButton;
		private Label LicenseStatusLabel;
		private TextBox RefreshFrequencyTextBox;
		private Label RefreshFrequencyLabel;
		/// <summary>
		/// Receives every delegated event (OK, Cancel, Load, Reload, Clear Data) and supplies
		/// SaveServerSettingsToGlobalConfig for the license button. It is assigned in the
		/// constructor after the controls exist, so no handler can run before it is set.
		/// </summary>
		private ConfigFormController configFormController;
		/// <summary>
		/// Written by the wedge capture in Scan1TextBox_KeyDown and by the ScannerPrefixCode
		/// property. KeyPress compares typed characters against it, and KeyUp compares key values
		/// against it.
		/// </summary>
		protected int scannerPrefixCode;
		/// <summary>
		/// Like the prefix and suffix chars below, this is only stored and returned through its
		/// property; nothing else in this class reads it.
		/// </summary>
		protected int scannerSuffixCode;
		protected char scannerPrefixChar;
		protected char scannerSuffixChar;
		/// <summary>
		/// Backing value for Licensed. The button handler branches on it, so it must be kept in
		/// step with the button and label text, which the Licensed setter does.
		/// </summary>
		private LicenseStatus licensed;
		/// <summary>
		/// When true, the next non-filtered key pressed in the scan box is recorded as a scan key.
		/// It starts true, so the first key after the form opens is captured. Tab changes, Reset
		/// and a carriage return in KeyPress set it back to true.
		/// </summary>
		protected bool grabScannerKeyCode = true;
		/// <summary>
		/// Has no initializer here, but the tab change, KeyDown and Reset handlers all dereference
		/// it, so ScanKeys must be assigned before the wedge tab is used. The property hands out
		/// this same list, so additions and Clear calls made here are visible to whoever supplied
		/// it.
		/// </summary>
		protected List<int> scanKeys;
		/// <summary>
		/// Pairs each StartFullScreen with a single StopFullScreen. Activated can fire repeatedly,
		/// and this flag keeps full screen from being started twice without a stop in between.
		/// </summary>
		private bool isActivated;

		/// <summary>
		/// InitializeComponent must run first because InitLanguageComboBox fills a combo box that
		/// it creates.
		/// </summary>
		public ConfigFormVga(ConfigFormController configFormController) {
			InitializeComponent();
			InitLanguageComboBox();
			this.configFormController = configFormController;
			// Reading ScanTextBox.Handle forces the native control to be created, so
			// auto-suggestion is turned off on the scan box before any input can reach it.
			InputContext.SetAutoSuggestion(ScanTextBox.Handle,false);
		}

		protected override void Dispose( bool disposing ) {
			base.Dispose( disposing );
		}


		/// <summary>
		/// Builds the layout and wires every event handler. The tab order (Lookup, Server, Data,
		/// Wedge, License, Language) determines the index that tabControl1_SelectedIndexChanged
		/// compares against. KeyPreview is set so the form's KeyDown sees Escape before the focused
		/// control does. InputPanelSpacer is docked at the bottom with zero height. The
		/// refresh-frequency controls and both trim checkboxes are hidden, and the lookup-order
		/// combo is disabled, yet their properties still read and write them. The text boxes start
		/// with default port and timeout values that the controller may overwrite.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigFormVga));
            this.ContentPanel = new System.Windows.Forms.Panel();
            this.Tabs = new System.Windows.Forms.TabControl();
            this.LookupTab = new System.Windows.Forms.TabPage();
            this.ConsolidateCountsCheckBox = new System.Windows.Forms.CheckBox();
            this.AllowUnknownItemsCheckBox = new System.Windows.Forms.CheckBox();
            this.TrimItemNoLeadingZerosCheckBox = new System.Windows.Forms.CheckBox();
            this.ItemLookupOrderLabel = new System.Windows.Forms.Label();
            this.ItemLookupOrderComboBox = new System.Windows.Forms.ComboBox();
            this.TrimAluLeadingZerosCheckBox = new System.Windows.Forms.CheckBox();
            this.ItemLookupOptionsLabel = new System.Windows.Forms.Label();
            this.ServerTab = new System.Windows.Forms.TabPage();
            this.RetailMobileServiceTestButton = new System.Windows.Forms.Button();
            this.RetailMobileServicePortTextBox = new System.Windows.Forms.TextBox();
            this.RetailMobileServicePortLabel = new System.Windows.Forms.Label();
            this.RetailMobileServiceHostTextBox = new System.Windows.Forms.TextBox();
            this.RetailMobileServiceHostLabel = new System.Windows.Forms.Label();
            this.ServerSettingsLabel = new System.Windows.Forms.Label();
            this.DataTab = new System.Windows.Forms.TabPage();
            this.UseStorageCardComboBox = new System.Windows.Forms.ComboBox();
            this.ReloadDataButton = new System.Windows.Forms.Button();
            this.StorageLocationLabel = new System.Windows.Forms.Label();
            this.ClearDataButton = new System.Windows.Forms.Button();
            this.WedgeTab = new System.Windows.Forms.TabPage();
            this.UsePrefixCheckBox = new System.Windows.Forms.CheckBox();
            this.ScanTextBox = new System.Windows.Forms.TextBox();
            this.WedgeInstructionsPanel = new System.Windows.Forms.Panel();
            this.WedgeInstructionsLabel = new System.Windows.Forms.Label();
            this.ResetButton = new System.Windows.Forms.Button();
            this.ScanKeysTextBox = new System.Windows.Forms.TextBox();
            this.WedgeOptionsLabel = new System.Windows.Forms.Label();
            this.LanguageTab = new System.Windows.Forms.TabPage();
            this.LanguageLabel = new System.Windows.Forms.Label();
            this.LanguageComboBox = new System.Windows.Forms.ComboBox();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.OKMenuItem = new System.Windows.Forms.MenuItem();
            this.CancelMenuItem = new System.Windows.Forms.MenuItem();
            this.InputPanelSpacer = new System.Windows.Forms.Panel();
            this.RefreshFrequencyTextBox = new System.Windows.Forms.TextBox();
            this.RefreshFrequencyLabel = new System.Windows.Forms.Label();
            this.LicenseTab = new System.Windows.Forms.TabPage();
            this.LicenseStatusLabel = new System.Windows.Forms.Label();
            this.AllocDeallocButton = new System.Windows.Forms.Button();
            this.DeviceIdTextBox = new System.Windows.Forms.TextBox();
            this.DeviceIdLabel = new System.Windows.Forms.Label();
            this.DeviceNameTextBox = new System.Windows.Forms.TextBox();
            this.DeviceNameLabel = new System.Windows.Forms.Label();
            this.LicenseInfoLabel = new System.Windows.Forms.Label();
            this.ServerResponseTimeoutTextBox = new System.Windows.Forms.TextBox();
            this.MaxResponseTimout = new System.Windows.Forms.Label();
            this.ServerTotalTimeoutTextBox = new System.Windows.Forms.TextBox();
            this.MaxTotalTimeoutLabel = new System.Windows.Forms.Label();
            this.DataOptionsLabel = new System.Windows.Forms.Label();
            this.ClearSessionsButton = new System.Windows.Forms.Button();
            this.ContentPanel.SuspendLayout();
            this.Tabs.SuspendLayout();
            this.LookupTab.SuspendLayout();
            this.ServerTab.SuspendLayout();
            this.DataTab.SuspendLayout();
            this.WedgeTab.SuspendLayout();
            this.WedgeInstructionsPanel.SuspendLayout();
            this.LicenseTab.SuspendLayout();
            this.LanguageTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.AutoScroll = true;
            this.ContentPanel.Controls.Add(this.Tabs);
            this.ContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentPanel.Location = new System.Drawing.Point(0, 0);
            this.ContentPanel.Name = "ContentPanel";
            this.ContentPanel.Size = new System.Drawing.Size(240, 268);
            // 
            // Tabs
            // 
            this.Tabs.Controls.Add(this.LookupTab);
            this.Tabs.Controls.Add(this.ServerTab);
            this.Tabs.Controls.Add(this.DataTab);
            this.Tabs.Controls.Add(this.WedgeTab);
            this.Tabs.Controls.Add(this.LicenseTab);
            this.Tabs.Controls.Add(this.LanguageTab);
            this.Tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tabs.Location = new System.Drawing.Point(0, 0);
            this.Tabs.Name = "Tabs";
            this.Tabs.SelectedIndex = 0;
            this.Tabs.Size = new System.Drawing.Size(240, 268);
            this.Tabs.TabIndex = 6;
            this.Tabs.TabStop = false;
            this.Tabs.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // LookupTab
            // 
            this.LookupTab.AutoScroll = true;
            this.LookupTab.Controls.Add(this.ConsolidateCountsCheckBox);
            this.LookupTab.Controls.Add(this.AllowUnknownItemsCheckBox);
            this.LookupTab.Controls.Add(this.TrimItemNoLeadingZerosCheckBox);
            this.LookupTab.Controls.Add(this.ItemLookupOrderLabel);
            this.LookupTab.Controls.Add(this.ItemLookupOrderComboBox);
            this.LookupTab.Controls.Add(this.TrimAluLeadingZerosCheckBox);
            this.LookupTab.Controls.Add(this.ItemLookupOptionsLabel);
            this.LookupTab.Location = new System.Drawing.Point(0, 0);
            this.LookupTab.Name = "LookupTab";
            this.LookupTab.Size = new System.Drawing.Size(240, 245);
            this.LookupTab.Text = "Lookup";
            // 
            // ConsolidateCountsCheckBox
            // 
            this.ConsolidateCountsCheckBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.ConsolidateCountsCheckBox.Font = new System.Drawing.Font("Tahoma", 10F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
            this.ConsolidateCountsCheckBox.Location = new System.Drawing.Point(7, 105);
            this.ConsolidateCountsCheckBox.Name = "ConsolidateCountsCheckBox";
            this.ConsolidateCountsCheckBox.Size = new System.Drawing.Size(227, 20);
            this.ConsolidateCountsCheckBox.TabIndex = 5;
            this.ConsolidateCountsCheckBox.Text = "Consolidate Counts";
            // 
            // AllowUnknownItemsCheckBox
            // 
            this.AllowUnknownItemsCheckBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.AllowUnknownItemsCheckBox.Font = new System.Drawing.Font("Tahoma", 10F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
            this.AllowUnknownItemsCheckBox.Location = new System.Drawing.Point(7, 79);
            this.AllowUnknownItemsCheckBox.Name = "AllowUnknownItemsCheckBox";
            this.AllowUnknownItemsCheckBox.Size = new System.Drawing.Size(227, 20);
            this.AllowUnknownItemsCheckBox.TabIndex = 1;
            this.AllowUnknownItemsCheckBox.Text = "Allow Unknown Items";
            // 
            // TrimItemNoLeadingZerosCheckBox
            // 
            this.TrimItemNoLeadingZerosCheckBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.TrimItemNoLeadingZerosCheckBox.Font = new System.Drawing.Font("Tahoma", 10F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
            this.TrimItemNoLeadingZerosCheckBox.Location = new System.Drawing.Point(7, 131);
            this.TrimItemNoLeadingZerosCheckBox.Name = "TrimItemNoLeadingZerosCheckBox";
            this.TrimItemNoLeadingZerosCheckBox.Size = new System.Drawing.Size(227, 20);
            this.TrimItemNoLeadingZerosCheckBox.TabIndex = 2;
            this.TrimItemNoLeadingZerosCheckBox.Text = "Trim Item No Leading Zeros";
            this.TrimItemNoLeadingZerosCheckBox.Visible = false;
            // 
            // ItemLookupOrderLabel
            // 
            this.ItemLookupOrderLabel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.ItemLookupOrderLabel.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
            this.ItemLookupOrderLabel.Location = new System.Drawing.Point(7, 26);
            this.ItemLookupOrderLabel.Name = "ItemLookupOrderLabel";
            this.ItemLookupOrderLabel.Size = new System.Drawing.Size(226, 22);
            this.ItemLookupOrderLabel.Text = "Item Lookup Order";
            // 
            // ItemLookupOrderComboBox
            // 
            this.ItemLookupOrderComboBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.ItemLookupOrderComboBox.Enabled = false;
            this.ItemLookupOrderComboBox.Location = new System.Drawing.Point(7, 51);
            this.ItemLookupOrderComboBox.Name = "ItemLookupOrderComboBox";
            this.ItemLookupOrderComboBox.Size = new System.Drawing.Size(213, 22);
            this.ItemLookupOrderComboBox.TabIndex = 0;
            // 
            // TrimAluLeadingZerosCheckBox
            // 
            this.TrimAluLeadingZerosCheckBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.TrimAluLeadingZerosCheckBox.Font = new System.Drawing.Font("Tahoma", 10F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
            this.TrimAluLeadingZerosCheckBox.Location = new System.Drawing.Point(7, 157);
            this.TrimAluLeadingZerosCheckBox.Name = "TrimAluLeadingZerosCheckBox";
            this.TrimAluLeadingZerosCheckBox.Size = new System.Drawing.Size(227, 20);
            this.TrimAluLeadingZerosCheckBox.TabIndex = 3;
            this.TrimAluLeadingZerosCheckBox.Text = "Trim ALU Leading Zeros";
            this.TrimAluLeadingZerosCheckBox.Visible = false;
            // 
            // ItemLookupOptionsLabel
            // 
            this.ItemLookupOptionsLabel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.ItemLookupOptionsLabel.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)));
            this.ItemLookupOptionsLabel.Location = new System.Drawing.Point(3, 4);
            this.ItemLookupOptionsLabel.Name = "ItemLookupOptionsLabel";
            this.ItemLookupOptionsLabel.Size = new System.Drawing.Size(217, 22);
            this.ItemLookupOptionsLabel.Text = "Item Lookup Options";
            // 
            // ServerTab
            // 
            this.ServerTab.AutoScroll = true;
            this.ServerTab.Controls.Add(this.ServerResponseTimeoutTextBox);
            this.ServerTab.Controls.Add(this.MaxResponseTimout);
            this.ServerTab.Controls.Add(this.ServerTotalTimeoutTextBox);
            this.ServerTab.Controls.Add(this.MaxTotalTimeoutLabel);
            this.ServerTab.Controls.Add(this.RetailMobileServiceTestButton);
            this.ServerTab.Controls.Add(this.RetailMobileServicePortTextBox);
            this.ServerTab.Controls.Add(this.RetailMobileServicePortLabel);
            this.ServerTab.Controls.Add(this.RetailMobileServiceHostTextBox);
            this.ServerTab.Controls.Add(this.RetailMobileServiceHostLabel);
            this.ServerTab.Controls.Add(this.ServerSettingsLabel);
            this.ServerTab.Location = new System.Drawing.Point(0, 0);
            this.ServerTab.Name = "ServerTab";
            this.ServerTab.Size = new System.Drawing.Size(240, 245);
            this.ServerTab.Text = "Server";
            // 
            // RetailMobileServiceTestButton
            // 
            this.RetailMobileServiceTestButton.Location = new System.Drawing.Point(114, 93);
            this.RetailMobileServiceTestButton.Name = "RetailMobileServiceTestButton";
            this.RetailMobileServiceTestButton.Size = new System.Drawing.Size(93, 22);
            this.RetailMobileServiceTestButton.TabIndex = 8;
            this.RetailMobileServiceTestButton.Text = "Test";
            this.RetailMobileServiceTestButton.Click += new System.EventHandler(this.RetailMobileServiceTestButton_Click);
            // 
            // RetailMobileServicePortTextBox
            // 
            this.RetailMobileServicePortTextBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.RetailMobileServicePortTextBox.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
            this.RetailMobileServicePortTextBox.Location = new System.Drawing.Point(7, 93);
            this.RetailMobileServicePortTextBox.Name = "RetailMobileServicePortTextBox";
            this.RetailMobileServicePortTextBox.Size = new System.Drawing.Size(87, 21);
            this.RetailMobileServicePortTextBox.TabIndex = 6;
            this.RetailMobileServicePortTextBox.Text = "6131";
            // 
            // RetailMobileServicePortLabel
            // 
            this.RetailMobileServicePortLabel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.RetailMobileServicePortLabel.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
            this.RetailMobileServicePortLabel.Location = new System.Drawing.Point(3, 70);
            this.RetailMobileServicePortLabel.Name = "RetailMobileServicePortLabel";
            this.RetailMobileServicePortLabel.Size = new System.Drawing.Size(204, 20);
            this.RetailMobileServicePortLabel.Text = "Port";
            // 
            // RetailMobileServiceHostTextBox
            // 
            this.RetailMobileServiceHostTextBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.RetailMobileServiceHostTextBox.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
            this.RetailMobileServiceHostTextBox.Location = new System.Drawing.Point(7, 46);
            this.RetailMobileServiceHostTextBox.Name = "RetailMobileServiceHostTextBox";
            this.RetailMobileServiceHostTextBox.Size = new System.Drawing.Size(200, 21);
            this.RetailMobileServiceHostTextBox.TabIndex = 4;
            // 
            // RetailMobileServiceHostLabel
            // 
            this.RetailMobileServiceHostLabel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.RetailMobileServiceHostLabel.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
            this.RetailMobileServiceHostLabel.Location = new System.Drawing.Point(3, 23);
            this.RetailMobileServiceHostLabel.Name = "RetailMobileServiceHostLabel";
            this.RetailMobileServiceHostLabel.Size = new System.Drawing.Size(204, 20);
            this.RetailMobileServiceHostLabel.Text = "Host";
            // 
            // ServerSettingsLabel
            // 
            this.ServerSettingsLabel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.ServerSettingsLabel.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)));
            this.ServerSettingsLabel.Location = new System.Drawing.Point(3, 4);
            this.ServerSettingsLabel.Name = "ServerSettingsLabel";
            this.ServerSettingsLabel.Size = new System.Drawing.Size(204, 19);
            this.ServerSettingsLabel.Text = "Server Settings";
            // 
            // DataTab
            // 
            this.DataTab.AutoScroll = true;
            this.DataTab.Controls.Add(this.RefreshFrequencyTextBox);
            this.DataTab.Controls.Add(this.RefreshFrequencyLabel);
            this.DataTab.Controls.Add(this.DataOptionsLabel);
            this.DataTab.Controls.Add(this.ClearSessionsButton);
            this.DataTab.Controls.Add(this.UseStorageCardComboBox);
            this.DataTab.Controls.Add(this.ReloadDataButton);
            this.DataTab.Controls.Add(this.StorageLocationLabel);
            this.DataTab.Controls.Add(this.ClearDataButton);
            this.DataTab.Location = new System.Drawing.Point(0, 0);
            this.DataTab.Name = "DataTab";
            this.DataTab.Size = new System.Drawing.Size(232, 242);
            this.DataTab.Text = "Data";
            // 
            // UseStorageCardComboBox
            // 
            this.UseStorageCardComboBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.UseStorageCardComboBox.Location = new System.Drawing.Point(7, 52);
            this.UseStorageCardComboBox.Name = "UseStorageCardComboBox";
            this.UseStorageCardComboBox.Size = new System.Drawing.Size(192, 22);
            this.UseStorageCardComboBox.TabIndex = 14;
            // 
            // ReloadDataButton
            // 
            this.ReloadDataButton.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.ReloadDataButton.Location = new System.Drawing.Point(6, 80);
            this.ReloadDataButton.Name = "ReloadDataButton";
            this.ReloadDataButton.Size = new System.Drawing.Size(192, 30);
            this.ReloadDataButton.TabIndex = 4;
            this.ReloadDataButton.Text = "Reload Data";
            this.ReloadDataButton.Click += new System.EventHandler(this.ReloadInventoryButton_Click);
            // 
            // StorageLocationLabel
            // 
            this.StorageLocationLabel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.StorageLocationLabel.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
            this.StorageLocationLabel.Location = new System.Drawing.Point(3, 27);
            this.StorageLocationLabel.Name = "StorageLocationLabel";
            this.StorageLocationLabel.Size = new System.Drawing.Size(196, 22);
            this.StorageLocationLabel.Text = "Storage Location";
            // 
            // ClearDataButton
            // 
            this.ClearDataButton.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.ClearDataButton.Location = new System.Drawing.Point(7, 116);
            this.ClearDataButton.Name = "ClearDataButton";
            this.ClearDataButton.Size = new System.Drawing.Size(192, 30);
            this.ClearDataButton.TabIndex = 5;
            this.ClearDataButton.Text = "Clear Data";
            this.ClearDataButton.Click += new System.EventHandler(this.ClearInventoryButton_Click);
            // 
            // WedgeTab
            // 
            this.WedgeTab.AutoScroll = true;
            this.WedgeTab.Controls.Add(this.UsePrefixCheckBox);
            this.WedgeTab.Controls.Add(this.ScanTextBox);
            this.WedgeTab.Controls.Add(this.WedgeInstructionsPanel);
            this.WedgeTab.Controls.Add(this.ResetButton);
            this.WedgeTab.Controls.Add(this.ScanKeysTextBox);
            this.WedgeTab.Controls.Add(this.WedgeOptionsLabel);
            this.WedgeTab.Location = new System.Drawing.Point(0, 0);
            this.WedgeTab.Name = "WedgeTab";
            this.WedgeTab.Size = new System.Drawing.Size(232, 242);
            this.WedgeTab.Text = "Wedge";
            // 
            // UsePrefixCheckBox
            // 
            this.UsePrefixCheckBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.UsePrefixCheckBox.Location = new System.Drawing.Point(7, 26);
            this.UsePrefixCheckBox.Name = "UsePrefixCheckBox";
            this.UsePrefixCheckBox.Size = new System.Drawing.Size(192, 20);
            this.UsePrefixCheckBox.TabIndex = 11;
            this.UsePrefixCheckBox.Text = "Use Prefix";
            // 
            // ScanTextBox
            // 
            this.ScanTextBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.ScanTextBox.Location = new System.Drawing.Point(7, 158);
            this.ScanTextBox.Name = "ScanTextBox";
            this.ScanTextBox.Size = new System.Drawing.Size(192, 21);
            this.ScanTextBox.TabIndex = 8;
            this.ScanTextBox.TabStop = false;
            this.ScanTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Scan1TextBox_KeyDown);
            this.ScanTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Scan1TextBox_KeyUp);
            this.ScanTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Scan1TextBox_KeyPress);
            // 
            // WedgeInstructionsPanel
            // 
            this.WedgeInstructionsPanel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.WedgeInstructionsPanel.AutoScroll = true;
            this.WedgeInstructionsPanel.Controls.Add(this.WedgeInstructionsLabel);
            this.WedgeInstructionsPanel.Location = new System.Drawing.Point(7, 50);
            this.WedgeInstructionsPanel.Name = "WedgeInstructionsPanel";
            this.WedgeInstructionsPanel.Size = new System.Drawing.Size(192, 101);
            // 
            // WedgeInstructionsLabel
            // 
            this.WedgeInstructionsLabel.Location = new System.Drawing.Point(0, 0);
            this.WedgeInstructionsLabel.Name = "WedgeInstructionsLabel";
            this.WedgeInstructionsLabel.Size = new System.Drawing.Size(210, 325);
            this.WedgeInstructionsLabel.Text = resources.GetString("WedgeInstructionsLabel.Text");
            // 
            // ResetButton
            // 
            this.ResetButton.Location = new System.Drawing.Point(82, 211);
            this.ResetButton.Name = "ResetButton";
            this.ResetButton.Size = new System.Drawing.Size(72, 22);
            this.ResetButton.TabIndex = 6;
            this.ResetButton.Text = "Reset";
            this.ResetButton.Click += new System.EventHandler(this.ResetButton_Click);
            // 
            // ScanKeysTextBox
            // 
            this.ScanKeysTextBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.ScanKeysTextBox.Location = new System.Drawing.Point(7, 184);
            this.ScanKeysTextBox.Name = "ScanKeysTextBox";
            this.ScanKeysTextBox.ReadOnly = true;
            this.ScanKeysTextBox.Size = new System.Drawing.Size(192, 21);
            this.ScanKeysTextBox.TabIndex = 4;
            this.ScanKeysTextBox.TabStop = false;
            // 
            // WedgeOptionsLabel
            // 
            this.WedgeOptionsLabel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.WedgeOptionsLabel.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)));
            this.WedgeOptionsLabel.Location = new System.Drawing.Point(3, 4);
            this.WedgeOptionsLabel.Name = "WedgeOptionsLabel";
            this.WedgeOptionsLabel.Size = new System.Drawing.Size(196, 19);
            this.WedgeOptionsLabel.Text = "Wedge Settings";
            // 
            // LicenseTab
            // 
            this.LicenseTab.AutoScroll = true;
            this.LicenseTab.Controls.Add(this.LicenseStatusLabel);
            this.LicenseTab.Controls.Add(this.AllocDeallocButton);
            this.LicenseTab.Controls.Add(this.DeviceIdTextBox);
            this.LicenseTab.Controls.Add(this.DeviceIdLabel);
            this.LicenseTab.Controls.Add(this.DeviceNameTextBox);
            this.LicenseTab.Controls.Add(this.DeviceNameLabel);
            this.LicenseTab.Controls.Add(this.LicenseInfoLabel);
            this.LicenseTab.Location = new System.Drawing.Point(0, 0);
            this.LicenseTab.Name = "LicenseTab";
            this.LicenseTab.Size = new System.Drawing.Size(232, 242);
            this.LicenseTab.Text = "License";
            // 
            // LicenseStatusLabel
            // 
            this.LicenseStatusLabel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.LicenseStatusLabel.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
            this.LicenseStatusLabel.Location = new System.Drawing.Point(3, 136);
            this.LicenseStatusLabel.Name = "LicenseStatusLabel";
            this.LicenseStatusLabel.Size = new System.Drawing.Size(195, 18);
            this.LicenseStatusLabel.Text = "License Status:";
            // 
            // AllocDeallocButton
            // 
            this.AllocDeallocButton.Location = new System.Drawing.Point(8, 160);
            this.AllocDeallocButton.Name = "AllocDeallocButton";
            this.AllocDeallocButton.Size = new System.Drawing.Size(96, 22);
            this.AllocDeallocButton.TabIndex = 14;
            this.AllocDeallocButton.Text = "Deallocate";
            this.AllocDeallocButton.Click += new System.EventHandler(this.AllocDeallocButton_Click);
            // 
            // DeviceIdTextBox
            // 
            this.DeviceIdTextBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.DeviceIdTextBox.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
            this.DeviceIdTextBox.Location = new System.Drawing.Point(8, 93);
            this.DeviceIdTextBox.Multiline = true;
            this.DeviceIdTextBox.Name = "DeviceIdTextBox";
            this.DeviceIdTextBox.ReadOnly = true;
            this.DeviceIdTextBox.Size = new System.Drawing.Size(192, 35);
            this.DeviceIdTextBox.TabIndex = 11;
            // 
            // DeviceIdLabel
            // 
            this.DeviceIdLabel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.DeviceIdLabel.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
            this.DeviceIdLabel.Location = new System.Drawing.Point(3, 70);
            this.DeviceIdLabel.Name = "DeviceIdLabel";
            this.DeviceIdLabel.Size = new System.Drawing.Size(195, 18);
            this.DeviceIdLabel.Text = "Device Id";
            // 
            // DeviceNameTextBox
            // 
            this.DeviceNameTextBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.DeviceNameTextBox.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
            this.DeviceNameTextBox.Location = new System.Drawing.Point(8, 46);
            this.DeviceNameTextBox.Name = "DeviceNameTextBox";
            this.DeviceNameTextBox.ReadOnly = true;
            this.DeviceNameTextBox.Size = new System.Drawing.Size(192, 21);
            this.DeviceNameTextBox.TabIndex = 7;
            // 
            // DeviceNameLabel
            // 
            this.DeviceNameLabel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.DeviceNameLabel.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
            this.DeviceNameLabel.Location = new System.Drawing.Point(3, 23);
            this.DeviceNameLabel.Name = "DeviceNameLabel";
            this.DeviceNameLabel.Size = new System.Drawing.Size(195, 18);
            this.DeviceNameLabel.Text = "Device Name";
            // 
            // LicenseInfoLabel
            // 
            this.LicenseInfoLabel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.LicenseInfoLabel.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)));
            this.LicenseInfoLabel.Location = new System.Drawing.Point(3, 4);
            this.LicenseInfoLabel.Name = "LicenseInfoLabel";
            this.LicenseInfoLabel.Size = new System.Drawing.Size(196, 19);
            this.LicenseInfoLabel.Text = "License Info";
            // 
            // LanguageTab
            // 
            this.LanguageTab.AutoScroll = true;
            this.LanguageTab.Controls.Add(this.LanguageLabel);
            this.LanguageTab.Controls.Add(this.LanguageComboBox);
            this.LanguageTab.Location = new System.Drawing.Point(0, 0);
            this.LanguageTab.Name = "LanguageTab";
            this.LanguageTab.Size = new System.Drawing.Size(232, 242);
            this.LanguageTab.Text = "Language";
            // 
            // LanguageLabel
            // 
            this.LanguageLabel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.LanguageLabel.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)));
            this.LanguageLabel.Location = new System.Drawing.Point(3, 8);
            this.LanguageLabel.Name = "LanguageLabel";
            this.LanguageLabel.Size = new System.Drawing.Size(209, 19);
            this.LanguageLabel.Text = "Language Settings";
            // 
            // LanguageComboBox
            // 
            this.LanguageComboBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.LanguageComboBox.Location = new System.Drawing.Point(7, 30);
            this.LanguageComboBox.Name = "LanguageComboBox";
            this.LanguageComboBox.Size = new System.Drawing.Size(205, 22);
            this.LanguageComboBox.TabIndex = 0;
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.OKMenuItem);
            this.mainMenu1.MenuItems.Add(this.CancelMenuItem);
            // 
            // OKMenuItem
            // 
            this.OKMenuItem.Text = "OK";
            this.OKMenuItem.Click += new System.EventHandler(this.okButton_Click);
            // 
            // CancelMenuItem
            // 
            this.CancelMenuItem.Text = "Cancel";
            this.CancelMenuItem.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // InputPanelSpacer
            // 
            this.InputPanelSpacer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.InputPanelSpacer.Location = new System.Drawing.Point(0, 268);
            this.InputPanelSpacer.Name = "InputPanelSpacer";
            this.InputPanelSpacer.Size = new System.Drawing.Size(240, 0);
            // 
            // RefreshFrequencyTextBox
            // 
            this.RefreshFrequencyTextBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.RefreshFrequencyTextBox.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
            this.RefreshFrequencyTextBox.Location = new System.Drawing.Point(7, 213);
            this.RefreshFrequencyTextBox.Name = "RefreshFrequencyTextBox";
            this.RefreshFrequencyTextBox.Size = new System.Drawing.Size(192, 21);
            this.RefreshFrequencyTextBox.TabIndex = 21;
            this.RefreshFrequencyTextBox.Text = "0";
            this.RefreshFrequencyTextBox.Visible = false;
            // 
            // RefreshFrequencyLabel
            // 
            this.RefreshFrequencyLabel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.RefreshFrequencyLabel.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
            this.RefreshFrequencyLabel.Location = new System.Drawing.Point(8, 188);
            this.RefreshFrequencyLabel.Name = "RefreshFrequencyLabel";
            this.RefreshFrequencyLabel.Size = new System.Drawing.Size(192, 22);
            this.RefreshFrequencyLabel.Text = "Refresh Frequency (min)";
            this.RefreshFrequencyLabel.Visible = false;
            // 
            // ServerResponseTimeoutTextBox
            // 
            this.ServerResponseTimeoutTextBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.ServerResponseTimeoutTextBox.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
            this.ServerResponseTimeoutTextBox.Location = new System.Drawing.Point(7, 187);
            this.ServerResponseTimeoutTextBox.Name = "ServerResponseTimeoutTextBox";
            this.ServerResponseTimeoutTextBox.Size = new System.Drawing.Size(87, 21);
            this.ServerResponseTimeoutTextBox.TabIndex = 17;
            this.ServerResponseTimeoutTextBox.Text = "30000";
            // 
            // MaxResponseTimout
            // 
            this.MaxResponseTimout.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.MaxResponseTimout.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
            this.MaxResponseTimout.Location = new System.Drawing.Point(3, 164);
            this.MaxResponseTimout.Name = "MaxResponseTimout";
            this.MaxResponseTimout.Size = new System.Drawing.Size(204, 20);
            this.MaxResponseTimout.Text = "Max Response Timeout (ms)";
            // 
            // ServerTotalTimeoutTextBox
            // 
            this.ServerTotalTimeoutTextBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.ServerTotalTimeoutTextBox.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
            this.ServerTotalTimeoutTextBox.Location = new System.Drawing.Point(7, 140);
            this.ServerTotalTimeoutTextBox.Name = "ServerTotalTimeoutTextBox";
            this.ServerTotalTimeoutTextBox.Size = new System.Drawing.Size(87, 21);
            this.ServerTotalTimeoutTextBox.TabIndex = 14;
            this.ServerTotalTimeoutTextBox.Text = "180000";
            // 
            // MaxTotalTimeoutLabel
            // 
            this.MaxTotalTimeoutLabel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.MaxTotalTimeoutLabel.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
            this.MaxTotalTimeoutLabel.Location = new System.Drawing.Point(3, 117);
            this.MaxTotalTimeoutLabel.Name = "MaxTotalTimeoutLabel";
            this.MaxTotalTimeoutLabel.Size = new System.Drawing.Size(204, 20);
            this.MaxTotalTimeoutLabel.Text = "Max Total Timeout (ms)";
            // 
            // DataOptionsLabel
            // 
            this.DataOptionsLabel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.DataOptionsLabel.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)));
            this.DataOptionsLabel.Location = new System.Drawing.Point(3, 4);
            this.DataOptionsLabel.Name = "DataOptionsLabel";
            this.DataOptionsLabel.Size = new System.Drawing.Size(195, 19);
            this.DataOptionsLabel.Text = "Data Options";
            // 
            // ClearSessionsButton
            // 
            this.ClearSessionsButton.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))));
            this.ClearSessionsButton.Location = new System.Drawing.Point(7, 152);
            this.ClearSessionsButton.Name = "ClearSessionsButton";
            this.ClearSessionsButton.Size = new System.Drawing.Size(192, 30);
            this.ClearSessionsButton.TabIndex = 16;
            this.ClearSessionsButton.Text = "Clear Sessions";
            this.ClearSessionsButton.Click += new System.EventHandler(this.ClearSessionDataButton_Click);
            // 
            // ConfigFormVga
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.ContentPanel);
            this.Controls.Add(this.InputPanelSpacer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "ConfigFormVga";
            this.Text = "Configure";
            this.Deactivate += new System.EventHandler(this.ConfigFormVga_Deactivate);
            this.Load += new System.EventHandler(this.ConfigForm_Load);
            this.Activated += new System.EventHandler(this.ConfigFormVga_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ConfigFormVga_Closing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ConfigFormVga_KeyDown);
            this.ContentPanel.ResumeLayout(false);
            this.Tabs.ResumeLayout(false);
            this.LookupTab.ResumeLayout(false);
            this.ServerTab.ResumeLayout(false);
            this.DataTab.ResumeLayout(false);
            this.WedgeTab.ResumeLayout(false);
            this.WedgeInstructionsPanel.ResumeLayout(false);
            this.LicenseTab.ResumeLayout(false);
            this.LanguageTab.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		/// <summary>
		/// Forwards directly to the controller with no local checks, unlike OK.
		/// </summary>
		private void cancelButton_Click(object sender, EventArgs e) {
			configFormController.cancelButton_Click(sender, e);
		}

		/// <summary>
		/// Runs two local checks and returns early on the first failure, which leaves the form open
		/// with the controller untouched.
		/// </summary>
		private void okButton_Click(object sender,EventArgs e) {
			// A true result from CheckField means the port text is not an unsigned number; the
			// label is passed so the check can refer to the field.
			if(CheckField.IsNotUnsignedNumber(RetailMobileServicePortTextBox.Text,RetailMobileServicePortLabel,true)) {
				return;
			}
			// An empty host skips the URI test entirely and goes straight to the controller.
			if(!String.IsNullOrEmpty(RetailMobileServiceHostTextBox.Text)) {
				string host = null, port = null;
				try {
					port = RetailMobileServicePortTextBox.Text;
					// GetHostName trims the host box in place, so the controller later sees the
					// trimmed text. If the trimmed text is empty, it falls through to DNS lookups;
					// any exception those throw lands in the catch below.
					host = GetHostName();
					// The Uri is built only so its constructor can reject a bad host or port by
					// throwing. For example, port text 70000 passes the unsigned check above but
					// is outside the URI port range, so this throws and the message is shown.
					new Uri("http://" + host + ":" + port + "/");
				}
				catch {
					// Reports the host and port that were attempted. host is still null if
					// GetHostName itself threw.
					Messages.OKExclamation("0472", host, port);
					return;
				}
			}

			// Reached only when the port is numeric and either the host is empty or host and port
			// form a parseable URI.
			configFormController.okButton_Click(sender,e);
		}

		/// <summary>
		/// The fill order matters: both lists must exist before the controller's load handler runs,
		/// so that ItemLookupOrder and UseStorageCardName can select entries.
		/// </summary>
		private void ConfigForm_Load( object sender, EventArgs e ) {
			// Exactly six entries are added. The ItemLookupOrder setter relies on that count when
			// it reduces values modulo 6.
			ItemLookupOrderComboBox.Items.Add(ResourceFileManager.GetString("0353"));
			ItemLookupOrderComboBox.Items.Add(ResourceFileManager.GetString("0354"));
			ItemLookupOrderComboBox.Items.Add(ResourceFileManager.GetString("0355"));
			ItemLookupOrderComboBox.Items.Add(ResourceFileManager.GetString("0356"));
			ItemLookupOrderComboBox.Items.Add(ResourceFileManager.GetString("0357"));
			ItemLookupOrderComboBox.Items.Add(ResourceFileManager.GetString("0358"));

			// Lists the folders at the filesystem root and sorts them by name, so the combo box
			// shows them alphabetically.
			string[] directories = System.IO.Directory.GetDirectories("\\");
			System.Array.Sort(directories);
			int selIdx = -1;
			// i walks every returned path, while idx counts only the items actually added, so
			// selIdx is a valid combo index even if some paths are skipped. For example, with
			// sorted results "\A" and "\B" both added and the configured name "\B", selIdx becomes
			// 1.
			for(int i = 0, idx = 0; i < directories.Length; i++) {
				// Rebuilds each path as a backslash plus its last segment, which is the same form
				// the configured name is compared in.
				string dir = "\\" + System.IO.Path.GetFileName(directories[i]);
				System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(dir);
				System.IO.FileAttributes attr = dirInfo.Attributes;
				if((attr & System.IO.FileAttributes.Directory) == System.IO.FileAttributes.Directory) {
					UseStorageCardComboBox.Items.Add(new ComboBoxItem<string,string>(dir,dir));
					// Exact, case-sensitive comparison with the stored name. A stored name that
					// differs only in case selects nothing.
					if(dir.Equals(GlobalConfig.Instance.UseStorageCardName)) {
						selIdx = idx;
					}
					idx++;
				}
			}
			// Stays -1 when nothing matches, which leaves the list unselected. The
			// UseStorageCardName getter then falls back to the stored configuration value.
			UseStorageCardComboBox.SelectedIndex = selIdx;

		    // Runs after both lists are filled, then full-screen preparation follows;
		    // StartFullScreen happens later, on the first activation.
		    configFormController.ConfigForm_Load(sender, e);
		    FullScreen.PrepareFullScreen(this);
		}

		private void ReloadInventoryButton_Click( object sender, EventArgs e ) {
			configFormController.ReloadInventoryButton_Click(sender,e);
		}

		public bool AllowUnknownItems {
			get{
				return AllowUnknownItemsCheckBox.Checked;
			}
			set{
				AllowUnknownItemsCheckBox.Checked = value;
			}
		}

		public bool ConsolidateCounts {
			get {
				return ConsolidateCountsCheckBox.Checked;
			}
			set {
				ConsolidateCountsCheckBox.Checked = value;
			}
		}

		/// <summary>
		/// Returns the key code the wedge tab most recently captured, or whatever was last assigned
		/// through this setter.
		/// </summary>
		public int ScannerPrefixCode {
			get{
			
				return scannerPrefixCode;
			}
			set{
				scannerPrefixCode = value;
			}
		}

		public int ScannerSuffixCode {
			get{
				return scannerSuffixCode;
			}
			set{
				scannerSuffixCode = value;
			}
		}

		public char ScannerPrefixChar {
			get{

				return scannerPrefixChar;
			}
			set{
				scannerPrefixChar = value;
			}
		}

		public char ScannerSuffixChar {
			get{
				return scannerSuffixChar;
			}
			set{
				scannerSuffixChar = value;
			}
		}

		/// <summary>
		/// Fixed at false, and the setter discards its value, so anything assigned never
		/// round-trips.
		/// </summary>
		public bool BlindPI {
			get {
				return false;
			}
			set {
				//Ignore
			}
		}

		/// <summary>
		/// Fixed at true with an ignored setter, so callers always see the web service as in use.
		/// </summary>
		public bool UseRetailMobileWebService {
			get {
				return true;
			}
			set {
				//Ignore
			}
		}

		public string RetailMobileWebServiceHost {
			get{
				return RetailMobileServiceHostTextBox.Text;
			}
			set {
				RetailMobileServiceHostTextBox.Text = value;
			}
		}

		public string RetailMobileWebServicePort {
			get{
				return RetailMobileServicePortTextBox.Text;
			}
			set {
				RetailMobileServicePortTextBox.Text = value;
			}
		}

		/// <summary>
		/// Returns the root folder path shown in the selected item. When nothing is selected, it
		/// returns the configured value rather than null.
		/// </summary>
		public string UseStorageCardName {
			get {
				// With no root folder chosen, the location stays as it is.
				if(UseStorageCardComboBox.SelectedItem == null) {
					return GlobalConfig.Instance.UseStorageCardName;
				}
				return ((ComboBoxItem<String,String>)UseStorageCardComboBox.SelectedItem).Value;
			}
			set {
				// Selects the first item whose path equals value. A value not in the list leaves
				// the current selection unchanged instead of clearing it.
				foreach(ComboBoxItem<string, string> item in UseStorageCardComboBox.Items) {
					if(item.Value.Equals(value)) {
						UseStorageCardComboBox.SelectedItem = item;
						break;
					}
				}
			}
		}

		/// <summary>
		/// The getter returns the culture code of the selected item and casts SelectedItem
		/// directly, so a language must already be selected when it is read. The setter matches by
		/// culture code, and an unknown code leaves the selection as it was.
		/// </summary>
		public String Language {
			get {
				return ((ComboBoxItem<String,String>)LanguageComboBox.SelectedItem).Value;
			}
			set {
				foreach(ComboBoxItem<string,string> item in LanguageComboBox.Items) {
					if(item.Value.Equals(value)) {
						LanguageComboBox.SelectedItem = item;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Returns the selected position among the six lookup-order entries, or -1 when none is
		/// selected.
		/// </summary>
		public int ItemLookupOrder {
			get{
				return ItemLookupOrderComboBox.SelectedIndex;
			}
			set{
				// The modulo keeps positive values inside the six loaded entries; for example, 7
				// selects index 1. Negative values keep their sign under C# %, so -1 stays -1 and
				// clears the selection.
				ItemLookupOrderComboBox.SelectedIndex = value % 6;
			}
		}

		/// <summary>
		/// Both timeout properties exchange the raw text, which the designer initializes to
		/// millisecond defaults. No parsing or range check happens here.
		/// </summary>
		public string ServerTotalTimeout {
			get{
				return ServerTotalTimeoutTextBox.Text;
			}
			set {
				ServerTotalTimeoutTextBox.Text = value;
			}
		}

		public string ServerResponseTimeout {
			get{
				return ServerResponseTimeoutTextBox.Text;
			}
			set {
				ServerResponseTimeoutTextBox.Text = value;
			}
		}

		/// <summary>
		/// These checkboxes and the refresh-frequency box are hidden, but their properties still
		/// store and return values, so settings pass through the form unchanged.
		/// </summary>
		public bool TrimItemNoLeadingZeros {
			get	{
				return TrimItemNoLeadingZerosCheckBox.Checked;
			}
			set {
				TrimItemNoLeadingZerosCheckBox.Checked = value;
			}
		}

		public bool TrimAluLeadingZeros {
			get {
				return TrimAluLeadingZerosCheckBox.Checked;
			}
			set {
				TrimAluLeadingZerosCheckBox.Checked = value;
			}
		}

		/// <summary>
		/// The device name and id boxes are read-only in the UI, so these setters are the only way
		/// their text changes.
		/// </summary>
		public String DeviceName {
			get {
				return DeviceNameTextBox.Text;
			}
			set {
				DeviceNameTextBox.Text = value;
			}
		}

		public String DeviceId {
			get {
				return DeviceIdTextBox.Text;
			}
			set {
				DeviceIdTextBox.Text = value;
			}
		}

		public String RefreshFrequency {
			get {
				return RefreshFrequencyTextBox.Text;
			}
			set {
				RefreshFrequencyTextBox.Text = value;
			}
		}

		/// <summary>
		/// The setter records the status and relabels the license button and status label to match.
		/// The button text is the same for Unlicensed and Unknown; only the status label differs.
		/// </summary>
		public LicenseStatus Licensed {
			get {
				return licensed;
			}
			set {
				licensed = value;
				// A status outside these three cases still updates licensed but leaves both texts
				// as they were.
				switch(licensed) {
					case LicenseStatus.Licensed:
						AllocDeallocButton.Text = ResourceFileManager.GetString("0609");
						LicenseStatusLabel.Text = ResourceFileManager.GetString("0605");
						break;
					case LicenseStatus.Unlicensed:
						AllocDeallocButton.Text = ResourceFileManager.GetString("0608");
						LicenseStatusLabel.Text = ResourceFileManager.GetString("0607");
						break;
					case LicenseStatus.Unknown:
						AllocDeallocButton.Text = ResourceFileManager.GetString("0608");
						LicenseStatusLabel.Text = ResourceFileManager.GetString("0613");
						break;
				}
			}
		}

		/// <summary>
		/// Runs on every tab switch but acts only when the wedge tab becomes the selected one.
		/// </summary>
		private void tabControl1_SelectedIndexChanged( object sender, EventArgs e ) {
			// Compares positions rather than controls, so it depends on WedgeTab's place in the
			// tab order.
			if(Tabs.TabPages.IndexOf(WedgeTab) == Tabs.SelectedIndex) {
				ScanTextBox.Text = "";
				ScanKeysTextBox.Text = "";
				// Rebuilds the read-only display from scanKeys as a comma-separated list. For
				// example, a list holding 120 and 121 displays "120, 121"; an empty list leaves
				// the box empty.
				foreach(int scanKey in scanKeys) {
					if(ScanKeysTextBox.Text.Length == 0) 
						ScanKeysTextBox.Text = scanKey.ToString();
					else
						ScanKeysTextBox.Text = ScanKeysTextBox.Text + ", " + scanKey.ToString();
				}
				// Focuses the scan box and re-arms capture, so the next scanner key press is
				// recorded without pressing Reset.
				ScanTextBox.Focus();
				grabScannerKeyCode = true;
			} 
		}

		/// <summary>
		/// Maps to the Use Prefix checkbox; the checkbox's name and this property's name differ.
		/// </summary>
		public bool UseScanKeys {
			get {
				return UsePrefixCheckBox.Checked;
			}
			set {
				UsePrefixCheckBox.Checked = value;
			}
		}

		/// <summary>
		/// Exposes the list reference itself, not a copy, so the capture handlers modify the
		/// caller's list in place.
		/// </summary>
		public List<int> ScanKeys {
			get{ 
				return scanKeys;
			}
			set{
				scanKeys = value;
			}
		}

		/// <summary>
		/// Records the first qualifying key pressed while capture is armed into scanKeys and
		/// scannerPrefixCode, then disarms capture. KeyPress and KeyUp then act on that same code.
		/// </summary>
		private void Scan1TextBox_KeyDown( object sender, KeyEventArgs e ) {

            // Shift, NumLock, Escape, Tab, Return, Backspace, Delete and the null key are never
            // recorded, so ordinary editing or a scanner's trailing Enter cannot become the
            // prefix.
            switch (e.KeyValue) {
                case (int) Keys.None:
                case (int) Keys.Shift:
                case (int) Keys.ShiftKey:
                case (int) Keys.NumLock:
                case (int) Keys.Escape:
                case (int) Keys.Tab:
                case (int) Keys.Return:
                case (int) Keys.Back:
                case (int) Keys.Delete:
			        return;
			}

			if(grabScannerKeyCode) {
				// A key that is already in the list is not added again, but it still becomes the
				// current prefix code below.
				if(!scanKeys.Contains(e.KeyValue)) {
					scanKeys.Add(e.KeyValue);
				}
				grabScannerKeyCode = false;
				scannerPrefixCode = e.KeyValue;
				ScanTextBox.Focus();
				// Clears any text already typed so the box starts empty after a capture.
				ScanTextBox.Text = "";
			}
			else {
				if(e.KeyCode == Keys.Return) {
					grabScannerKeyCode = true;
				}
			}
		}

		/// <summary>
		/// Empties both the visible boxes and the shared list and re-arms capture, so the next key
		/// press starts a fresh set.
		/// </summary>
		private void ResetButton_Click( object sender, EventArgs e ) {
			ScanTextBox.Text = "";
			ScanKeysTextBox.Text = "";
			ScanTextBox.Focus();
			grabScannerKeyCode = true;
			// Clear modifies the list the controller supplied, not a local copy.
			scanKeys.Clear();
		}

		/// <summary>
		/// Stops the captured prefix from appearing as text, and treats a carriage return as the
		/// end of a scan.
		/// </summary>
		private void Scan1TextBox_KeyPress( object sender, KeyPressEventArgs e ) {
			// Compares the typed character's code with the stored key code. These match only when
			// the key's virtual code equals the character code; for example, key code 65 matches
			// the character 'A'.
			if(e.KeyChar == scannerPrefixCode) {
				e.Handled = true;
			}
			// A carriage return re-arms capture, so the key that follows the end of one scan is
			// recorded as the next prefix.
			if(e.KeyChar == '\r') {
				grabScannerKeyCode = true;
				e.Handled = true;
			}
		}

		/// <summary>
		/// Appends the released key to the display whenever it equals the current prefix code.
		/// Because this does not consult scanKeys, the display can repeat a code that the list
		/// holds only once.
		/// </summary>
		private void Scan1TextBox_KeyUp( object sender, KeyEventArgs e ) {
			if(e.KeyValue == scannerPrefixCode) {
				if(ScanKeysTextBox.Text.Length == 0)
					ScanKeysTextBox.Text = e.KeyValue.ToString();
				else
					ScanKeysTextBox.Text = ScanKeysTextBox.Text + ", " + e.KeyValue.ToString();
			}
		}

		/// <summary>
		/// Forwards to the controller's ClearInventory, not to this form's ClearAllData.
		/// </summary>
		private void ClearInventoryButton_Click( object sender, EventArgs e ){
			configFormController.ClearInventory(sender, e);
		}

		/// <summary>
		/// With KeyPreview on, Escape closes the dialog from any focused control and is marked
		/// handled, so the control does not also process it.
		/// </summary>
		private void ConfigFormVga_KeyDown(object sender, KeyEventArgs e) {
			switch(e.KeyCode) {
				case Keys.Escape:
					e.Handled = true;
					Close();
					break;
			}
		}

		/// <summary>
		/// Fills the list with display-name and culture-code pairs in insertion order; the Language
		/// property reads and matches by the code. It is protected so a derived form can rebuild or
		/// extend the list.
		/// </summary>
		protected void InitLanguageComboBox() {
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Afrikaans","af"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Afrikaans (South Africa)","af-ZA"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Albanian","sq"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Albanian (Albania)","sq-AL"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Arabic","ar"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Arabic (Algeria)","ar-DZ"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Arabic (Bahrain)","ar-BH"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Arabic (Egypt)","ar-EG"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Arabic (Iraq)","ar-IQ"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Arabic (Jordan)","ar-JO"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Arabic (Kuwait)","ar-KW"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Arabic (Lebanon)","ar-LB"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Arabic (Libya)","ar-LY"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Arabic (Morocco)","ar-MA"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Arabic (Oman)","ar-OM"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Arabic (Qatar)","ar-QA"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Arabic (Saudi Arabia)","ar-SA"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Arabic (Syria)","ar-SY"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Arabic (Tunisia)","ar-TN"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Arabic (U.A.E.)","ar-AE"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Arabic (Yemen)","ar-YE"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Armenian","hy"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Armenian (Armenia)","hy-AM"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Azeri","az"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Azeri (Cyrillic, Azerbaijan)","az-Cyrl-AZ"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Azeri (Latin, Azerbaijan)","az-Latn-AZ"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Basque","eu"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Basque (Basque)","eu-ES"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Belarusian","be"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Belarusian (Belarus)","be-BY"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Bosnian (Cyrillic, Bosnia and Herzegovina)","bs-Cyrl-BA"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Bosnian (Latin, Bosnia and Herzegovina)","bs-Latn-BA"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Bulgarian","bg"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Bulgarian (Bulgaria)","bg-BG"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Catalan","ca"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Catalan (Catalan)","ca-ES"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Chinese (Hong Kong S.A.R.)","zh-HK"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Chinese (Macao S.A.R.)","zh-MO"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Chinese (People's Republic of China)","zh-CN"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Chinese (Simplified)","zh-CHS"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Chinese (Singapore)","zh-SG"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Chinese (Taiwan)","zh-TW"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Chinese (Traditional)","zh-CHT"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Croatian","hr"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Croatian (Bosnia and Herzegovina)","hr-BA"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Croatian (Croatia)","hr-HR"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Czech","cs"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Czech (Czech Republic)","cs-CZ"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Danish","da"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Danish (Denmark)","da-DK"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Divehi","dv"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Divehi (Maldives)","dv-MV"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Dutch","nl"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Dutch (Belgium)","nl-BE"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Dutch (Netherlands)","nl-NL"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("English","en"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("English (Australia)","en-AU"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("English (Belize)","en-BZ"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("English (Canada)","en-CA"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("English (Caribbean)","en-029"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("English (Ireland)","en-IE"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("English (Jamaica)","en-JM"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("English (New Zealand)","en-NZ"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("English (Republic of the Philippines)","en-PH"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("English (South Africa)","en-ZA"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("English (Trinidad and Tobago)","en-TT"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("English (United Kingdom)","en-GB"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("English (United States)","en-US"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("English (Zimbabwe)","en-ZW"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Estonian","et"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Estonian (Estonia)","et-EE"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Faroese","fo"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Faroese (Faroe Islands)","fo-FO"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Filipino (Philippines)","fil-PH"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Finnish","fi"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Finnish (Finland)","fi-FI"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("French","fr"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("French (Belgium)","fr-BE"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("French (Canada)","fr-CA"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("French (France)","fr-FR"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("French (Luxembourg)","fr-LU"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("French (Principality of Monaco)","fr-MC"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("French (Switzerland)","fr-CH"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Frisian (Netherlands)","fy-NL"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Galician","gl"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Galician (Galician)","gl-ES"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Georgian","ka"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Georgian (Georgia)","ka-GE"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("German","de"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("German (Austria)","de-AT"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("German (Germany)","de-DE"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("German (Liechtenstein)","de-LI"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("German (Luxembourg)","de-LU"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("German (Switzerland)","de-CH"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Greek","el"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Greek (Greece)","el-GR"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Gujarati","gu"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Gujarati (India)","gu-IN"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Hebrew","he"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Hebrew (Israel)","he-IL"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Hindi","hi"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Hindi (India)","hi-IN"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Hungarian","hu"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Hungarian (Hungary)","hu-HU"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Icelandic","is"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Icelandic (Iceland)","is-IS"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Indonesian","id"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Indonesian (Indonesia)","id-ID"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Inuktitut (Latin, Canada)","iu-Latn-CA"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Invariant Language (Invariant Country)",""));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Irish (Ireland)","ga-IE"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Italian","it"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Italian (Italy)","it-IT"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Italian (Switzerland)","it-CH"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Japanese","ja"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Japanese (Japan)","ja-JP"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Kannada","kn"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Kannada (India)","kn-IN"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Kazakh","kk"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Kazakh (Kazakhstan)","kk-KZ"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Kiswahili","sw"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Kiswahili (Kenya)","sw-KE"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Konkani","kok"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Konkani (India)","kok-IN"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Korean","ko"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Korean (Korea)","ko-KR"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Kyrgyz","ky"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Kyrgyz (Kyrgyzstan)","ky-KG"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Latvian","lv"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Latvian (Latvia)","lv-LV"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Lithuanian","lt"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Lithuanian (Lithuania)","lt-LT"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Luxembourgish (Luxembourg)","lb-LU"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Macedonian","mk"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Macedonian (Former Yugoslav Republic of Macedonia)","mk-MK"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Malay","ms"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Malay (Brunei Darussalam)","ms-BN"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Malay (Malaysia)","ms-MY"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Maltese","mt-MT"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Maori","mi-NZ"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Mapudungun (Chile)","arn-CL"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Marathi","mr"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Marathi (India)","mr-IN"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Mohawk (Mohawk)","moh-CA"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Mongolian","mn"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Mongolian (Cyrillic, Mongolia)","mn-MN"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Northern Sotho","ns-ZA"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Norwegian","no"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Norwegian, Bokmål (Norway)","nb-NO"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Norwegian, Nynorsk (Norway)","nn-NO"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Persian","fa"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Persian (Iran)","fa-IR"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Polish","pl"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Polish (Poland)","pl-PL"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Portuguese","pt"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Portuguese (Brazil)","pt-BR"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Portuguese (Portugal)","pt-PT"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Punjabi","pa"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Punjabi (India)","pa-IN"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Quechua (Bolivia)","quz-BO"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Quechua (Ecuador)","quz-EC"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Quechua (Peru)","quz-PE"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Romanian","ro"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Romanian (Romania)","ro-RO"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Romansh (Switzerland)","rm-CH"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Russian","ru"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Russian (Russia)","ru-RU"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Sami, Inari (Finland)","smn-FI"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Sami, Lule (Norway)","smj-NO"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Sami, Lule (Sweden)","smj-SE"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Sami, Northern (Finland)","se-FI"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Sami, Northern (Norway)","se-NO"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Sami, Northern (Sweden)","se-SE"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Sami, Skolt (Finland)","sms-FI"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Sami, Southern (Norway)","sma-NO"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Sami, Southern (Sweden)","sma-SE"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Sanskrit","sa"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Sanskrit (India)","sa-IN"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Serbian","sr"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Serbian (Cyrillic, Bosnia and Herzegovina)","sr-Cyrl-BA"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Serbian (Cyrillic, Serbia)","sr-Cyrl-CS"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Serbian (Latin, Bosnia and Herzegovina)","sr-Latn-BA"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Serbian (Latin, Serbia)","sr-Latn-CS"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Slovak","sk"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Slovak (Slovakia)","sk-SK"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Slovenian","sl"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Slovenian (Slovenia)","sl-SI"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Spanish","es"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Spanish (Argentina)","es-AR"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Spanish (Bolivia)","es-BO"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Spanish (Chile)","es-CL"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Spanish (Colombia)","es-CO"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Spanish (Costa Rica)","es-CR"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Spanish (Dominican Republic)","es-DO"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Spanish (Ecuador)","es-EC"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Spanish (El Salvador)","es-SV"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Spanish (Guatemala)","es-GT"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Spanish (Honduras)","es-HN"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Spanish (Mexico)","es-MX"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Spanish (Nicaragua)","es-NI"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Spanish (Panama)","es-PA"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Spanish (Paraguay)","es-PY"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Spanish (Peru)","es-PE"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Spanish (Puerto Rico)","es-PR"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Spanish (Spain)","es-ES"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Spanish (Uruguay)","es-UY"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Spanish (Venezuela)","es-VE"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Swedish","sv"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Swedish (Finland)","sv-FI"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Swedish (Sweden)","sv-SE"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Syriac","syr"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Syriac (Syria)","syr-SY"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Tamil","ta"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Tamil (India)","ta-IN"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Tatar","tt"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Tatar (Russia)","tt-RU"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Telugu","te"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Telugu (India)","te-IN"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Thai","th"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Thai (Thailand)","th-TH"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Tswana","tn-ZA"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Turkish","tr"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Turkish (Turkey)","tr-TR"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Ukrainian","uk"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Ukrainian (Ukraine)","uk-UA"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Urdu","ur"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Urdu (Islamic Republic of Pakistan)","ur-PK"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Uzbek","uz"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Uzbek (Cyrillic, Uzbekistan)","uz-Cyrl-UZ"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Uzbek (Latin, Uzbekistan)","uz-Latn-UZ"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Vietnamese","vi"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Vietnamese (Vietnam)","vi-VN"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Welsh","cy-GB"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Xhosa","xh-ZA"));
			LanguageComboBox.Items.Add(new RetailMobileLib.Util.ComboBoxItem<string,string>("Zulu","zu-ZA"));
		}

		private void ConfigFormVga_Closing( object sender, System.ComponentModel.CancelEventArgs e ) {
		}

		/// <summary>
		/// Registers the spacer with the input panel manager on every activation. Full screen is
		/// started only when the form was not already marked active.
		/// </summary>
		private void ConfigFormVga_Activated( object sender, EventArgs e ) {
			InputPanelManager.Instance.Register(InputPanelSpacer);
			if(!isActivated) {
				isActivated = true;
				FullScreen.StartFullScreen(this);
			}
		}

		/// <summary>
		/// Stops full screen only if Activated started it. The flag is cleared so the next
		/// activation starts it again.
		/// </summary>
		private void ConfigFormVga_Deactivate( object sender, EventArgs e ) {
			if(isActivated) {
				isActivated = false;
				FullScreen.StopFullScreen(this);
			}
		}

		/// <summary>
		/// Returns the trimmed host text when it is not empty. Otherwise it resolves two fixed peer
		/// host names in turn and takes an IPv4 address from the result, falling back to a fixed
		/// literal address when both lookups return nothing. DNS exceptions are not caught here;
		/// both callers wrap this call in try/catch.
		/// </summary>
		private string GetHostName() {
			string addr = RetailMobileServiceHostTextBox.Text;
			if(addr != null) {
				addr = addr.Trim();
				// Writes the trimmed text back to the box as a side effect, so leading and
				// trailing spaces disappear from the UI and from saved settings.
				RetailMobileServiceHostTextBox.Text = addr;
			}
			System.Net.IPHostEntry ipe = null;
			if(String.IsNullOrEmpty(addr)) {
				// The second name is tried only when the first yields no addresses, so a
				// successful first lookup is the one used.
				ipe = System.Net.Dns.GetHostEntry("ppp_peer");
				if(ipe == null || ipe.AddressList.Length == 0) {
					ipe = System.Net.Dns.GetHostEntry("dtpt_peer");
					if(ipe == null || ipe.AddressList.Length == 0) {
						// Setting addr here makes the loop below skip, so ipe is never walked when
						// both lookups came back empty.
						addr = "169.254.2.2";
					}
				}
			}
			if(String.IsNullOrEmpty(addr)) {
				// Walks every address and overwrites addr for each IPv4 entry, so the last IPv4
				// address in the list wins. If the list has no IPv4 entry, addr stays empty and an
				// empty string is returned.
				foreach(System.Net.IPAddress ia in ipe.AddressList) {
					if(ia.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) {
						addr = ia.ToString();
					}
				}
			}
			return addr;
		}

		/// <summary>
		/// Sends a GET to the ping path and reports the result. Any failure, including bad port
		/// text, DNS errors or network errors, ends in the same message with the exception text.
		/// </summary>
		private void RetailMobileServiceTestButton_Click( Object sender, EventArgs e ) {
			try {
				// Convert.ToInt32 throws on non-numeric port text, which lands in the catch. The
				// number is then rendered back into the URL, so surrounding spaces are dropped.
				String url = "http://" + GetHostName() + ":" + Convert.ToInt32(RetailMobileServicePortTextBox.Text) + "/ping";
				System.Net.HttpWebResponse response = HttpUtil.Get(url);
				// The using block disposes the response on every branch, including when showing a
				// message throws.
				using(response) {
					// Only HTTP 200 counts as success; any other status reports its status
					// description.
					if(response.StatusCode == System.Net.HttpStatusCode.OK) {
						Messages.OKInformation("0479");
					}
					else {
						Messages.OKExclamation("0480", response.StatusDescription);
					}
				}
			}
			catch(Exception ex) {
				Messages.OKExclamation("0480", ex.Message);
			}
		}

		/// <summary>
		/// After a Yes confirmation, the database is closed, re-initialized and reopened in that
		/// order, then a confirmation message is shown. A No answer changes nothing.
		/// </summary>
		private void ClearSessionDataButton_Click(object sender, EventArgs e) {
			if(Messages.YesNoExclamation("0483") == System.Windows.Forms.DialogResult.Yes) {
				Database2.Instance().Close();
				Database2.Instance().Init();
				Database2.Instance().Open();
				Messages.OKInformation("0504");
			}
		}
		
		/// <summary>
		/// Clears inventory first, then cycles the database through Close, Init and Open. Any
		/// exception from these steps is caught and discarded, so the caller gets no signal of
		/// failure.
		/// </summary>
		private void ClearAllData() {
			try {
				Inventory.Instance.ClearInventory();
				Database2.Instance().Close();
				Database2.Instance().Init();
				Database2.Instance().Open();
			}
			catch(Exception) {
				
			}
		}

		/// <summary>
		/// Saves the current server settings into global configuration before either license call.
		/// A licensed device asks for confirmation before releasing, while any other status renews
		/// with no prompt.
		/// </summary>
		private void AllocDeallocButton_Click(object sender, EventArgs e) {
			configFormController.SaveServerSettingsToGlobalConfig();
			if(Licensed == LicenseStatus.Licensed) {
				if(Messages.YesNoExclamation("0506") == System.Windows.Forms.DialogResult.Yes) {
					// On a successful release, the status flips to Unlicensed (which relabels the
					// button) and all local data is cleared. A failed release leaves both status
					// and data as they were.
					if(App.ReleaseLicense()) {
						Licensed = LicenseStatus.Unlicensed;
						ClearAllData();
					}
				}
			}
			else {
				// Unknown status takes this renew branch too; a failed renewal leaves the status
				// and labels unchanged.
				if(App.RenewLicense()) {
					Licensed = LicenseStatus.Licensed;
				}
			}
		}

		/// <summary>
		/// The explicit interface implementations forward ConfigForm's ShowDialog and Close to the
		/// Form base, so callers holding only the interface can open and close the dialog.
		/// </summary>
		DialogResult ConfigForm.ShowDialog() {
		return	base.ShowDialog();
		}

		void ConfigForm.Close() {
			base.Close();
		}
	}
}
