/*
 * A request typed to return TaxFindResponse. It carries TaxArea and TaxCode strings, stored as
 * given with no checks or defaults here.
 */
using RetailMobile;

namespace RetailMobileLib.Services
{
    public class TaxFindRequest : TransactionRequest<TaxFindResponse>
    {
        private string taxArea;
        private string taxCode;

        public string TaxArea
        {
            get { return taxArea; }
            set { taxArea = value; }
        }

        public string TaxCode
        {
            get { return taxCode; }
            set { taxCode = value; }
        }

    }
}
