/*
 * Passes PaymentGiftCardAddValueResponse as the TransactionRequest type argument and adds only a
 * settable Payment property.
 */
namespace RetailMobileLib.Services
{
    public class PaymentGiftCardAddValueRequest:TransactionRequest<PaymentGiftCardAddValueResponse>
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
