/*
 * Defines a find request that carries only a merchant identifier and, through its generic base,
 * names the response type it expects. It also defines that response, which holds a merchant
 * identifier, a last-update string and a list of license allocation summaries.
 */
using System;
using System.Collections.Generic;

namespace RetailMobileLib.Services
{
    public class EnterpriseAllocationsFindRequest : TransactionRequest<EnterpriseAllocationsFindResponse>
    {
        private String p_MerchantUID;
        public String MerchantUID
        {
            get { return p_MerchantUID; }
            set { p_MerchantUID = value; }
        }
    }

    public class EnterpriseAllocationsFindResponse : TransactionResponse
    {
        private String p_MerchantUID;
        private String p_LastUpdate;
        private List<LicenseAllocSummary> p_LicenseAllocSummaries;

        public EnterpriseAllocationsFindResponse()
        {
            // Starts the list empty rather than null so summaries can be added at once, though the
            // public setter can still replace it, even with null.
            this.LicenseAllocSummaries = new List<LicenseAllocSummary>();
        }

        public String MerchantUID
        {
            get { return p_MerchantUID; }
            set { p_MerchantUID = value; }
        }

        public String LastUpdate
        {
            get { return p_LastUpdate; }
            set { p_LastUpdate = value; }
        }
        public List<LicenseAllocSummary> LicenseAllocSummaries
        {
            get { return p_LicenseAllocSummaries; }
            set { p_LicenseAllocSummaries = value; }
        }
    }
}
