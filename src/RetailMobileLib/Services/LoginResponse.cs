/*
 * A response that adds one Sysadmin flag to TransactionResponse; it is false unless set.
 */
using RetailMobile;


namespace RetailMobileLib.Services
{
    public class LoginResponse : TransactionResponse
    {
        public bool Sysadmin { get; set; }
    }
}
