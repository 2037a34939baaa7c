/*
 * A request typed to return DcsFindResponse, with one IfModifiedSince string stored as given.
 */
using RetailMobile;

namespace RetailMobileLib.Services
{
    public class DcsFindRequest : TransactionRequest<DcsFindResponse>
    {
        private string ifModifiedSince;
        public string IfModifiedSince
        {
            get { return ifModifiedSince; }
            set { ifModifiedSince = value; }
        }
    }
}
