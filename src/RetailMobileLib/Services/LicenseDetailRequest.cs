/*
 * Asks for the license details of one merchant; its generic base type pairs it with
 * LicenseDetailResponse.
 */
using System.Runtime.CompilerServices;

namespace RetailMobileLib.Services
{
    public class LicenseDetailRequest : TransactionRequest<LicenseDetailResponse>
    {
    private string merchantUID;
        public string MerchantUID
        {
            get { return merchantUID; }
            set { merchantUID = value; }
        }
    }
}
