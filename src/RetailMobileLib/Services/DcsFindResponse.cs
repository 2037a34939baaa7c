/*
 * A response that holds a CreatedDate string and a list of RproDcs records. Neither is set here,
 * so Dcss stays null until it is assigned.
 */
using System.Collections.Generic;
using RetailMobile;
using RetailMobileLib.DalvoVel;

namespace RetailMobileLib.Services
{
    public class DcsFindResponse : TransactionResponse
    {
        private string createdDate;

        public string CreatedDate
        {
            get { return createdDate; }
            set { createdDate = value; }
        }

        private List<RproDcs> dcss;

        public List<RproDcs> Dcss
        {
            get { return dcss; }
            set { dcss = value; }
        }

    }
}
