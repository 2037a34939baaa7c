/*
 * Holds the reply to AdminContactFindRequest: the merchant UID and the admin Contact found for it.
 */
using System.Runtime.CompilerServices;

namespace RetailMobileLib.Services
{
    public class AdminContactFindResponse : TransactionResponse
    {
    private string merchantUID;
        public string MerchantUID
        {
            get { return merchantUID; }
            set { merchantUID = value; }
        }
    /// <summary>
    /// Stays null until something assigns it.
    /// </summary>
    private Contact adminContact;
        public Contact AdminContact
        {
            get { return adminContact; }
            set { adminContact = value; }
        }
    }
}
