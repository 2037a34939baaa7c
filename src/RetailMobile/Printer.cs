/*
 * The shelf-label printer on a serial port, with the label settings of PrintLabelForm. The port
 * is the one GlobalConfig.PrinterPortName names; the templates are the files in the Labels folder
 * beside the program. A template is DocFormatter text ("format|arg|arg" lines) in which %Field%
 * stands for that field of the item (%ItemNo%, %Desc1%, %Price% ...).
 */
using System;
using System.Collections;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using RetailMobileLib.DalvoVel;
using RetailMobileLib.Util;

namespace RetailMobile
{
    public class Printer
    {
        public static readonly log4net.ILog log = log4net.LogManager.GetLogger("RetailMobile.Printer");

        private static Printer instance;

        private SerialPort serialPort;
        private int qty = 1;
        private bool printScannedQty;
        private bool printAll;

        public static Printer Instance
        {
            get
            {
                if (instance == null)
                    instance = new Printer();
                return instance;
            }
        }

        /// <summary>
        /// The folder of the label templates, beside the program like its Languages folder.
        /// </summary>
        public static string BaseDir
        {
            get { return Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath), "Labels"); }
        }

        public SerialPort SerialPort
        {
            get { return serialPort; }
        }

        public int Qty
        {
            get { return qty; }
            set { qty = value; }
        }

        public bool PrintScannedQty
        {
            get { return printScannedQty; }
            set { printScannedQty = value; }
        }

        public bool PrintAll
        {
            get { return printAll; }
            set { printAll = value; }
        }

        /// <summary>
        /// Opens the port named by GlobalConfig.PrinterPortName; false (after a message) when it
        /// cannot be opened.
        /// </summary>
        public bool OpenSerialPort()
        {
            string portName = GlobalConfig.Instance.PrinterPortName;
            CloseSerialPort();
            try
            {
                serialPort = new SerialPort(portName);
                serialPort.Open();
                return true;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Messages.OKExclamation("0750", portName, ex.Message);
                return false;
            }
        }

        public void CloseSerialPort()
        {
            if (serialPort != null && serialPort.IsOpen)
                serialPort.Close();
        }

        /// <summary>
        /// Prints the labels of the record (of all items when PrintAll and items are given) with
        /// the chosen template: Qty copies each, or each item's scanned quantity when
        /// PrintScannedQty. Opens the port when it is not open.
        /// </summary>
        public void Print(ScanItemRecord record, ArrayList items)
        {
            if ((serialPort == null || !serialPort.IsOpen) && !OpenSerialPort())
                return;
            try
            {
                string template = File.ReadAllText(GlobalConfig.Instance.PrintLabelTemplate);
                Encoding encoding = Encoding.GetEncoding(1252);
                foreach (ScanItemRecord r in (printAll && items != null) ? items : new ArrayList { record })
                {
                    RproItem item = r.InventoryItemRecord ?? new RproItem(r.ItemNo);
                    // Each value is quoted, so that a separator or quote in it stays text.
                    string text = Regex.Replace(template, "%(\\w+)%", m =>
                    {
                        PropertyInfo field = typeof(RproItem).GetProperty(m.Groups[1].Value);
                        if (field == null)
                            return m.Value;
                        return "\"" + Convert.ToString(field.GetValue(item, null)).Replace("\"", "\"\"") + "\"";
                    });
                    byte[] label = encoding.GetBytes(DocFormatter.FormatText(text, '|', "\r\n"));
                    for (int copy = printScannedQty ? r.TotalQty : qty; copy > 0; copy--)
                    {
                        serialPort.Write(label, 0, label.Length);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Messages.OKExclamation("0751", ex.Message);
            }
        }
    }
}
