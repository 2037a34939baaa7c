/*
 * Holds the reply to LicenseDetailRequest: the merchant UID, a last-update value kept as text, and
 * the merchant's enterprise licenses.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace RetailMobileLib.Services
{
    public class LicenseDetailResponse : TransactionResponse
    {
    private string merchantUID;
        public string MerchantUID
        {
            get { return merchantUID; }
            set { merchantUID = value; }
        }
    private string lastUpdate;
        public string LastUpdate
        {
            get { return lastUpdate; }
            set { lastUpdate = value; }
        }

    /// <summary>
    /// The setter keeps a reference to the caller's list, so later changes to that list show
    /// through this property; null until assigned.
    /// </summary>
    private List<EnterpriseLicense> enterpriseLicenses;
        public List<EnterpriseLicense> EnterpriseLicenses
        {
            get { return enterpriseLicenses; }
            set { enterpriseLicenses = value; }
        }
    }
}
