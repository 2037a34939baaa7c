/*
 * A response that holds a single RproTax record rather than a list; the record is null until set.
 */
using RetailMobile;
using RetailMobileLib.DalvoVel;

namespace RetailMobileLib.Services
{
    public class TaxFindResponse : TransactionResponse
    {
        private RproTax tax;

        public RproTax Tax
        {
            get { return tax; }
            set { tax = value; }
        }
    }
}
