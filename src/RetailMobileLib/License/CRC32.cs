/*
 * The CRC-32 checksum as a HashAlgorithm, for the licence key hashes: the Crc32.NET package's
 * algorithm under the name LicenseUtil uses.
 */
namespace RetailMobileLib.License
{
    public class CRC32 : Force.Crc32.Crc32Algorithm
    {
    }
}
