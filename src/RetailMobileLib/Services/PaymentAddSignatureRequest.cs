/*
 * Transaction request whose reply type is PaymentAddSignatureResponse; its only data is one
 * Payment.
 */
using RetailMobileLib.Localization;

namespace RetailMobileLib.Services {
	public class PaymentAddSignatureRequest : TransactionRequest<PaymentAddSignatureResponse> {

		private Payment payment;
		public Payment Payment {
			get { return this.payment; }
			set { this.payment = value; }
		}
	}
}
