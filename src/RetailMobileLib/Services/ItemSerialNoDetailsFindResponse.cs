/*
 * Defines a serializable record of five string fields for one item serial number at one store. It
 * also defines a request keyed by ItemSid and SerialNo and typed to return
 * ItemSerialNoDetailsFindResponse. That response holds the detail records in a public list.
 */
using System;
using System.Collections.Generic;
using RetailMobile;

namespace RetailMobileLib.Services
{
    /// <summary>
    /// Only ItemSerialNoDetail carries this attribute; the request and response types in this file
    /// do not.
    /// </summary>
    [Serializable]
    public class ItemSerialNoDetail
    {
        private string sbsNo;
        private string storeNo;
        private string itemSid;
        private string serialNo;
        /// <summary>
        /// Qty is held as a string, and nothing here parses or checks it.
        /// </summary>
        private string qty;
        public string SbsNo
        {
            get { return sbsNo;}
            set { sbsNo = value; }
        }
        public string StoreNo
        {
            get { return storeNo; }
            set { storeNo = value; }
        }
        public string ItemSid
        {
            get { return itemSid; }
            set { itemSid = value; }
        }
        public string SerialNo
        {
            get { return serialNo; }
            set { serialNo = value; }
        }
        public string Qty
        {
            get { return qty; }
            set { qty = value; }
        }
    }
    public class ItemSerialNoDetailsFindRequest : TransactionRequest<ItemSerialNoDetailsFindResponse>
    {
        private string itemSid;
        private string serialNo;
        public ItemSerialNoDetailsFindRequest()
            : base()
        {}
        public string ItemSid
        {
            get
            { return itemSid;}
            set { itemSid = value; }
        }
        public string SerialNo
        {
            get { return serialNo; }
            set { serialNo = value; }
        }              
    }
    public class ItemSerialNoDetailsFindResponse : TransactionResponse
    {
        /// <summary>
        /// This is a public field, not a property. The constructor starts it empty, so a new
        /// response has zero details rather than null.
        /// </summary>
        public List<ItemSerialNoDetail> ItemSerialNoDetails;
        public ItemSerialNoDetailsFindResponse()
            : base()
        {
            ItemSerialNoDetails = new List<ItemSerialNoDetail>();
        }
    }
}
