/*
 * The shelf-label printer on a serial port, with the label settings of PrintLabelForm.
 */
using System.Collections;
using System.IO;
using System.IO.Ports;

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
        /// The folder of the label templates.
        /// </summary>
        public static string BaseDir
        {
            get { return Path.Combine(GlobalConfig.BaseDirectoryName, "Labels"); }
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

        public bool OpenSerialPort()
        {
            return false;
        }

        public void CloseSerialPort()
        {
            if (serialPort != null && serialPort.IsOpen)
                serialPort.Close();
        }

        public void Print(ScanItemRecord record, ArrayList items)
        {
        }
    }
}
