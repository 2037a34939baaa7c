/*
 * Transaction request whose reply type is PaymentGetDetailsResponse; its only data is one Payment.
 */
using RetailMobileLib.Localization;

namespace RetailMobileLib.Services {
	public class PaymentGetDetailsRequest : TransactionRequest<PaymentGetDetailsResponse> {
		private Payment payment;
		public Payment Payment {
			get { return this.payment; }
			set { this.payment = value; }
		}
	}
}
