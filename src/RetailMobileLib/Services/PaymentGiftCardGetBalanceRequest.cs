/*
 * Transaction request whose reply type is PaymentGiftCardGetBalanceResponse; its only data is one
 * Payment.
 */
using RetailMobileLib.Localization;

namespace RetailMobileLib.Services {
	public class PaymentGiftCardGetBalanceRequest : TransactionRequest<PaymentGiftCardGetBalanceResponse> {
		private Payment payment;
		public Payment Payment {
			get { return this.payment; }
			set { this.payment = value; }
		}
	}
}
