/*
 * A response type holding a merchant identifier and a list of EnterpriseLicense entries, alongside
 * whatever its TransactionResponse base provides.
 */
using System;
using System.Collections.Generic;

namespace RetailMobileLib.Services
{
    public class EnterpriseLicensesFindResponse : TransactionResponse
    {
        private string p_MerchantUID;
        private List<EnterpriseLicense> p_EnterpriseLicenses;

        public EnterpriseLicensesFindResponse()
        {
            // The list begins empty after construction, so callers can add to it without a null
            // check, but the setter may swap it out.
            this.EnterpriseLicenses = new List<EnterpriseLicense>();
        }

        public String MerchantUID
        {
            get { return p_MerchantUID; }
            set { p_MerchantUID = value; }
        }

        public List<EnterpriseLicense> EnterpriseLicenses
        {
            get { return p_EnterpriseLicenses; }
            set { p_EnterpriseLicenses = value; }
        }
    }
}
