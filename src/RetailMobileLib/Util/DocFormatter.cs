/*
 * Runs a separator-delimited print script line by line: several fields mean a composite format
 * string followed by its arguments, one field is copied as-is, and an empty line becomes a bare
 * newline. One FormatText overload writes to a TextWriter, the other returns a string built from
 * code page 1252 bytes and adds a NUL-prefixed raw-copy line. Both pass the shared LineFormatter
 * to string.Format, whose placeholder formats name a value kind by their first letter and carry a
 * .NET format or width after it.
 */
using System;
using System.IO;
using System.Globalization;
using System.Text;
using System.Linq;

namespace RetailMobileLib.Util
{
    /// <summary>
    ///  Text document formatting helper.
    /// </summary>
    public class DocFormatter
    {
        public static string FormatText(string printText, TextWriter writer)
        {
            return FormatText(printText, writer, '|', Environment.NewLine);
        }

        /// <summary>
        /// Returns the input unchanged; the formatted text goes only to the writer.
        /// </summary>
        public static string FormatText(string printText, TextWriter writer, char separator, string newline)
        {
            CSVReader reader = new CSVReader(new StringReader(printText));
			reader.Separator = separator;

            string[] tokens = null;
            while ((tokens = reader.GetCSVLine()) != null)
            {
                // we have a format and at least one substition
                if (tokens.Length > 1)
                {
                    // Any failure drops the whole line, newline included; for "a{2}|b|c" the args
                    // are only "b" and "c", so {2} throws and nothing is written.
                    try
                    {
                        // first token is the format string
							string format = tokens[0];

							// make a string array of remaining arguments
							string[] formatArgs = new string[tokens.Length - 1];
							Array.Copy(tokens, 1, formatArgs, 0, formatArgs.Length);

							// use the formatter to format this line
							string outputLine = string.Format(lineFormatter, format, formatArgs);
							writer.Write(outputLine);
                        writer.Write( newline );
                    }
                    catch (Exception) { }
                }
                // we have just a single value, presumably text to output as-is
                else if (tokens.Length == 1)
                {
                    writer.Write(tokens[0]);
                    writer.Write( newline );
                }
                // we just have a bare feed
                else
                {
                    writer.Write( newline );
                }
            }

            return printText;
        }

        /// <summary>
        /// Unlike the writer overload, this one honours the raw-copy line below, and a bad count
        /// there escapes the method, since that branch has no try.
        /// </summary>
        public static string FormatText(string printText, char separator, string newline)
        {
            byte[] inputBytes = Encoding.GetEncoding(1252).GetBytes(printText);
            CSVReader reader = new CSVReader(new MemoryStream(inputBytes), Encoding.GetEncoding(1252));
            reader.Separator = separator;

            string[] tokens = null;
            StringBuilder output = new StringBuilder(printText.Length);

            while ((tokens = reader.GetCSVLine()) != null)
            {
                // we have a format and at least one substition
                if (tokens.Length > 1)
                {
                    try
                    {
                        // first token is the format string
                        string format = tokens[0];

                        // make a string array of remaining arguments
                        string[] formatArgs = new string[tokens.Length - 1];
                        Array.Copy(tokens, 1, formatArgs, 0, formatArgs.Length);

                        // use the formatter to format this line
                        string outputLine = string.Format(lineFormatter, format, formatArgs);
                        output.Append(outputLine);
                        output.Append(newline);
                    }
                    catch { }
                }
                // we have just a single value, presumably text to output as-is
                else if (tokens.Length == 1)
                {
                    string line = tokens[0];
                    // line starting with a NUL char: the rest is the count
                    // of following raw lines to copy as-is
                    if (line.StartsWith("\0", StringComparison.Ordinal))
                    {
                        // For the line "\03", count is 3 and the next three lines are appended as
                        // GetLine returns them, with no substitution; a count of zero or less
                        // copies nothing.
                        int count = Convert.ToInt32(line.Substring(1));
                        while (count > 0)
                        {
                            output.Append(reader.GetLine());
                            output.Append(newline);
                            --count;
                        }
                    }
                    else
                    {
                        output.Append(line);
                        output.Append(newline);
                    }
                }
                // we just have a bare feed
                else
                {
                    output.Append(newline);
                }
            }

            return output.ToString();
        }

		/// <summary>
		/// One stateless instance serves every FormatText call.
		/// </summary>
		static protected LineFormatter lineFormatter = new LineFormatter();
		protected class LineFormatter : IFormatProvider, ICustomFormatter
		{
			/// <summary>
			/// Returning itself for ICustomFormatter makes string.Format send each placeholder
			/// through Format below.
			/// </summary>
			public object GetFormat(Type formatType)
			{
				if (formatType == typeof(ICustomFormatter))
					return this;

				return null;
			}

			string ICustomFormatter.Format(string format, object arg, IFormatProvider provider)
			{
				if (format == null)
				{
					return String.Format("{0}", arg);
				}

				// Non-string values use their own formatting; a null argument falls through to the
				// letter codes.
				if (!(arg is string))
				{
					if (arg is IFormattable)
					{
						return ((IFormattable)arg).ToString(format, provider);
					}
					else if (arg != null)
					{
						return arg.ToString();
					}
				}

				string result = null;
				try
				{
					// first character determines the type
					char ch = format[0];

					// rest of it specifies formatting
					string formatString = format.Substring(1);

					// We need to support:
					/*
					 * C=Currency
					 * D=Decimal
					 * I=Integer
					 * N=Number
					 * Ns=String (length is in the substring as N1-N255)
					 * t=Time of day
					 * P=value divided by 100
					 * h=hex string converted to ASCII text
					 */

					decimal dValue;
					int iValue;
					// Example: "D0.00" with "3.5" parses 3.5 with invariant rules and prints it
					// with the custom format 0.00 as 3.50 in the current culture; an unlisted
					// letter leaves result null.
					switch (ch)
					{
                        case 'C':
                        case 'c':
                            result = FormatString(arg,ch,formatString);
                            break;
							case 'D':
							case 'd':
								dValue = Convert.ToDecimal(arg, CultureInfo.InvariantCulture);
								result = String.Format("{0:" + formatString + "}", dValue);
								break;
                            case 'N':
                            case 'n':
                            // Lowercase p is the .NET percent format, which multiplies by 100, so
                            // "p1" with "0.25" prints 25.0 and the culture's percent sign.
                            case 'p':
								dValue = Convert.ToDecimal(arg, CultureInfo.InvariantCulture);
								result = String.Format("{0:" + ch + formatString + "}", dValue);
								break;
							case 'I':
							case 'i':
								iValue = Convert.ToInt32(arg);
								result = String.Format("{0:" + formatString + "}", iValue);
								break;
                            case 'S':
                            case 's':  
                                // The number after S is a width: its absolute value truncates and
                                // its sign picks alignment, so "S-5" makes "ABCDEFG" into "ABCDE"
                                // and "AB" into "AB   ", and "S5" makes "AB" into "   AB".
                                int iLen = Convert.ToInt32( formatString);
                                int iAbsLen = Math.Abs( iLen);
                                result = arg.ToString();
                                result = result.Length > iAbsLen ? result.Substring( 0, iAbsLen) : result;

                                result = String.Format("{0," + iLen + "}", result);
								break;
							case 't':
								DateTime dAsTime = DateTime.Parse((string)arg);
								result = String.Format("{0:" + formatString + "}", dAsTime);
								break;
							case 'P':
								// Dividing by 100 offsets the uppercase percent format's multiply,
								// so "P1" with "25" prints 25.0 and a percent sign.
								dValue = Convert.ToDecimal(arg, CultureInfo.InvariantCulture) / 100.0m;
								result = String.Format("{0:" + ch + formatString + "}", dValue);
								break;
                            case 'h':
                                result = HexToString((string)arg);
                                break;
					}
				}
				catch
				{
					// Any parse or format failure prints the format text itself, so "D0.00" with
					// "abc" outputs D0.00.
					result = format;
				}

				return result;
			}

            /// <summary>
            /// Reads two hex digits at each even index and decodes the bytes as ASCII, so four
            /// digits give two characters; an odd-length input throws on its last pair.
            /// </summary>
            public static string HexToString(string inputText)
            {
                var bytes = Enumerable.Range(0, inputText.Length)
                         .Where(x => x % 2 == 0)
                         .Select(x => Convert.ToByte(inputText.Substring(x, 2), 16))
                         .ToArray();
                return Encoding.ASCII.GetString(bytes, 0, bytes.Length);
            }

            /// <summary>
            /// Lines non-negative currency up with negatives: it measures the tail from the decimal
            /// separator in a formatted -1 and right-pads the result to that tail length; negatives
            /// return as formatted.
            /// </summary>
            public string FormatString(object arg, char f, string customFormat)
            {
                decimal amount = Convert.ToDecimal(arg, CultureInfo.InvariantCulture);

                if (amount < 0)
                    return string.Format("{0:" + f + customFormat + "}", amount);

                string formattedSample = string.Format("{0:" + f + customFormat + "}", -1m);
                // Example: where -1 in C2 is ($1.00), the tail .00) is 4 long and 5 gives $5.00
                // with tail 3, so one space is appended; without the separator IndexOf gives -1
                // and each tail is the whole length plus one.
                int customFormatLength = formattedSample.Length - formattedSample.IndexOf(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);

                string result = string.Format("{0:" + f + customFormat + "}", amount);
                int oldLength = result.Length - result.IndexOf(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
                int lengthDifference = customFormatLength - oldLength;

                if (lengthDifference == 0)
                    return result;

                if (lengthDifference > 0)
                {
                    result = result.PadRight(result.Length + lengthDifference);
                    return result;
                }
                // A longer positive tail is left as is; nothing is trimmed.
                return result;
            }
		}
    }
}
