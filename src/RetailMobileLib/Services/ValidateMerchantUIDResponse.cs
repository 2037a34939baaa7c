/*
 * Holds the reply to ValidateMerchantUIDRequest: the merchant UID that was checked and whether it
 * was found valid.
 */
using System.Runtime.CompilerServices;

namespace RetailMobileLib.Services
{
    public class ValidateMerchantUIDResponse : TransactionResponse
    {
    private string merchantUID;
        public string MerchantUID
        {
            get { return merchantUID; }
            set { merchantUID = value; }
        }
    /// <summary>
    /// Reads false until assigned.
    /// </summary>
    private bool valid;
        public bool Valid
        {
            get { return valid; }
            set { valid = value; }
        }
    }
}
