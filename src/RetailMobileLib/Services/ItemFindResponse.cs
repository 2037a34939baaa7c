/*
 * A response that carries the found RproItem records and a WhichId string.
 */
using System.Collections.Generic;
using RetailMobile;
using RetailMobileLib.DalvoVel;

namespace RetailMobileLib.Services
{
    public class ItemFindResponse : TransactionResponse
    {
        private List<RproItem> items;
        private string whichId;
        public ItemFindResponse()
            : base()
        {
            // Items starts as an empty list, so a response with no matches has zero items rather
            // than null, unless a caller later assigns null.
            Items = new List<RproItem>();
        }
        public List<RproItem> Items
        {
            get { return items; }
            set { items = value; }
        }
        public string WhichId
        {
            get { return whichId; }
            set { whichId = value; }
        }
    }
}
