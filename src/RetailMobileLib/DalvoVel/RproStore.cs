/*
 * One store of the subsidiary, as the inventory database lists it.
 */
using System;

namespace RetailMobileLib.DalvoVel
{
    [Serializable]
    public class RproStore
    {
        public string SbsNo { get; set; }

        public string StoreNo { get; set; }

        public string StoreCode { get; set; }

        public string StoreName { get; set; }
    }
}
