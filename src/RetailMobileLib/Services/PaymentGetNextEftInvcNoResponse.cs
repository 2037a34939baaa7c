/*
 * Transaction response whose only data is the EftInvcNo string returned for
 * PaymentGetNextEftInvcNoRequest.
 */
using RetailMobileLib.Localization;

namespace RetailMobileLib.Services {
	public class PaymentGetNextEftInvcNoResponse : TransactionResponse {
		private string eftInvcNo;
		public string EftInvcNo {
			get { return this.eftInvcNo; }
			set { this.eftInvcNo = value; }
		}
	}
}
