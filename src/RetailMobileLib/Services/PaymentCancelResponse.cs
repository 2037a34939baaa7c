/*
 * Transaction response paired with PaymentCancelRequest, carrying back a single Payment.
 */
using RetailMobileLib.Localization;

namespace RetailMobileLib.Services {
	public class PaymentCancelResponse : TransactionResponse {
		private Payment payment;
		public Payment Payment {
			get { return this.payment; }
			set { this.payment = value; }
		}
	}
}
