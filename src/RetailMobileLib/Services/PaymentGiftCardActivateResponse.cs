/*
 * Extends TransactionResponse with a single settable Payment property for the activation result.
 */
namespace RetailMobileLib.Services
{
    public class PaymentGiftCardActivateResponse:TransactionResponse
    {
        #region Payment
        Payment _payment;
        public Payment Payment
        {
            get { return _payment; }
            set { _payment = value; }
        }
        #endregion
    }
}
