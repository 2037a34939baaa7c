/*
 * A response that holds a list of StoreQty entries.
 */
using System.Collections.Generic;
using RetailMobile;

namespace RetailMobileLib.Services
{
    public class StoreQtyFindResponse : TransactionResponse
    {
        private List<StoreQty> storeQtys;

        public List<StoreQty> StoreQtys
        {
            get { return storeQtys; }
            set { storeQtys = value; }
        }
        
      /// <summary>
      /// StoreQtys starts empty, so a response with no results has zero entries rather than null.
      /// </summary>
      public StoreQtyFindResponse() : base()
        {
            StoreQtys = new List<StoreQty>();
        }
    }
}
