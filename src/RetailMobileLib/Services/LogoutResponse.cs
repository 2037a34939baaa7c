/*
 * A response that adds LastUsedBy and LastUsedDate strings, both null unless set.
 */
using RetailMobile;

namespace RetailMobileLib.Services
{
    public class LogoutResponse : TransactionResponse
    {
        public string LastUsedBy { get; set; }
        public string LastUsedDate { get; set; }
    }
}
