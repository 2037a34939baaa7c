/*
 * Holds one price-level row for an item as three plain string properties; each setter stores the
 * value exactly as given, with no parsing, trimming or validation.
 */
namespace RetailMobileLib.DalvoVel
{
    public class RproPriceLevel
    {
        #region ItemSid
        string _itemSid;
        public string ItemSid
        {
            get { return _itemSid; }
            set { _itemSid = value; }
        }
        #endregion

        #region PriceLevel
        string _priceLevel;
        public string PriceLevel
        {
            get { return _priceLevel; }
            set { _priceLevel = value; }
        }
        #endregion

        #region Price
        /// <summary>
        /// Price is kept as text rather than a number, so it must be converted before any
        /// arithmetic.
        /// </summary>
        string _price;
        public string Price
        {
            get { return _price; }
            set { _price = value; }
        }
        #endregion
    }
}
