/*
 * Edits the label-printing settings held by the shared Printer instance and GlobalConfig. Load
 * copies the current print-all, copy-count, scanned-quantity, serial-port and template choices
 * into the controls, and OK copies them back and writes the configuration to file. The connect
 * button opens or closes the printer's serial port directly, outside OK and Cancel, and picks its
 * texts from whether the port is open right now. Full-screen mode is prepared in Load, then
 * started and stopped on each Activated and Deactivate pair. Enter and Escape are caught at form
 * level through KeyPreview and routed to the OK and Cancel handlers.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Drawing;
using RetailMobileLib.Localization;
using RetailMobileLib.Util;

namespace RetailMobile
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Form that allows users to print item labels.
    /// </summary>
    public class PrintLabelForm : Form
    {
        #region Fields
        /// <summary>
        /// The main menu for this form.
        /// </summary>
        private MainMenu mainMenu1;

        /// <summary>
        /// The OK menu item.
        /// </summary>
        private MenuItem OKMenu;

        /// <summary>
        /// The cancel menu item.
        /// </summary>
        private MenuItem CancelMenu;

        /// <summary>
        /// The items label.
        /// </summary>
        private Label ItemsLabel;

        /// <summary>
        /// The items panel.
        /// </summary>
        private Panel ItemPanel;

        /// <summary>
        /// Current radio button.
        /// </summary>
        private RadioButton CurrentRadioButton;

        /// <summary>
        /// The number to print panel.
        /// </summary>
        private Panel NumberToPrintPanel;

        /// <summary>
        /// All radio button.
        /// </summary>
        private RadioButton AllRadioButton;

        /// <summary>
        /// The copies label.
        /// </summary>
        private Label CopiesLabel;

        /// <summary>
        /// The selected quantity radio button.
        /// </summary>
        private RadioButton SpecifiedQuantityRadioButton;

        /// <summary>
        /// The scanned quantity radio button.
        /// </summary>
        private RadioButton ScannedQuantityRadioButton;

        /// <summary>
        /// The specified quantity box.
        /// </summary>
        private NumericUpDown SpecifiedQuantityUpDown;

        /// <summary>
        /// The connect to printer button.
        /// </summary>
        private Button ConnectPrinterButton;

        /// <summary>
        /// The serial port names combo box.
        /// </summary>
        private ComboBox SerialPortNamesComboBox;

        /// <summary>
        /// The printer status disconnected label.
        /// </summary>
        private Label PrinterStatusLabel;

        /// <summary>
        /// The print labels template panel.
        /// </summary>
        private Panel PrintLabelsTemplatePanel;

        /// <summary>
        /// The print labels template combo box.
        /// </summary>
        private ComboBox PrintLabelsTemplateComboBox;

        /// <summary>
        /// The print labels template label.
        /// </summary>
        private Label PrintLabelsTemplateLabel;

        /// <summary>
        /// The components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// True while the form is activated.
        /// </summary>
        private bool isActivated;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="PrintLabelForm" /> class.
        /// </summary>
        public PrintLabelForm()
        {
            this.InitializeComponent();
            // Marks the status label before Load applies form resources; its text is set from
            // resource strings in Load and ConnectToPrinter_Click instead.
            Localizer.MakeNonLocalizable(PrinterStatusLabel);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the specified quantity for this to print.
        /// </summary>
        public int SpecifiedQuantity
        {
            // Returns -1 to mean the scanned quantity is used instead of a fixed count; otherwise
            // it returns the up-down value, which the designer's Minimum and Maximum keep within 1
            // to 999.
            get
            {
                if (SpecifiedQuantityRadioButton.Checked)
                    return (int)SpecifiedQuantityUpDown.Value;

                return -1;
            }
            set
            {
                // The value -1 clears the fixed-count choice. Any other value also forces the
                // Current item option, so a value of 5 leaves Current checked, the fixed-count
                // button checked and 5 in the up-down.
                if (value == -1)
                {
                    SpecifiedQuantityRadioButton.Checked = false;
                    SpecifiedQuantityUpDown.Value = SpecifiedQuantityUpDown.Minimum;
                }
                else
                {
                    CurrentRadioButton.Checked = true;
                    SpecifiedQuantityRadioButton.Checked = true;
                    SpecifiedQuantityUpDown.Value = value;
                }
            }
        }
        #endregion

        /// <summary>
        /// Handles the Load event of the PrintLabelForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The EventArgs instance that contains the event data.</param>
        private void PrintLabelForm_Load(object sender, EventArgs e)
        {
            Printer printer = Printer.Instance;
            // Resources are applied before the button and status texts are set below, so those
            // later assignments are the ones that show.
            Localizer.Instance.ApplyFormResources(this);

            // The item pair sits in ItemPanel and the quantity pair in NumberToPrintPanel, so each
            // pair forms its own exclusive radio group.
            CurrentRadioButton.Checked = !printer.PrintAll;
            AllRadioButton.Checked = printer.PrintAll;

            // Printer functionality.
            SerialPort port = printer.SerialPort;

            // A null port counts as disconnected, and the texts follow the port's live state
            // rather than a saved flag.
            if ((port != null) && port.IsOpen)
            {
                ConnectPrinterButton.Text = ResourceFileManager.GetString("0456");
                PrinterStatusLabel.Text = ResourceFileManager.GetString("0459");
            }
            else
            {
                ConnectPrinterButton.Text = ResourceFileManager.GetString("0455");
                PrinterStatusLabel.Text = ResourceFileManager.GetString("0458");
            }

            // Clamped to the up-down's Minimum of 1, so a stored Qty of 0 or less shows as 1.
            SpecifiedQuantityUpDown.Value = printer.Qty < 1 ? 1 : printer.Qty;

            // Only the scanned button is set here; when PrintScannedQty is false, the designer
            // default leaves the fixed-count button checked.
            ScannedQuantityRadioButton.Checked = printer.PrintScannedQty;

            string[] ports = SerialPort.GetPortNames();
            // The names are sorted as strings, so "COM10" lists before "COM2".
            Array.Sort(ports);

            foreach (string portName in ports)
            {
                SerialPortNamesComboBox.Items.Add(portName);
            }

            // With no ports, the combo stays empty and has no selection.
            if (ports.Length > 0)
            {
                if (GlobalConfig.Instance.PrinterPortName != null)
                    SerialPortNamesComboBox.SelectedItem = GlobalConfig.Instance.PrinterPortName;
                else
                    SerialPortNamesComboBox.SelectedIndex = 0;
            }

            // Every file in the folder is offered as a template.
            string[] labelFiles = Directory.GetFiles(Printer.BaseDir);
            int selectedIndex = -1;

            for (int i = 0; i < labelFiles.Length; i++)
            {
                string labelFile = labelFiles[i];
                // The display text is the file name, the part after the last folder separator.
                string label = Path.GetFileName(labelFile);

                // The combo text is the file name and the stored value is the full path, which OK
                // later saves.
                PrintLabelsTemplateComboBox.Items.Add(new ComboBoxItem<string, string>(label, labelFile));

                // The comparison is an exact, case-sensitive match against the saved full path.
                // Index i matches the combo index because items are added in file order.
                if (labelFile.Equals(GlobalConfig.Instance.PrintLabelTemplate))
                {
                    selectedIndex = i;
                }
            }

            // If the saved template is gone, the first file is chosen instead. An empty folder
            // leaves nothing selected, which OK and the connect button both check for.
            if (selectedIndex > -1)
            {
                PrintLabelsTemplateComboBox.SelectedIndex = selectedIndex;
            }
            else if (labelFiles.Length > 0)
            {
                PrintLabelsTemplateComboBox.SelectedIndex = 0;
            }

            // This only prepares full screen. Full screen starts in the Activated handler.
            FullScreen.PrepareFullScreen(this);
        }

        /// <summary>
        /// Handles the Click event of the OKMenu control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The EventArgs instance that contains the event data.</param>
        private void OKMenu_Click(object sender, EventArgs e)
        {
            try
            {
                // The three print settings go to the shared Printer instance before the template
                // is checked.
                Printer printer = Printer.Instance;
                printer.Qty = (int)SpecifiedQuantityUpDown.Value;
                // Stored as the inverse of the fixed-count button, since the two buttons form one
                // group.
                printer.PrintScannedQty = SpecifiedQuantityRadioButton.Checked == false;
                printer.PrintAll = AllRadioButton.Checked;

                ComboBoxItem<string, string> printLabelsTemplate = (ComboBoxItem<string, string>) PrintLabelsTemplateComboBox.SelectedItem;

                // A null template occurs only when the combo had no selection, such as when the
                // template folder is empty.
                if (printLabelsTemplate == null)
                {
                    Messages.OKExclamation("0460");
                    DialogResult = DialogResult.Cancel;
                    return;
                }
                GlobalConfig.Instance.PrintLabelTemplate = printLabelsTemplate.Value;
                // Only the template path is assigned here before the configuration is written.
                GlobalConfig.WriteToFile();

                DialogResult = DialogResult.OK;
            }
            finally
            {
                // The form is closed on every path, including the early return and any exception,
                // with DialogResult as last set.
                Close();
            }
        }

        /// <summary>
        /// Handles the Click event of the CancelMenu control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The EventArgs instance that contains the event data.</param>
        private void CancelMenu_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Handles the KeyDown event of the PrintLabelForm control.
        /// </summary>
        /// <param name="s">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        private void PrintLabelForm_KeyDown(object s, KeyEventArgs e)
        {
            // KeyPreview lets the form see these keys before the focused control does. Handled
            // keeps them from being processed further.
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    e.Handled = true;
                    CancelMenu_Click(s, e);
                    break;
                case Keys.Enter:
                {
                    e.Handled = true;
                    // The KeyEventArgs is passed on as the plain EventArgs the click handler
                    // takes.
                    OKMenu_Click(s, e);
                    return;
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the ConnectToPrinter control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The EventArgs instance that contains the event data.</param>
        private void ConnectToPrinter_Click(object sender, EventArgs e)
        {
            // Acts as a toggle whose direction comes from the port's current open state.
            Printer printer = Printer.Instance;

            // If printer connected, disconnect it.
            if ((printer.SerialPort != null) && printer.SerialPort.IsOpen)
            {
                printer.CloseSerialPort();
                ConnectPrinterButton.Text = ResourceFileManager.GetString("0455");
                PrinterStatusLabel.Text = ResourceFileManager.GetString("0458");
            }
            else
            {
                ComboBoxItem<string, string> printLabelsTemplate = (ComboBoxItem<string, string>) PrintLabelsTemplateComboBox.SelectedItem;

                if (printLabelsTemplate == null)
                {
                    // Only a message is shown here; the connection attempt still goes ahead.
                    Messages.OKExclamation("0460");
                }

                // Connect.
                GlobalConfig.Instance.PrinterPortName = (string) SerialPortNamesComboBox.SelectedItem;

                // If opening fails, the button and status keep their disconnected texts.
                if (printer.OpenSerialPort())
                {
                    ConnectPrinterButton.Text = ResourceFileManager.GetString("0456");
                    PrinterStatusLabel.Text = ResourceFileManager.GetString("0459");
                }
            }
        }

        /// <summary>
        /// Handles the Activated event of the PrintLabelForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The EventArgs instance that contains the event data.</param>
        private void PrintLabelForm_Activated(object sender, EventArgs e)
        {
            // The flag keeps StartFullScreen and StopFullScreen paired, so repeated Activated
            // events do not start full screen again.
            if (!this.isActivated)
            {
                this.isActivated = true;

                FullScreen.StartFullScreen(this);
            }
        }

        /// <summary>
        /// Handles the Deactivate event of the PrintLabelForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The EventArgs instance that contains the event data.</param>
        private void PrintLabelForm_Deactivate(object sender, EventArgs e)
        {
            // StopFullScreen runs only after a matching start, and clearing the flag lets the next
            // activation start full screen again.
            if (this.isActivated)
            {
                this.isActivated = false;

                FullScreen.StopFullScreen(this);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Method that disposes all resources.
        /// </summary>
        /// <param name="disposing">True if need to dispose.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container may be null, because nothing in InitializeComponent assigns
            // it.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintLabelForm));
            this.AllRadioButton = new System.Windows.Forms.RadioButton();
            this.CurrentRadioButton = new System.Windows.Forms.RadioButton();
            this.ItemsLabel = new System.Windows.Forms.Label();
            this.ScannedQuantityRadioButton = new System.Windows.Forms.RadioButton();
            this.SpecifiedQuantityRadioButton = new System.Windows.Forms.RadioButton();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.OKMenu = new System.Windows.Forms.MenuItem();
            this.CancelMenu = new System.Windows.Forms.MenuItem();
            this.ItemPanel = new System.Windows.Forms.Panel();
            this.NumberToPrintPanel = new System.Windows.Forms.Panel();
            this.CopiesLabel = new System.Windows.Forms.Label();
            this.SpecifiedQuantityUpDown = new System.Windows.Forms.NumericUpDown();
            this.ConnectPrinterButton = new System.Windows.Forms.Button();
            this.SerialPortNamesComboBox = new System.Windows.Forms.ComboBox();
            this.PrinterStatusLabel = new System.Windows.Forms.Label();
            this.PrintLabelsTemplatePanel = new System.Windows.Forms.Panel();
            this.PrintLabelsTemplateComboBox = new System.Windows.Forms.ComboBox();
            this.PrintLabelsTemplateLabel = new System.Windows.Forms.Label();
            this.ItemPanel.SuspendLayout();
            this.NumberToPrintPanel.SuspendLayout();
            this.PrintLabelsTemplatePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // AllRadioButton
            // 
            this.AllRadioButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.AllRadioButton.Location = new System.Drawing.Point(3, 51);
            this.AllRadioButton.Name = "AllRadioButton";
            this.AllRadioButton.Size = new System.Drawing.Size(205, 20);
            this.AllRadioButton.TabIndex = 3;
            this.AllRadioButton.Text = "All";
            // 
            // CurrentRadioButton
            // 
            this.CurrentRadioButton.Checked = true;
            this.CurrentRadioButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.CurrentRadioButton.Location = new System.Drawing.Point(3, 25);
            this.CurrentRadioButton.Name = "CurrentRadioButton";
            this.CurrentRadioButton.Size = new System.Drawing.Size(205, 20);
            this.CurrentRadioButton.TabIndex = 2;
            this.CurrentRadioButton.Text = "Current";
            // 
            // ItemsLabel
            // 
            this.ItemsLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.ItemsLabel.Location = new System.Drawing.Point(3, 0);
            this.ItemsLabel.Name = "ItemsLabel";
            this.ItemsLabel.Size = new System.Drawing.Size(205, 22);
            this.ItemsLabel.Text = "Items";
            // 
            // ScannedQuantityRadioButton
            // 
            this.ScannedQuantityRadioButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.ScannedQuantityRadioButton.Location = new System.Drawing.Point(3, 47);
            this.ScannedQuantityRadioButton.Name = "ScannedQuantityRadioButton";
            this.ScannedQuantityRadioButton.Size = new System.Drawing.Size(228, 20);
            this.ScannedQuantityRadioButton.TabIndex = 5;
            this.ScannedQuantityRadioButton.TabStop = false;
            this.ScannedQuantityRadioButton.Text = "Updated Quantity";
            // 
            // SpecifiedQuantityRadioButton
            // 
            this.SpecifiedQuantityRadioButton.Checked = true;
            this.SpecifiedQuantityRadioButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.SpecifiedQuantityRadioButton.Location = new System.Drawing.Point(3, 21);
            this.SpecifiedQuantityRadioButton.Name = "SpecifiedQuantityRadioButton";
            this.SpecifiedQuantityRadioButton.Size = new System.Drawing.Size(20, 20);
            this.SpecifiedQuantityRadioButton.TabIndex = 6;
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.OKMenu);
            this.mainMenu1.MenuItems.Add(this.CancelMenu);
            // 
            // OKMenu
            // 
            this.OKMenu.Text = "OK";
            this.OKMenu.Click += new System.EventHandler(this.OKMenu_Click);
            // 
            // CancelMenu
            // 
            this.CancelMenu.Text = "Cancel";
            this.CancelMenu.Click += new System.EventHandler(this.CancelMenu_Click);
            // 
            // ItemPanel
            // 
            this.ItemPanel.Controls.Add(this.AllRadioButton);
            this.ItemPanel.Controls.Add(this.CurrentRadioButton);
            this.ItemPanel.Controls.Add(this.ItemsLabel);
            this.ItemPanel.Location = new System.Drawing.Point(3, 51);
            this.ItemPanel.Name = "ItemPanel";
            this.ItemPanel.Size = new System.Drawing.Size(211, 76);
            // 
            // NumberToPrintPanel
            // 
            this.NumberToPrintPanel.Controls.Add(this.SpecifiedQuantityUpDown);
            this.NumberToPrintPanel.Controls.Add(this.SpecifiedQuantityRadioButton);
            this.NumberToPrintPanel.Controls.Add(this.ScannedQuantityRadioButton);
            this.NumberToPrintPanel.Controls.Add(this.CopiesLabel);
            this.NumberToPrintPanel.Location = new System.Drawing.Point(3, 133);
            this.NumberToPrintPanel.Name = "NumberToPrintPanel";
            this.NumberToPrintPanel.Size = new System.Drawing.Size(211, 79);
            // 
            // CopiesLabel
            // 
            this.CopiesLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.CopiesLabel.Location = new System.Drawing.Point(3, 0);
            this.CopiesLabel.Name = "CopiesLabel";
            this.CopiesLabel.Size = new System.Drawing.Size(205, 22);
            this.CopiesLabel.Text = "Copies";
            // 
            // SpecifiedQuantityUpDown
            // 
            this.SpecifiedQuantityUpDown.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.SpecifiedQuantityUpDown.Location = new System.Drawing.Point(25, 21);
            this.SpecifiedQuantityUpDown.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.SpecifiedQuantityUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.SpecifiedQuantityUpDown.Name = "SpecifiedQuantityUpDown";
            this.SpecifiedQuantityUpDown.Size = new System.Drawing.Size(66, 22);
            this.SpecifiedQuantityUpDown.TabIndex = 7;
            this.SpecifiedQuantityUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ConnectPrinterButton
            // 
            this.ConnectPrinterButton.Location = new System.Drawing.Point(85, 240);
            this.ConnectPrinterButton.Name = "ConnectPrinterButton";
            this.ConnectPrinterButton.Size = new System.Drawing.Size(129, 22);
            this.ConnectPrinterButton.TabIndex = 8;
            this.ConnectPrinterButton.Text = "Connect";
            this.ConnectPrinterButton.Click += new System.EventHandler(this.ConnectToPrinter_Click);
            // 
            // SerialPortNamesComboBox
            // 
            this.SerialPortNamesComboBox.Location = new System.Drawing.Point(6, 240);
            this.SerialPortNamesComboBox.Name = "SerialPortNamesComboBox";
            this.SerialPortNamesComboBox.Size = new System.Drawing.Size(73, 22);
            this.SerialPortNamesComboBox.TabIndex = 11;
            // 
            // PrinterStatusLabel
            // 
            this.PrinterStatusLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.PrinterStatusLabel.Location = new System.Drawing.Point(6, 215);
            this.PrinterStatusLabel.Name = "PrinterStatusLabel";
            this.PrinterStatusLabel.Size = new System.Drawing.Size(205, 22);
            this.PrinterStatusLabel.Text = "Printer Status: Disconnected";
            // 
            // PrintLabelsTemplatePanel
            // 
            this.PrintLabelsTemplatePanel.Controls.Add(this.PrintLabelsTemplateComboBox);
            this.PrintLabelsTemplatePanel.Controls.Add(this.PrintLabelsTemplateLabel);
            this.PrintLabelsTemplatePanel.Location = new System.Drawing.Point(3, 3);
            this.PrintLabelsTemplatePanel.Name = "PrintLabelsTemplatePanel";
            this.PrintLabelsTemplatePanel.Size = new System.Drawing.Size(211, 45);
            // 
            // PrintLabelsTemplateComboBox
            // 
            this.PrintLabelsTemplateComboBox.Location = new System.Drawing.Point(0, 20);
            this.PrintLabelsTemplateComboBox.Name = "PrintLabelsTemplateComboBox";
            this.PrintLabelsTemplateComboBox.Size = new System.Drawing.Size(211, 22);
            this.PrintLabelsTemplateComboBox.TabIndex = 5;
            // 
            // PrintLabelsTemplateLabel
            // 
            this.PrintLabelsTemplateLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.PrintLabelsTemplateLabel.Location = new System.Drawing.Point(3, 0);
            this.PrintLabelsTemplateLabel.Name = "PrintLabelsTemplateLabel";
            this.PrintLabelsTemplateLabel.Size = new System.Drawing.Size(205, 22);
            this.PrintLabelsTemplateLabel.Text = "Print Template";
            // 
            // PrintLabelForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.PrintLabelsTemplatePanel);
            this.Controls.Add(this.PrinterStatusLabel);
            this.Controls.Add(this.SerialPortNamesComboBox);
            this.Controls.Add(this.ConnectPrinterButton);
            this.Controls.Add(this.NumberToPrintPanel);
            this.Controls.Add(this.ItemPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "PrintLabelForm";
            this.Text = "Print";
            this.Deactivate += new System.EventHandler(this.PrintLabelForm_Deactivate);
            this.Load += new System.EventHandler(this.PrintLabelForm_Load);
            this.Activated += new System.EventHandler(this.PrintLabelForm_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PrintLabelForm_KeyDown);
            this.ItemPanel.ResumeLayout(false);
            this.NumberToPrintPanel.ResumeLayout(false);
            this.PrintLabelsTemplatePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
