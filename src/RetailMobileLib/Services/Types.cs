/*
 * Gathers the string values that name dynamic views, view kinds, table cell kinds and table cell
 * fields, and defines two DynamicView subclasses that fix the view kind. Each value sits in a
 * public static string field, so callers use the field name and get the same text everywhere.
 * DynamicCustomView and DynamicTableView pass DynamicViewType.CUSTOM or DynamicViewType.TABLE to
 * the DynamicView constructor along with an id and label. Their parameterless constructors run the
 * base's parameterless constructor instead, so no type, id or label is passed. DynamicTableView
 * also holds the list of DynamicTableViewSection objects that make up the table.
 */
using System;
using System.Collections.Generic;

namespace RetailMobileLib.Services
{
    /// <summary>
    /// Keep the list of valid values for view ids in one place
    /// </summary>
    public class DynamicViewId
    {
        /// <summary>
        /// Each value is the field name rewritten in PascalCase without underscores, so
        /// CUSTOMER_DETAIL becomes "CustomerDetail" and SO_DETAIL becomes "SoDetail".
        /// </summary>
        public static string CUSTOMER_DETAIL = "CustomerDetail";
        public static string CUSTOMER_SEARCH = "CustomerSearch";
        public static string CUSTOMER_LIST = "CustomerList";
        /// <summary>
        /// EMAIL here has the same text, "Email", as DynamicTableViewCellType.EMAIL, so the bare
        /// string alone does not tell which group it came from.
        /// </summary>
        public static string EMAIL = "Email";
        public static string ITEM_DETAIL = "ItemDetail";
        public static string RECEIPT = "Receipt";
        public static string RECEIPT_DETAIL = "ReceiptDetail";
        public static string RECEIPT_ITEM = "ReceiptItem";
        public static string RECEIPT_LIST = "ReceiptList";
        public static string SO_DETAIL = "SoDetail";
        public static string SO_SEARCH = "SoSearch";
    }

    /// <summary>
    /// Keep the list of valid values for view types in one place
    /// </summary>
    public class DynamicViewType
    {
        /// <summary>
        /// CUSTOM and TABLE are the type values that the DynamicCustomView and DynamicTableView
        /// constructors send to DynamicView; neither of them passes DEFAULT.
        /// </summary>
        public static string DEFAULT = "Default";
        public static string CUSTOM = "Custom";
        public static string TABLE = "Table";
    }

    /// <summary>
    /// Keep the list of valid values for cell types in one place
    /// </summary>
    public class DynamicTableViewCellType
    {
        /// <summary>
        /// Cell type values follow the same PascalCase pattern as the view ids, with two
        /// exceptions: PHONE_US keeps both capitals ("PhoneUS"), and CHECKBOX gains an inner
        /// capital ("CheckBox").
        /// </summary>
        public static string SECTION = "Section";
        public static string EMAIL = "Email";
        public static string TEXT = "Text";
        public static string SERIAL_NO = "SerialNo";
        public static string DATE = "Date";
        public static string COMBO_BOX = "ComboBox";
        public static string SINGLE_SELECTION = "SingleSelection";
        public static string PHONE_US = "PhoneUS";
        public static string PHONE_INTL = "PhoneIntl";
        public static string PERCENT = "Percent";
        public static string NUMBER = "Number";
        public static string DECIMAL_NUMBER = "DecimalNumber";
        public static string NEG_DECIMAL_NUMBER = "NegDecimalNumber";
        public static string TITLES = "Titles";
        public static string COUNTRIES = "Countries";
        public static string CHECKBOX = "CheckBox";
        public static string SWITCH = "Switch";
        public static string ZIP = "Zip";
        public static string CURRENCY = "Currency";
        public static string STORE = "Store";
    }

    /// <summary>
    /// Keep the list of valid values for cell ids in one place
    /// </summary>
    public class DynamicTableViewCellId
    {
        /// <summary>
        /// Cell ids take the form Entity/Field, with Customer or Item before the slash and a field
        /// name after it. The part after the slash keeps its own casing (ARFlag, AUX1, CustId,
        /// Upc), so it cannot be derived from the constant name and must be matched character for
        /// character under ordinary string equality.
        /// </summary>
        public static string CUSTOMER_ACCEPTCHECKS = "Customer/AcceptChecks";
        public static string CUSTOMER_ADDRESS1 = "Customer/Address1";
        public static string CUSTOMER_ADDRESS2 = "Customer/Address2";
        public static string CUSTOMER_ADDRESS3 = "Customer/Address3";
        public static string CUSTOMER_ADDRESS4 = "Customer/Address4";
        public static string CUSTOMER_ADDRESS5 = "Customer/Address5";
        public static string CUSTOMER_ADDRESS6 = "Customer/Address6";
        public static string CUSTOMER_ALLOWEMAIL = "Customer/AllowEmail";
        public static string CUSTOMER_ALLOWPHONE = "Customer/AllowPhone";
        public static string CUSTOMER_ALLOWPOST = "Customer/AllowPost";
        public static string CUSTOMER_ALTERNATEID1 = "Customer/AlternateId1";
        public static string CUSTOMER_ALTERNATEID2 = "Customer/AlternateId2";
        public static string CUSTOMER_ARFLAG = "Customer/ARFlag";
        /// <summary>
        /// Customer carries AUX1 through AUX12, while the Item ids below stop at AUX8.
        /// </summary>
        public static string CUSTOMER_AUX1 = "Customer/AUX1";
        public static string CUSTOMER_AUX2 = "Customer/AUX2";
        public static string CUSTOMER_AUX3 = "Customer/AUX3";
        public static string CUSTOMER_AUX4 = "Customer/AUX4";
        public static string CUSTOMER_AUX5 = "Customer/AUX5";
        public static string CUSTOMER_AUX6 = "Customer/AUX6";
        public static string CUSTOMER_AUX7 = "Customer/AUX7";
        public static string CUSTOMER_AUX8 = "Customer/AUX8";
        public static string CUSTOMER_AUX9 = "Customer/AUX9";
        public static string CUSTOMER_AUX10 = "Customer/AUX10";
        public static string CUSTOMER_AUX11 = "Customer/AUX11";
        public static string CUSTOMER_AUX12 = "Customer/AUX12";
        public static string CUSTOMER_CHECKS = "Customer/Checks";
        public static string CUSTOMER_COMPANY = "Customer/Company";
        public static string CUSTOMER_COUNTRYNAME = "Customer/CountryName";
        public static string CUSTOMER_CUSTID = "Customer/CustId";
        public static string CUSTOMER_NOTES = "Customer/Notes";
        public static string CUSTOMER_DETAX = "Customer/Detax";
        public static string CUSTOMER_DISCPERC = "Customer/DiscPerc";
        public static string CUSTOMER_EMAIL = "Customer/Email";
        public static string CUSTOMER_FIRSTNAME = "Customer/FirstName";
        public static string CUSTOMER_INFO1 = "Customer/Info1";
        public static string CUSTOMER_INFO2 = "Customer/Info2";
        public static string CUSTOMER_LASTNAME = "Customer/LastName";
        public static string CUSTOMER_LASTSALEDATE = "Customer/LastSaleDate";
        public static string CUSTOMER_PHONE1 = "Customer/Phone1";
        public static string CUSTOMER_PHONE2 = "Customer/Phone2";
        public static string CUSTOMER_POSTALCODE = "Customer/PostalCode";
        public static string CUSTOMER_PRICELEVEL = "Customer/PriceLevel";
        public static string CUSTOMER_STORECREDIT = "Customer/StoreCredit";
        public static string CUSTOMER_TITLE = "Customer/Title";
        /// <summary>
        /// Customer UDF fields run from UDF1 to UDF8; Item has only UDF1 to UDF6.
        /// </summary>
        public static string CUSTOMER_UDF1 = "Customer/UDF1";
        public static string CUSTOMER_UDF2 = "Customer/UDF2";
        public static string CUSTOMER_UDF3 = "Customer/UDF3";
        public static string CUSTOMER_UDF4 = "Customer/UDF4";
        public static string CUSTOMER_UDF5 = "Customer/UDF5";
        public static string CUSTOMER_UDF6 = "Customer/UDF6";
        public static string CUSTOMER_UDF7 = "Customer/UDF7";
        public static string CUSTOMER_UDF8 = "Customer/UDF8";
        /// <summary>
        /// Item ids start here and are sorted alphabetically by field name. The Customer ids above
        /// are sorted the same way, except CUSTOMER_NOTES, which sits between CUSTID and DETAX.
        /// </summary>
        public static string ITEM_ALU = "Item/Alu";
        public static string ITEM_ATTRIB = "Item/Attrib";
        /// <summary>
        /// Item AUX ids use the same "AUX" spelling as the Customer ones and differ only in the
        /// prefix before the slash.
        /// </summary>
        public static string ITEM_AUX1 = "Item/AUX1";
        public static string ITEM_AUX2 = "Item/AUX2";
        public static string ITEM_AUX3 = "Item/AUX3";
        public static string ITEM_AUX4 = "Item/AUX4";
        public static string ITEM_AUX5 = "Item/AUX5";
        public static string ITEM_AUX6 = "Item/AUX6";
        public static string ITEM_AUX7 = "Item/AUX7";
        public static string ITEM_AUX8 = "Item/AUX8";
        public static string ITEM_BASEPRICE = "Item/BasePrice";
        public static string ITEM_COMPAREPRICE = "Item/ComparePrice";
        public static string ITEM_COST = "Item/Cost";
        public static string ITEM_DCSCODE = "Item/DcsCode";
        public static string ITEM_DESC1 = "Item/Desc1";
        public static string ITEM_DESC2 = "Item/Desc2";
        public static string ITEM_DESC3 = "Item/Desc3";
        public static string ITEM_DESC4 = "Item/Desc4";
        public static string ITEM_ITEMNO = "Item/ItemNo";
        public static string ITEM_ORIGPRICE = "Item/OrigPrice";
        public static string ITEM_PRICE = "Item/Price";
        public static string ITEM_QTY = "Item/Qty";
        public static string ITEM_SERIALMETHOD = "Item/SerialMethod";
        public static string ITEM_SIZE = "Item/Size";
        public static string ITEM_TAXCODE1 = "Item/TaxCode1";
        public static string ITEM_TAXCODE2 = "Item/TaxCode2";
        public static string ITEM_UDF1 = "Item/UDF1";
        public static string ITEM_UDF2 = "Item/UDF2";
        public static string ITEM_UDF3 = "Item/UDF3";
        public static string ITEM_UDF4 = "Item/UDF4";
        public static string ITEM_UDF5 = "Item/UDF5";
        public static string ITEM_UDF6 = "Item/UDF6";
        public static string ITEM_UPC = "Item/Upc";
        public static string ITEM_VENDORCODE = "Item/VendorCode";
    }

    /// <summary>
    /// Keeps a custom view definition
    /// </summary>
    [Serializable()]
    public class DynamicCustomView : DynamicView
    {
        // Constructor 
        public DynamicCustomView() { }

        // Constructor
        public DynamicCustomView(string id, string label) : base(DynamicViewType.CUSTOM, id, label) { }
    }

    /// <summary>
    /// Keeps a group of table cell definitions
    /// </summary>
    [Serializable()]
    public class DynamicTableView : DynamicView
    {
        // Constructor 
        public DynamicTableView() { }

        // Constructor
        public DynamicTableView(string id, string label, System.Collections.Generic.List<DynamicTableViewSection> sections) : base(DynamicViewType.TABLE, id, label)
        {
            // Stores the caller's list reference rather than a copy, so later additions or
            // removals on that list show up in Sections, and passing null leaves Sections null.
            Sections = sections;
        }

        /// <summary>
        /// A public field rather than a property, so any caller can replace it or set it to null;
        /// the parameterless constructor leaves it null until something assigns it.
        /// </summary>
        public List<DynamicTableViewSection> Sections;
    }
}
