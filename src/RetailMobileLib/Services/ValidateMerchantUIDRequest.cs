/*
 * Asks whether a merchant UID is valid; its generic base type pairs it with
 * ValidateMerchantUIDResponse.
 */
using System.Runtime.CompilerServices;

namespace RetailMobileLib.Services
{
    public class ValidateMerchantUIDRequest : TransactionRequest<ValidateMerchantUIDResponse>
    {
    private string merchantUID;
        public string MerchantUID
        {
            get { return merchantUID; }
            set { merchantUID = value; }
        }
    }
}
