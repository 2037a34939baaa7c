/*
 * A request typed to return VendorFindResponse, with one IfModifiedSince string stored as given.
 */
using RetailMobile;


namespace RetailMobileLib.Services
{
    public class VendorFindRequest : TransactionRequest<VendorFindResponse>
    {
        private string ifModifiedSince;
        public string IfModifiedSince
        {
            get { return ifModifiedSince; }
            set { ifModifiedSince = value; }
        }
    }
}
