/*
 * One inventory item as the local inventory database and the store server hand it over. Prices,
 * cost and quantity are kept as the text they are stored in; the *Localized properties format
 * them for display with the current currency and quantity formats.
 */
using System;
using RetailMobileLib.Localization;
using RetailMobileLib.Services;

namespace RetailMobileLib.DalvoVel
{
    /// <summary>
    /// Every value except SerialMethod and HasImage is kept as plain text. Nothing here parses or
    /// checks them. Formatting happens only when a *Localized property is read.
    /// </summary>
    [Serializable]
    public class RproItem : DynamicObject
    {
        /// <summary>
        /// Used by ImageUrl to build the image path, so it must be set for an item whose HasImage
        /// is true.
        /// </summary>
        private string itemSid;
        private string itemNo;
        private string alu;
        private string upc;
        private string desc1;
        private string desc2;
        private string desc3;
        private string desc4;
        private string attrib;
        private string size;
        /// <summary>
        /// Raw price text. PriceLocalized formats it on each read.
        /// </summary>
        private string price;
        private string origPrice;
        private string basePrice;
        private string comparePrice;
        /// <summary>
        /// Raw quantity text, formatted by QtyLocalized together with qtyDecimals.
        /// </summary>
        private string qty;
        private string cost;
        private string taxCode1;
        private string taxCode2;
        private string commCode;
        private string styleSid;
        private string vendorCode;
        private string dcsCode;
        private string kitType;
        private string schedNo;
        private string maxDiscPerc1;
        private string maxDiscPerc2;
        /// <summary>
        /// Read only together with qty, so the decimal count of this item decides how its quantity
        /// is shown.
        /// </summary>
        private string qtyDecimals;
        private string pkgQty;
        private string allowSub;
        private string printItem;
        private string printPrice;
        private RproItemSerialMethod serialMethod;
        /// <summary>
        /// Decides whether ImageUrl is a path or null.
        /// </summary>
        private bool hasImage;

        public RproItem()
        {
        }

        /// <summary>
        /// Sets only the item number. The other strings stay null, hasImage is false and
        /// serialMethod keeps its enum default.
        /// </summary>
        public RproItem(string itemNo)
        {
            this.itemNo = itemNo;
        }

        public string ItemSid
        {
            get { return itemSid; }
            set { itemSid = value; }
        }

        public string ItemNo
        {
            get { return itemNo; }
            set { itemNo = value; }
        }

        public string Alu
        {
            get { return alu; }
            set { alu = value; }
        }

        public string Upc
        {
            get { return upc; }
            set { upc = value; }
        }

        public string Desc1
        {
            get { return desc1; }
            set { desc1 = value; }
        }

        public string Desc2
        {
            get { return desc2; }
            set { desc2 = value; }
        }

        public string Desc3
        {
            get { return desc3; }
            set { desc3 = value; }
        }

        public string Desc4
        {
            get { return desc4; }
            set { desc4 = value; }
        }

        public string Attrib
        {
            get { return attrib; }
            set { attrib = value; }
        }

        public string Size
        {
            get { return size; }
            set { size = value; }
        }

        /// <summary>
        /// The four price properties and Cost each have a *Localized counterpart. Setting the raw
        /// text changes what that counterpart returns on its next read.
        /// </summary>
        public string Price
        {
            get { return price; }
            set { price = value; }
        }

        public string OrigPrice
        {
            get { return origPrice; }
            set { origPrice = value; }
        }

        public string BasePrice
        {
            get { return basePrice; }
            set { basePrice = value; }
        }

        public string ComparePrice
        {
            get { return comparePrice; }
            set { comparePrice = value; }
        }

        /// <summary>
        /// Text as stored, not a number. Code that needs arithmetic must parse it itself.
        /// </summary>
        public string Qty
        {
            get { return qty; }
            set { qty = value; }
        }

        public string Cost
        {
            get { return cost; }
            set { cost = value; }
        }

        public string TaxCode1
        {
            get { return taxCode1; }
            set { taxCode1 = value; }
        }

        public string TaxCode2
        {
            get { return taxCode2; }
            set { taxCode2 = value; }
        }

        public string CommCode
        {
            get { return commCode; }
            set { commCode = value; }
        }

        public string StyleSid
        {
            get { return styleSid; }
            set { styleSid = value; }
        }

        public string VendorCode
        {
            get { return vendorCode; }
            set { vendorCode = value; }
        }

        public string DcsCode
        {
            get { return dcsCode; }
            set { dcsCode = value; }
        }

        public string KitType
        {
            get { return kitType; }
            set { kitType = value; }
        }

        public string SchedNo
        {
            get { return schedNo; }
            set { schedNo = value; }
        }

        public string MaxDiscPerc1
        {
            get { return maxDiscPerc1; }
            set { maxDiscPerc1 = value; }
        }

        public string MaxDiscPerc2
        {
            get { return maxDiscPerc2; }
            set { maxDiscPerc2 = value; }
        }

        public string QtyDecimals
        {
            get { return qtyDecimals; }
            set { qtyDecimals = value; }
        }

        public string PkgQty
        {
            get { return pkgQty; }
            set { pkgQty = value; }
        }

        public string AllowSub
        {
            get { return allowSub; }
            set { allowSub = value; }
        }

        public string PrintItem
        {
            get { return printItem; }
            set { printItem = value; }
        }

        public string PrintPrice
        {
            get { return printPrice; }
            set { printPrice = value; }
        }

        public RproItemSerialMethod SerialMethod
        {
            get { return serialMethod; }
            set { serialMethod = value; }
        }

        /// <summary>
        /// Set from outside. Nothing in this class derives it from itemSid.
        /// </summary>
        public bool HasImage
        {
            get { return hasImage; }
            set { hasImage = value; }
        }

        /// <summary>
        /// Path of the item's image below the store server's address, or null when it has none.
        /// </summary>
        public string ImageUrl
        {
            // The ?? guard keeps EscapeDataString, which throws on null, from failing when
            // HasImage is true but no sid is set. The sid is escaped so that reserved characters
            // stay in one path segment. For example, "A B/1" gives "image/A%20B%2F1".
            get { return hasImage ? "image/" + Uri.EscapeDataString(itemSid ?? "") : null; }
        }

        public string PriceLocalized
        {
            // Not cached. Each read formats the current price text with the current currency
            // format.
            get { return Localizer.ToLocalCurrency(price); }
        }

        public string OrigPriceLocalized
        {
            get { return Localizer.ToLocalCurrency(origPrice); }
        }

        public string BasePriceLocalized
        {
            get { return Localizer.ToLocalCurrency(basePrice); }
        }

        public string ComparePriceLocalized
        {
            get { return Localizer.ToLocalCurrency(comparePrice); }
        }

        public string CostLocalized
        {
            get { return Localizer.ToLocalCurrency(cost); }
        }

        public string QtyLocalized
        {
            // Passes the item's own decimal count, so two items with the same qty text may show it
            // differently.
            get { return Localizer.ToLocalQty(qty, qtyDecimals); }
        }
    }
}
