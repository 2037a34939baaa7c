/*
 * A request typed to return StoreQtyFindResponse. It carries a list of id strings, an ItemSid and
 * a list of RproStore records.
 */
using System.Collections.Generic;
using RetailMobile;
using RetailMobileLib.DalvoVel;

namespace RetailMobileLib.Services
{
    public class StoreQtyFindRequest : TransactionRequest<StoreQtyFindResponse>
    {
        private List<string> ids;
        private string itemSid;
        private List<RproStore> stores;

        public List<string> Ids
        {
            get { return ids; }
            set { ids = value; }
        }

        public string ItemSid
        {
            get { return itemSid; }
            set { itemSid = value; }
        }

        public List<RproStore> Stores
        {
            get { return stores; }
            set { stores = value; }
        }

        /// <summary>
        /// Only Ids starts as an empty list; ItemSid and Stores stay null until a caller sets them.
        /// </summary>
        public StoreQtyFindRequest()
        {
            Ids = new List<string>();
        }
    }
}
