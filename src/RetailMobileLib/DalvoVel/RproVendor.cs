/*
 * Holds a vendor's code and name as two independently settable strings.
 */
namespace RetailMobileLib.DalvoVel
{
    public class RproVendor
    {
        public string VendorCode { get; set; }

        public string VendorName { get; set; }
    }
}
