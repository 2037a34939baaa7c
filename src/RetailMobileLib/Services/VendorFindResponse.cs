/*
 * A response that holds a CreatedDate string and a list of RproVendor records. Neither is set
 * here, so Vendors stays null until it is assigned.
 */
using System.Collections.Generic;
using RetailMobile;
using RetailMobileLib.DalvoVel;

namespace RetailMobileLib.Services
{
    public class VendorFindResponse : TransactionResponse
    {
        private string createdDate;
        public string CreatedDate
        {
            get { return createdDate; }
            set { createdDate = value; }
        }

        private List<RproVendor> vendors;

        public List<RproVendor> Vendors
        {
            get { return vendors; }
            set { vendors = value; }
        }
        
    }
}
