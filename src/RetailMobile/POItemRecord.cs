/*
 * Holds one purchase-order line as read from the CSV: order number, three dates, vendor code and
 * name, and four integer quantities, each exposed through a plain get/set property with no checks.
 */
using System;

namespace RetailMobile
{
    public class POItemRecord 
    {
        private string _poNo;
        private DateTime _poDate;
        private DateTime _poStartShipDate;
        private DateTime _poCancelDate;
        private string _vendorCode;
        private string _vendorName;
        private int _qtyOrdered;
        private int _numItems;
        private int _totalReceived;
        private int _totalDue;

        /// <summary>
        /// Strings start empty rather than null, and a record from a short CSV line keeps these
        /// values; dates stay at DateTime.MinValue and counts at 0 until set.
        /// </summary>
        public POItemRecord()
        {
            _poNo = "";
            _vendorCode = "";
            _vendorName = "";
        }

        /// <summary>
        /// The PO list indexes records by this value at the time they are added, so changing it
        /// afterwards leaves the lookup table filed under the old number.
        /// </summary>
        public string PoNo
        {
            get { return _poNo; }
            set { this._poNo = value; }
        }

        public DateTime PoDate
        {
            get { return _poDate; }
            set { this._poDate = value; }
        }

        public DateTime PoStartShipDate
        {
            get { return _poStartShipDate; }
            set { this._poStartShipDate = value; }
        }

        public DateTime PoCancelDate
        {
            get { return _poCancelDate; }
            set { this._poCancelDate = value; }
        }

        public string VendorCode
        {
            get { return _vendorCode; }
            set { this._vendorCode = value; }
        }

        public string VendorName
        {
            get { return _vendorName; }
            set { this._vendorName = value; }
        }

        public int QtyOrdered
        {
            get { return _qtyOrdered; }
            set { this._qtyOrdered = value; }
        }

        public int NumItems
        {
            get { return _numItems; }
            set { this._numItems = value; }
        }

        public int TotalReceived
        {
            get { return _totalReceived; }
            set { this._totalReceived = value; }
        }

        public int TotalDue
        {
            get { return _totalDue; }
            set { this._totalDue = value; }
        }
    }
}
