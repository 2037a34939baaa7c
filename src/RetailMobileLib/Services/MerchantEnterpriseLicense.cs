/*
 * Plain data holders for a merchant's enterprise licences and per-application licence allocation.
 * MerchantEnterpriseLicense keeps one list instance for its whole life. The property hands out
 * that same instance, and Reset empties it in place along with the identifier fields.
 * EnterpriseLicense and LicenseAlloc are marked serialisable, and LicenseAlloc can reduce itself
 * to a name-plus-version string.
 */
using System;
using System.Collections.Generic;
using RetailMobileLib.Util;

namespace RetailMobileLib.Services
{
    public class LicenseAllocSummary
    {
        public int TotalQty;
        public int AllocQty;
        private string _retrieveDate;

        private string _appName;
        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        private int _appVersion;
        public int AppVersion
        {
            get { return _appVersion; }
            set { _appVersion = value; }
        }

        public string RetrieveDate
        {
            get { return this._retrieveDate; }
        }

        public LicenseAllocSummary()
        {
            // The timestamp is fixed once, at construction, in local time and formatted with the
            // shared DateTimeUtil pattern; with no setter, it records when this summary object was
            // created.
            _retrieveDate = DateTime.Now.ToString(DateTimeUtil.DateTimeFormat);
        }
    }

    public class MerchantEnterpriseLicense
    {
        private List<EnterpriseLicense> enterpriseLicenses;

        public string MerchantUID { get; set; }

        public string LastEnterpriseLicenseUpdate { get; set; }

        public List<EnterpriseLicense> EnterpriseLicenses
        {
            // Returns the live list rather than a copy, so callers that add or remove entries
            // change this object's state.
            get { return this.GetEnterpriseLicenses(); }
        }

        public MerchantEnterpriseLicense()
        {
            this.enterpriseLicenses = new List<EnterpriseLicense>();
        }

        public void Reset()
        {
            this.MerchantUID = null;
            this.LastEnterpriseLicenseUpdate = null;
            // Clears the existing list instead of replacing it, so references obtained earlier
            // through EnterpriseLicenses see it emptied too.
            this.EnterpriseLicenses.Clear();
        }

        private List<EnterpriseLicense> GetEnterpriseLicenses()
        {
            return this.enterpriseLicenses;
        }
    }

    [Serializable]
    public class EnterpriseLicense
    {
        public string AppName { get; set; }

        public Int32 AppVersion { get; set; }

        /// <summary>
        /// Quantity is kept as text here, unlike the integer Qty of LicenseAllocCount.
        /// </summary>
        public string Qty { get; set; }

        public string StartDate { get; set; }

        public string EndDate { get; set; }
    }

    public class LicenseAllocCount
    {
        private string _appName;
        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        private int _appVersion;
        public int AppVersion
        {
            get { return _appVersion; }
            set { _appVersion = value; }
        }

        private int _qty;
        public int Qty
        {
            get { return _qty; }
            set { _qty = value; }
        }
    }

    [Serializable]
    public class LicenseAlloc
    {
        private string _appName;
        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        private int _appVersion;
        public int AppVersion
        {
            get { return _appVersion; }
            set { _appVersion = value; }
        }

        public string ToSignatureString()
        {
            // Concatenates with no separator: AppName "POS" and version 3 give "POS3", and a null
            // AppName contributes nothing, giving "3".
            return this.AppName + this.AppVersion;
        }
    }

}
