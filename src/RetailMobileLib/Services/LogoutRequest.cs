/*
 * A request with no fields of its own, typed to return LogoutResponse.
 */
using RetailMobile;

namespace RetailMobileLib.Services
{
    public class LogoutRequest : TransactionRequest<LogoutResponse>
    {

    }
}
