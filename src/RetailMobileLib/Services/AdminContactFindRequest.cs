/*
 * Carries one merchant UID as a request whose generic base type pairs it with
 * AdminContactFindResponse.
 */
using System.Runtime.CompilerServices;

namespace RetailMobileLib.Services
{
    public class AdminContactFindRequest : TransactionRequest<AdminContactFindResponse>
    {
    private string merchantUID;
        public string MerchantUID
        {
            get { return merchantUID; }
            set { merchantUID = value; }
        }
    }
}
