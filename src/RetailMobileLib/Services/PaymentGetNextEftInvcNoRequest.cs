/*
 * Transaction request with no data of its own, answered by PaymentGetNextEftInvcNoResponse.
 */
using RetailMobileLib.Localization;

namespace RetailMobileLib.Services {
	public class PaymentGetNextEftInvcNoRequest : TransactionRequest<PaymentGetNextEftInvcNoResponse> {
		public PaymentGetNextEftInvcNoRequest() {
		}
	}
}
