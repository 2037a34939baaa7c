/*
 * The quantity of one item held by one store, as the store server answers a StoreQtyFindRequest.
 */
using System;

namespace RetailMobileLib.Services
{
    [Serializable]
    public class StoreQty
    {
        public string StoreNo { get; set; }

        public string StoreName { get; set; }

        public string Qty { get; set; }
    }
}
