/*
 * Declares a response type with no members beyond those of TransactionResponse.
 */
using RetailMobile;


namespace RetailMobileLib.Services
{
    public class ChangePasswordResponse : TransactionResponse
    {
    }
}
