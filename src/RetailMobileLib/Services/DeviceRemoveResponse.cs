/*
 * Holds the reply to DeviceRemoveRequest: the merchant UID and a flag for whether the removal took
 * place.
 */
using System.Runtime.CompilerServices;

namespace RetailMobileLib.Services
{
    public class DeviceRemoveResponse : TransactionResponse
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
    private bool removed;
        public bool Removed
        {
            get { return removed; }
            set { removed = value; }
        }
    }
}
