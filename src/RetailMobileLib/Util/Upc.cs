/*
 * Normalizes a scanned code to a 13-digit string. A 7- or 8-digit UPC-E is first cut to its six
 * body digits and expanded to 11 digits, and any result shorter than 12 digits is left-padded to
 * 12 and given a computed check digit. A 12-digit code is prefixed with a zero, a 13-digit one is
 * returned unchanged, and a longer one has its leading zeros normalized. Null comes back for null
 * or empty input, a non-digit UPC-E selector, or a non-digit in a code that gets a checksum.
 */
using System;
using System.Text;

namespace RetailMobileLib.Util
{
	/// <summary>
	/// Methods to help with UPC.
	/// </summary>
	public class Upc
	{
		/// <summary>
		/// Modification of Microsoft sample code to convert a scanner-
		/// input string containing a UPC into a standard 13-digit UPC-A.
		///
		/// Accepts all of the common UPC formats:
		///
		/// To format a standard 17-digit UPC-A "barcode" (a "1" + 11-digit
		///	UPC-A + 5-digit price/quantity) prefix with a "0".  To format a
		///	UPC-A without a checksum, left-pad with a "0".  The check digit
		///	is then calculated and appended.
		///
		/// UPC-E's must be 8 digits.
		/// </summary>
		/// <param name="id">The Upc to convert</param>
		/// <returns>UpcA</returns>
		public static string ToUpcA(string id)
		{
			if (String.IsNullOrEmpty(id))
				return null;

			// Starts with the "0" number-system digit. Each UPC-E case appends ten characters,
			// giving 11 digits, and the capacity of 11 is only the initial size.
			StringBuilder holder = new StringBuilder("0", 11);

			// Check for any sort of UPC-E:
			if (id.Length == 7)  // Missing 1st digit? Drop the check digit.
			{
				// Treats seven characters as a UPC-E without its leading digit and drops the
				// trailing check digit, so "4252614" becomes "425261".
				id = id.Substring(0, 6);
			}
			else if (id.Length == 8 && id[0] == '0')
			{
				// Drops the leading zero and the trailing check digit, so "04252614" becomes
				// "425261". An 8-digit code that starts with anything else skips the expansion and
				// goes to the short UPC-A path.
				id = id.Substring(1, 6);  // Remove the unnecessary extra byte.
			}

			// At this point, id[0] refers to the Magic Digit!
			if (id.Length == 6)
			{
				// Convert from UPC-E to UPC-A
				switch (id[5] - '0')
				{
					// The sixth digit selects where the zeros go. Selectors 0 to 2 keep two
					// digits, insert the selector followed by "0000", and then add the last three
					// digits.
					case 0:
						id = holder.Append(id[0]).Append(id[1]).Append("00000").Append(id[2]).Append(id[3]).Append(id[4]).ToString();
						break;
					case 1:
						// For "425261" this yields "0" + "42" + "10000" + "526" = "04210000526".
						id = holder.Append(id[0]).Append(id[1]).Append("10000").Append(id[2]).Append(id[3]).Append(id[4]).ToString();
						break;
					case 2:
						id = holder.Append(id[0]).Append(id[1]).Append("20000").Append(id[2]).Append(id[3]).Append(id[4]).ToString();
						break;
					case 3:
						// Selectors 3 and 4 move the zero run one or two places to the right.
						id = holder.Append(id[0]).Append(id[1]).Append(id[2]).Append("00000").Append(id[3]).Append(id[4]).ToString();
						break;
					case 4:
						id = holder.Append(id[0]).Append(id[1]).Append(id[2]).Append(id[3]).Append("00000").Append(id[4]).ToString();
						break;
					case 5:
						// Selectors 5 to 9 keep all five body digits and end with "0000" followed
						// by the selector digit itself.
						id = holder.Append(id[0]).Append(id[1]).Append(id[2]).Append(id[3]).Append(id[4]).Append("00005").ToString();
						break;
					case 6:
						id = holder.Append(id[0]).Append(id[1]).Append(id[2]).Append(id[3]).Append(id[4]).Append("00006").ToString();
						break;
					case 7:
						id = holder.Append(id[0]).Append(id[1]).Append(id[2]).Append(id[3]).Append(id[4]).Append("00007").ToString();
						break;
					case 8:
						id = holder.Append(id[0]).Append(id[1]).Append(id[2]).Append(id[3]).Append(id[4]).Append("00008").ToString();
						break;
					case 9:
						id = holder.Append(id[0]).Append(id[1]).Append(id[2]).Append(id[3]).Append(id[4]).Append("00009").ToString();
						break;
					default:
						// Only the selector is checked here, and the other five characters are
						// validated by the checksum loop below.
						return null;
				}
			}

			// At this point, we should have a 12-digit UPC-A!
			if (id.Length < 12)
			{
				// Padding to 12 puts a zero at index 0 for an 11-digit code, so the first real
				// digit falls at index 1.
				id = id.PadLeft(12, '0');
				int checkSum = 0;
				for (int i = 0; i < 12; i++)
				{
					int digit = id[i] - '0';
					if (digit < 0 || digit > 9) return null;
					// Even table rows give the digit itself and odd rows give three times the
					// digit. For "004210000526" the sum is 4+6+1+15+2+18 = 46.
					checkSum += upcPartialChecksumDigit[i][digit];
				}
				char lastChar = '0';
				checkSum %= 10;
				if (checkSum > 0)
					lastChar += (char)(10 - checkSum);
				id = id + lastChar;
			}
			else if (id.Length == 12)
			{
				// A 12-digit code is taken as already carrying its check digit, which is not
				// verified.
				id = '0' + id;
			}
			else if (id.Length > 13)
			{
				// Strips the leading zeros and pads back to 13. PadLeft never shortens, so if more
				// than 13 significant digits remain, the longer string is returned.
				id = id.TrimStart(new char[] { '0' }).PadLeft(13, '0');
			}
			return id;
		}

		/// <summary>
		/// Array of UPC partial checksum values. This table was copied from an
		/// Intermec SDK sample.  Note that the odds and even columns are
		/// distinct.  It's a bit unusual that half of the digits have unique
		/// checksum values and the other half have duplicate checksum values.
		/// </summary>
		protected static int[][] upcPartialChecksumDigit = new int[][] 
		{ 
			new int [] { 0,  1,  2,  3,  4,  5,  6,  7,  8,  9},  // even column
			new int [] { 0,  3,  6,  9, 12, 15, 18, 21, 24, 27},  // odd column
			new int [] { 0,  1,  2,  3,  4,  5,  6,  7,  8,  9},  // even column
			new int [] { 0,  3,  6,  9, 12, 15, 18, 21, 24, 27},  // odd column
			new int [] { 0,  1,  2,  3,  4,  5,  6,  7,  8,  9},  // even column
			new int [] { 0,  3,  6,  9, 12, 15, 18, 21, 24, 27},  // odd column
			new int [] { 0,  1,  2,  3,  4,  5,  6,  7,  8,  9},  // even column
			new int [] { 0,  3,  6,  9, 12, 15, 18, 21, 24, 27},  // odd column
			new int [] { 0,  1,  2,  3,  4,  5,  6,  7,  8,  9},  // even column
			new int [] { 0,  3,  6,  9, 12, 15, 18, 21, 24, 27},  // odd column
			new int [] { 0,  1,  2,  3,  4,  5,  6,  7,  8,  9},  // even column
			new int [] { 0,  3,  6,  9, 12, 15, 18, 21, 24, 27},  // odd column
		};
	}
}
