using System;
using System.Security.Cryptography;
using System.Text;

namespace RetailMobileLib.License
{
    public class LicenseUtil
    {
        public LicenseUtil()
        {
        }

        #region V3

        /// <summary>
        ///  hashes a product key with a random salt carrying the version
        /// </summary>
        public static string ComputeHash3(string plainText, byte version)
        {
            plainText = plainText.Replace("-", "").ToLower();

            string rhash = ComputeHash3(plainText, "CRC32", null, version);
            rhash = String.Format("{0}-{1}-{2}-{3}", rhash.Substring(0, 4), rhash.Substring(4, 4), rhash.Substring(8, 4), rhash.Substring(12, 4));

            return rhash;
        }

        /// <returns> the version</returns>
        public static byte VerifyHash3(string plainText, string hashValue)
        {
            plainText = plainText.Replace("-", "").ToLower();
            hashValue = hashValue.Replace("-", "").ToLower();

            if (hashValue.Length < 16 || hashValue.Length % 2 == 1)
                return 128; //illegal

            foreach (char c in hashValue)
            {
                if ((c < '0' || c > '9') && (c < 'a' || c > 'f'))
                    return 128;
            }

            return VerifyHash3(plainText, "CRC32", hashValue);
        }

        /// <summary>
        /// This function takes a plain text string and generates
        /// a hash values using the specified hashing algorithm.
        /// </summary>
        /// <param name="plainText">
        /// Plaintext that nee to be hashed.
        /// </param>
        /// <param name="hashAlgorithm">
        /// Name of the hashing algorithm to use.
        /// The following hashing algorithms are supported: MD5, SHA1 and CRC32.
        /// </param>
        /// <param name="saltBytes">
        /// The original salt value, if it was generated outside this function.
        /// null, the function generates a 4-byte salt value.
        /// </param>
        /// <returns>
        /// <para>
        /// Hash value formatted as a hex string.
        /// </para>
        /// <para>
        /// Salt {4bytes} + original hash size  (md5 16, or sha)  = offset
        /// return byteHash (offset bytes + saltBytes (32 bits_ 4bytes)
        /// </para>
        /// </returns>
        public static string ComputeHash3(string plainText, string hashAlgorithm,
        byte[] saltBytes, byte version)
        {
            // If salt is not specified, generate it.
            if (saltBytes == null)
            {
                // Define salt size.
                int minSaltSize = 4;

                saltBytes = new byte[minSaltSize];

                // Initialize a random number generator.
                RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();

                // Fill the salt with cryptographically strong byte values.
                rng.GetNonZeroBytes(saltBytes);
            }

            // Convert plain text into a byte array.
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);

            // Allocate array, which will hold plain text and salt.
            byte[] plainTextWithSaltBytes =
                    new byte[plainTextBytes.Length + saltBytes.Length];

            // Copy plain text bytes into resulting array.
            int i;
            for (i = 0; i < plainTextBytes.Length; i++)
                plainTextWithSaltBytes[i] = plainTextBytes[i];

            // Append salt bytes to the resulting array.
            for (i = 0; i < saltBytes.Length; i++)
                plainTextWithSaltBytes[plainTextBytes.Length + i] = saltBytes[i];

            // Because we support multiple hashing algorithms, we must define
            // hash object as a common (abstract) base class. We will specify the
            // actual hashing algorithm class later during object creation.
            HashAlgorithm hash;

            // Make sure hashing algorithm name is specified.
            if (hashAlgorithm == null)
                hashAlgorithm = "";

            // Initialize appropriate hashing algorithm class.
            switch (hashAlgorithm.ToUpper())
            {
                case "SHA1":
                    hash = new SHA1Managed();
                    break;

                case "CRC32":
                    hash = new CRC32();
                    break;

                case "MD5":
                default:
                    hash = new MD5CryptoServiceProvider();
                    break;
            }

            // Compute hash value of our plain text with appended salt.
            byte[] hashBytes = hash.ComputeHash(plainTextWithSaltBytes);

            // Create array, which will hold hash and original salt bytes.
            byte[] hashWithSaltBytes = new byte[hashBytes.Length +
                                                saltBytes.Length];

            // Copy hash bytes into resulting array.
            for (i = 0; i < hashBytes.Length; i++)
                hashWithSaltBytes[i] = hashBytes[i];

            // Append salt bytes to the result.
            if (version > 0)
                saltBytes[0] = (byte)(saltBytes[0] ^ version);

            for (i = 0; i < saltBytes.Length; i++)
                hashWithSaltBytes[hashBytes.Length + i] = saltBytes[i];

            // Return the result.
            return ByteArrayToHexString(hashWithSaltBytes);
        }

        /// <summary>
        /// Hashes the plain text again with the salt taken from the given hex hash,
        /// trying every version that may be encoded into the first salt byte.
        /// </summary>
        /// <returns>
        /// the matching version (3 or above), 0 when no version matches,
        /// 128 when the hash value is too short.
        /// </returns>
        public static byte VerifyHash3(string plainText, string hashAlgorithm, string hashValue)
        {
            byte[] hashWithSaltBytes = HexStringToByteArray(hashValue);

            if (hashAlgorithm == null)
                hashAlgorithm = "";

            // Size of the bare hash for the chosen algorithm.
            int hashSizeInBits;
            switch (hashAlgorithm.ToUpper())
            {
                case "SHA1":
                    hashSizeInBits = 160;
                    break;

                case "SHA256":
                    hashSizeInBits = 256;
                    break;

                case "SHA384":
                    hashSizeInBits = 384;
                    break;

                case "SHA512":
                    hashSizeInBits = 512;
                    break;

                case "CRC32":
                    hashSizeInBits = 32;
                    break;

                default:
                    hashSizeInBits = 128;
                    break;
            }

            int hashSizeInBytes = hashSizeInBits / 8;
            if (hashWithSaltBytes.Length < hashSizeInBytes)
                return 128; //illegal

            // The salt follows the hash.
            byte[] saltBytes = new byte[hashWithSaltBytes.Length - hashSizeInBytes];
            for (int i = 0; i < saltBytes.Length; i++)
                saltBytes[i] = hashWithSaltBytes[hashSizeInBytes + i];

            byte encodedFirst = saltBytes[0];

            for (byte version = 3; version < 255; version++)
            {
                saltBytes[0] = (byte)(encodedFirst ^ version);
                string candidate = LicenseUtil.ComputeHash3(plainText, hashAlgorithm, saltBytes, version);

                if (hashValue.Equals(candidate))
                    return version;
            }

            return 0;
        }

        #endregion

        #region V2

        /// <summary>
        ///  hashes a product key with a random salt carrying the modules
        /// </summary>
        public static string ComputeHash2(string plainText, byte version)
        {
            plainText = plainText.Replace("-", "").ToLower();

            string rhash = ComputeHash2(plainText, "CRC32", null, version);
            rhash = String.Format("{0}-{1}-{2}-{3}", rhash.Substring(0, 4), rhash.Substring(4, 4), rhash.Substring(8, 4), rhash.Substring(12, 4));

            return rhash;
        }

        /// <returns> the version</returns>
        public static byte VerifyHash2(string plainText, string hashValue)
        {
            if (string.IsNullOrEmpty(plainText) || string.IsNullOrEmpty(hashValue))
                return 0;

            plainText = plainText.Replace("-", "").ToLower();
            hashValue = hashValue.Replace("-", "").ToLower();

            if (hashValue.Length < 16 || hashValue.Length % 2 == 1)
                return 0;   //illegal

            foreach (char c in hashValue)
            {
                if ((c < '0' || c > '9') && (c < 'a' || c > 'f'))
                    return 0;
            }

            return VerifyHash2(plainText, "CRC32", hashValue);
        }

        /// <summary>
        /// This function takes a plain text string and generates
        /// a hash values using the specified hashing algorithm.
        /// </summary>
        /// <param name="plainText">
        /// Plaintext that nee to be hashed.
        /// </param>
        /// <param name="hashAlgorithm">
        /// Name of the hashing algorithm to use.
        /// The following hashing algorithms are supported: MD5, SHA1 and CRC32.
        /// </param>
        /// <param name="saltBytes">
        /// The original salt value, if it was generated outside this function.
        /// null, the function generates  a 4-byte (32bits) salt value.
        /// </param>
        /// <param name="modules">0-15  modules flag encrypted into the  first salt bytes</param>
        /// <returns>
        /// <para>
        /// Hash value formatted as a hex string.
        /// </para>
        /// <para>
        /// Salt {4bytes} + original hash size  (md5 16, or sha)  = offset
        /// return byteHash (offset bytes + saltBytes (32 bits_ 4bytes)
        /// </para>
        /// </returns>
        public static string ComputeHash2(string plainText, string hashAlgorithm,
        byte[] saltBytes, byte modules)
        {
            // If salt is not specified, generate it.
            if (saltBytes == null)
            {
                // Define min salt size.
                int minSaltSize = 4;

                saltBytes = new byte[minSaltSize];

                // Initialize a random number generator.
                RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();

                // Fill the salt with cryptographically strong byte values.
                rng.GetNonZeroBytes(saltBytes);
            }

            // Convert plain text into a byte array.
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);

            // Allocate array, which will hold plain text and salt.
            byte[] plainTextWithSaltBytes = new byte[plainTextBytes.Length + saltBytes.Length];

            // Copy plain text bytes into resulting array.
            int i;
            for (i = 0; i < plainTextBytes.Length; i++)
                plainTextWithSaltBytes[i] = plainTextBytes[i];

            // Append salt bytes to the resulting array.
            for (i = 0; i < saltBytes.Length; i++)
                plainTextWithSaltBytes[plainTextBytes.Length + i] = saltBytes[i];

            // Because we support multiple hashing algorithms, we must define
            // hash object as a common (abstract) base class. We will specify the
            // actual hashing algorithm class later during object creation.
            HashAlgorithm hash;

            // Make sure hashing algorithm name is specified.
            if (hashAlgorithm == null)
                hashAlgorithm = "";

            // Initialize appropriate hashing algorithm class.
            switch (hashAlgorithm.ToUpper())
            {
                case "SHA1":
                    hash = new SHA1Managed();
                    break;

                case "CRC32":
                    hash = new CRC32();
                    break;

                case "MD5":
                default:
                    hash = new MD5CryptoServiceProvider();
                    break;
            }

            // Compute hash value of our plain text with appended salt.
            byte[] hashBytes = hash.ComputeHash(plainTextWithSaltBytes);

            // Create array, which will hold hash and original salt bytes.
            byte[] hashWithSaltBytes = new byte[hashBytes.Length + saltBytes.Length];

            // Copy hash bytes into resulting array.
            for (i = 0; i < hashBytes.Length; i++)
                hashWithSaltBytes[i] = hashBytes[i];

            // Append salt bytes to the result.
            if (modules > 0)
                saltBytes[0] = (byte)(saltBytes[0] ^ modules);

            for (i = 0; i < saltBytes.Length; i++)
                hashWithSaltBytes[hashBytes.Length + i] = saltBytes[i];

            // Return the result.
            return ByteArrayToHexString(hashWithSaltBytes);
        }

        /// <summary>
        /// Compares a hash of the specified plain text value to a given hash
        /// value. Plain text is hashed with the same salt value as the original
        /// hash.
        /// </summary>
        /// <param name="plainText">
        /// Plain text to be verified against the specified hash.
        /// </param>
        /// <param name="hashAlgorithm">
        /// Name of the hashing algorithm to use.
        /// </param>
        /// <param name="hashValue">
        /// Hex-encoded hash value produced by ComputeHash function. This value
        /// includes the original salt appended to it.
        /// </param>
        /// <returns>
        /// If computed hash mathes the specified hash the function return
        /// the module value. returns 128 for all other cases.
        /// </returns>
        public static byte VerifyHash2(string plainText, string hashAlgorithm, string hashValue)
        {
            // Convert hex-encoded hash value into a byte array.
            byte[] hashWithSaltBytes = HexStringToByteArray(hashValue);

            // Make sure that hashing algorithm name is specified.
            if (hashAlgorithm == null)
                hashAlgorithm = "";

            // Size of hash is based on the specified algorithm.
            int hashSizeInBits;
            switch (hashAlgorithm.ToUpper())
            {
                case "SHA1":
                    hashSizeInBits = 160;
                    break;

                case "SHA256":
                    hashSizeInBits = 256;
                    break;

                case "SHA384":
                    hashSizeInBits = 384;
                    break;

                case "SHA512":
                    hashSizeInBits = 512;
                    break;

                case "CRC32":
                    hashSizeInBits = 32;
                    break;

                default: // Must be MD5
                    hashSizeInBits = 128;
                    break;
            }

            int hashSizeInBytes = hashSizeInBits / 8;
            // Make sure that the specified hash value is long enough.
            if (hashWithSaltBytes.Length < hashSizeInBytes)
                return 128; //illegal

            // Allocate array to hold original salt bytes retrieved from hash.
            byte[] saltBytes =
                            new byte[hashWithSaltBytes.Length - hashSizeInBytes];

            // Copy salt from the end of the hash to the new array.
            for (int i = 0; i < saltBytes.Length; i++)
                saltBytes[i] = hashWithSaltBytes[hashSizeInBytes + i];

            byte cb = saltBytes[0];
            byte test;
            string expectedHashString;

            for (test = 1; test < 8; test++)
            {
                saltBytes[0] = (byte)(cb ^ test);
                expectedHashString = LicenseUtil.ComputeHash2(plainText, hashAlgorithm, saltBytes, test);

                // If both hash values are the same, we got a plain text match!
                if (hashValue == expectedHashString)
                    return test;
                // Plain text does not match the hash.
            }

            return 128;
        }

        #endregion


        #region - General utils

        /// <summary>
        /// restore a byte array from its hex representation
        /// </summary>
        /// <param name="hexString">A must be of pair number</param>
        /// <returns></returns>
        public static byte[] HexStringToByteArray(String hexString)
        {
            int NumberChars = hexString.Length;
            byte[] bytes = new byte[NumberChars / 2];

            for (int i = 0; i < NumberChars; i += 2)
            {
                bytes[i / 2] = Convert.ToByte(hexString.Substring(i, 2), 16);
            }

            return bytes;
        }

        /// <summary>
        /// converts a byte array into the Hex representation
        /// </summary>
        public static string ByteArrayToHexString(byte[] bytes)
        {
            String hex = String.Empty;

            foreach (byte b in bytes)
                hex += b.ToString("x2").ToLower();

            return hex;
        }

        #endregion

        #region -  Configured stuff

        public static string publicDsaKey_v3 = @"<DSAKeyValue><P>qjKBzRznndq6Qi0APvFepm1rIEc/6KVid7w+09f7lFfaevc5U4+PKC9gnsKQGbVEONHFM5j3FHfRZIyK1z0h9w==</P><Q>ssuvP6OTyh8WITsFbuo163IurNk=</Q><G>L2LMYRk0aaAfU+5fh+eVJE4fX8A+S2niUwjHYaXWIFmMJ0ksa6TMmdTe8bmo+qLFIxOnjUKH4CoNtat0AFfeKA==</G><Y>DZTTPk3mlA7dN24SBNVn9IqVHoQiE8OTxekb7g/VwpkZDD4lNp2i+zE8AE/pgVVF6qVB8kiUpJI/Lkcct6y4ZQ==</Y><J>87BZXxYBu6ORsro4QS22aLqNOMSfX/qAgIspa9/yjZ4usFqwK/YCANjiL+Y=</J><Seed>E3xA4fDV6nrHTtkjYFsTB1fxoU8=</Seed><PgenCounter>Bw==</PgenCounter></DSAKeyValue>";

        #endregion

    }
}
