// Tests of the library's licence hashes (L5, inside LicenseUtil only: no key reaches the program's
// licence check) and licence allocation bookkeeping (L6).
using System.Linq;
using RetailMobileLib.License;
using RetailMobileLib.Services;
using Xunit;

namespace RetailMobileInv.Tests
{
    public class LibLicenseTests
    {
        /// <summary>
        /// Shared plaintext key for the hash tests; the mismatch cases change only its last
        /// character, from F to E.
        /// </summary>
        private const string Plain = "ABCD-0123-4567-89EF";

        [Fact]
        public void L5_Version3HashesVerifyWithTheirVersion()
        {
            const byte version = 5;
            string hash = LicenseUtil.ComputeHash3(Plain, version);

            // A version-3 hash is expected as four dash-separated groups of four lowercase hex
            // digits.
            Assert.Matches("^[0-9a-f]{4}(-[0-9a-f]{4}){3}$", hash);
            Assert.Equal(version, LicenseUtil.VerifyHash3(Plain, hash));
            // Verification ignores case and dashes on both sides, so a lowercase, dashless
            // plaintext and an uppercased, dashless hash still give version 5.
            Assert.Equal(version, LicenseUtil.VerifyHash3("abcd0123456789ef", hash.ToUpper().Replace("-", "")));
            // A plaintext that differs by one character gives 0 instead of the version.
            Assert.Equal(0, LicenseUtil.VerifyHash3("ABCD-0123-4567-89EE", hash));
        }

        [Fact]
        public void L5_Version2HashesVerifyWithTheirModules()
        {
            const byte modules = 3;
            string hash = LicenseUtil.ComputeHash2(Plain, modules);

            Assert.Equal(modules, LicenseUtil.VerifyHash2(Plain, hash));
            // Version-2 checking also ignores the case of both the plaintext and the hash.
            Assert.Equal(modules, LicenseUtil.VerifyHash2(Plain.ToLower(), hash.ToUpper()));
            // Unlike VerifyHash3, a mismatched plaintext here gives 128, not 0, while a null
            // plaintext gives 0.
            Assert.Equal(128, LicenseUtil.VerifyHash2("ABCD-0123-4567-89EE", hash));
            Assert.Equal(0, LicenseUtil.VerifyHash2(null, "0123-4567-89ab-cdef"));
        }

        [Theory]
        [InlineData("")]
        [InlineData("0123-4567-89ab-cdef-0")]
        [InlineData("0123-4567-89ab-cdeg")]
        public void L5_MalformedHashesAreRefused(string hash)
        {
            // For malformed hashes the two checks swap: VerifyHash3 gives 128 and VerifyHash2
            // gives 0. The malformed cases are an empty hash, a fifth group and a non-hex digit.
            // Results of the two checks therefore cannot be read alike.
            Assert.Equal(128, LicenseUtil.VerifyHash3(Plain, hash));
            Assert.Equal(0, LicenseUtil.VerifyHash2(Plain, hash));
        }

        [Fact]
        public void L5_HexHelpersRoundTrip()
        {
            // Hex output is lowercase, with two digits per byte and a leading zero, and parsing
            // accepts mixed case.
            Assert.Equal("000aff", LicenseUtil.ByteArrayToHexString(new byte[] { 0, 10, 255 }));
            Assert.Equal(new byte[] { 0, 10, 255 }, LicenseUtil.HexStringToByteArray("000aFF"));
        }

        [Fact]
        public void L6_DeviceAllocationsAreAddedCountedCheckedAndRemoved()
        {
            // The steps below run in order on one device list, so each assertion reflects every
            // call made before it.
            MerchantDevice md = new MerchantDevice { MerchantUID = "M1", CreatedDate = "2020" };
            md.AddDeviceAlloc("A", "Dev A", "Sales", 2);
            md.AddDeviceAlloc("B", "Dev B", "Sales", 2);
            // Re-adding device B keeps its first name, Dev B, and adds Sales 3. The identical call
            // after it adds nothing, so B's Sales 3 count stays 1.
            md.AddDeviceAlloc("B", "Renamed", "Sales", 3);
            md.AddDeviceAlloc("B", "Renamed", "Sales", 3);
            // An empty app name gives device C an entry with no allocations.
            md.AddDeviceAlloc("C", "Dev C", "", 1);
            string message;

            // Sales 2 counts devices A and B, Sales 3 counts only B, and a version never added
            // counts 0.
            Assert.Equal(new[] { 2, 1, 0 }, new[] { md.AllocCount("Sales", 2), md.DeviceAllocCount("Sales", 3), md.AllocCount("Sales", 4) });
            Assert.Equal(new[] { "Sales 2 2", "Sales 3 1" }, md.LicenseAllocCounts.Select(c => c.AppName + " " + c.AppVersion + " " + c.Qty));
            Assert.Equal("Dev B", md["B"].DeviceName);
            Assert.Equal(0, md["C"].AllocCount());
            Assert.Null(md["D"]);
            // A device's signature is its UID followed by the app name and version of each of its
            // allocations in order. The merchant's signature is MerchantUID then CreatedDate.
            Assert.Equal("BSales2Sales3 M12020", md["B"].ToSignatureString() + " " + md.ToSignatureString());

            Assert.True(md.DeviceLicenseAllocExists("A", "Dev A", "Sales", 2, out message));
            Assert.Null(message);
            // An empty device name skips the name check, while a different non-empty name fails
            // with its own message.
            Assert.True(md.DeviceLicenseAllocExists("A", "", "Sales", 2, out message));
            Assert.False(md.DeviceLicenseAllocExists("A", "Other", "Sales", 2, out message));
            Assert.Equal("Device name has changed.", message);
            Assert.False(md.DeviceLicenseAllocExists("A", "Dev A", "Sales", 3, out message));
            Assert.Equal("No device allocation found.", message);
            Assert.False(md.DeviceLicenseAllocExists("D", "Dev D", "Sales", 2, out message));
            Assert.Equal("No device allocation found.", message);

            md.DeviceAppRemove("B", "Sales", 3);
            md.DeviceLicenseRemove("A");
            // Removing B's Sales 3 leaves its Sales 2. DeviceLicenseRemove clears A's allocations
            // but keeps A in the list, so md["A"] is not null.
            Assert.Equal(new[] { 1, 0, 0 }, new[] { md.AllocCount("Sales", 2), md.AllocCount("Sales", 3), md["A"].AllocCount() });

            // Replacing A removes the old entry and appends the new one at the end, which gives
            // the order B, C, A.
            md.DeviceLicenseReplaceAdd(new DeviceLicenseAlloc { DeviceUID = "A", DeviceName = "New A" });
            Assert.Equal(new[] { "B", "C", "A" }, md.DeviceLicenseAllocs.Select(d => d.DeviceUID));
            Assert.Equal("New A", md["A"].DeviceName);

            // Reset clears the allocations and MerchantUID but leaves CreatedDate.
            md.Reset();
            Assert.Empty(md.DeviceLicenseAllocs);
            Assert.Null(md.MerchantUID);
            Assert.Equal("2020", md.CreatedDate);

            MerchantEnterpriseLicense mel = new MerchantEnterpriseLicense { MerchantUID = "M1" };
            mel.EnterpriseLicenses.Add(new EnterpriseLicense { AppName = "Sales", AppVersion = 2, Qty = "5" });
            mel.Reset();
            Assert.Empty(mel.EnterpriseLicenses);
            Assert.Null(mel.MerchantUID);
        }
    }
}
