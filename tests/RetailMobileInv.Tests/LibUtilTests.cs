// Tests of the library's utilities: DocFormatter over CSVReader (L9), Upc (L10), the helpers of
// L11 and WinAPIs through the Windows CE stand-in (L12).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using RetailMobileLib.DalvoVel;
using RetailMobileLib.Mobile;
using RetailMobileLib.Util;
using Xunit;

namespace RetailMobileInv.Tests
{
    public class LibUtilTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test and disposes it afterwards, so every form a
        /// test left open is closed before the next test starts.
        /// </summary>
        public void Dispose()
        {
            Ui.CloseAll();
        }

        #region L9 DocFormatter

        [Fact]
        public void L9_FormatTextFillsEachLinesFormatFromItsFields()
        {
            string text = "Item {0}|ABC\nplain\n\n{0} {1}|\"x|y\"|\"z \"\"q\"\"\"\n{0:S5}|abcdefg\n{0:S-4}|ab\n{0:S4}|ab\n{0:I000}|7\n" +
                "{0:h}|414243\n{0:D0.00}|3.14159\n{0:N2}|1234.5\n{0:P1}|12\n{0:tHH:mm}|2020-01-15 13:45\n{1}|bad\n{0:Sx}|a\n\"two\nlines\"\n";
            StringWriter w = new StringWriter();

            // Each written line ends with the given "\n". A line without '|', such as plain or an
            // empty line, comes out as it is.
            DocFormatter.FormatText(text, w, '|', "\n");
            Assert.Equal("Item ABC\nplain\n\nx|y z \"q\"\nabcde\nab  \n  ab\n007\nABC\n" + 3.14m.ToString("0.00") + "\n" +
                1234.5m.ToString("N2") + "\n" + 0.12m.ToString("P1") + "\n13:45\nSx\ntwo\nlines\n", w.ToString());
            w = new StringWriter();
            // The C2 results are checked against the current culture rather than fixed text,
            // because the currency symbol and the negative form differ by culture.
            DocFormatter.FormatText("{0:C2}|5\n{0:C2}|-5", w, '|', "\n");
            string[] money = w.ToString().Split('\n');
            string sep = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            // The text from the decimal separator on has the same length for 5 and -5, so the two
            // amounts line up on the separator. Any padding of the positive amount is on the
            // right, and once trimmed it is the plain C2 text.
            Assert.Equal(money[1].Length - money[1].IndexOf(sep), money[0].Length - money[0].IndexOf(sep));
            Assert.Equal(5m.ToString("C2"), money[0].TrimEnd());
        }

        [Fact]
        public void L9_FormatTextCopiesTheRawLinesANulLineCounts()
        {
            // Here arguments are split at ';' and each line ends with "\r". The line of a NUL and
            // 2 writes nothing, and the two lines after it come out unchanged: raw;{0} is neither
            // split nor filled, and "quoted" keeps its quotes. Formatting resumes with Café {0};x,
            // which becomes Café x.
            string text = "A;x\n{0}-{1};p;q\n\u00002\nraw;{0}\n\"quoted\"\nCaf\u00e9 {0};x\n";

            Assert.Equal("A\rp-q\rraw;{0}\r\"quoted\"\rCaf\u00e9 x\r", DocFormatter.FormatText(text, ';', "\r"));
        }

        #endregion

        #region L10 Upc

        /// <summary>
        /// Ids of 7 or 8 digits are read as UPC-E and expanded by their sixth digit. For example,
        /// 04252614 has sixth digit 1, giving maker 42100 and product 00526, so 04210000526. Its
        /// check digit is 4: odd places 0+2+0+0+5+6=13, times 3 is 39, plus even places 4+1+0+0+2=7
        /// gives 46, and 4 more reaches 50. Results have 13 digits: 11 digits gain a check digit,
        /// 12 gain a leading 0, and leading zeros beyond 13 are dropped. A non-digit or an empty id
        /// gives null.
        /// </summary>
        [Theory]
        [InlineData("04252614", "0042100005264")]
        [InlineData("4252614", "0042100005264")]
        [InlineData("01234505", "0012000003455")]
        [InlineData("01234531", "0012300000451")]
        [InlineData("01234546", "0012340000053")]
        [InlineData("03600029145", "0036000291452")]
        [InlineData("01234574", "0012345000072")]
        [InlineData("036000291452", "0036000291452")]
        [InlineData("4006381333931", "4006381333931")]
        [InlineData("0004006381333931", "4006381333931")]
        [InlineData("12345x", null)]
        [InlineData("12a456", null)]
        [InlineData("", null)]
        public void L10_ToUpcAExpandsUpcEAndAddsTheCheckDigit(string id, string upcA)
        {
            Assert.Equal(upcA, Upc.ToUpcA(id));
        }

        #endregion

        #region L11 utilities

        [Fact]
        public void L11_DateTimeUtilFormatsParsesAndAbbreviates()
        {
            // GetDateTime gives local time with its UTC offset and whole seconds. Parsing it back
            // lands at most a few seconds before now and never after.
            string now = DateTimeUtil.GetDateTime();

            Assert.Matches(@"^\d{4}-\d\d-\d\dT\d\d:\d\d:\d\d[+-]\d\d:\d\d$", now);
            Assert.InRange((DateTime.Now - DateTimeUtil.ConvertFormattedDateString(now)).TotalSeconds, 0, 5);
            // 86401 seconds is one day and one second after the Unix epoch, and ToUniversalTime
            // lets the check hold whether the result is local or UTC.
            Assert.Equal(new DateTime(1970, 1, 2, 0, 0, 1), DateTimeUtil.UnixTimeStampToDateTime(86401).ToUniversalTime());
            Assert.Equal("PST", DateTimeUtil.GetUsTimeZoneAbbreviation("Pacific Standard Time"));
            // Each word gives its first letter, while a word in parentheses is kept whole:
            // Central, Europe, (CET), Time give C, E, (CET), T.
            Assert.Equal("CE(CET)T", DateTimeUtil.GetUsTimeZoneAbbreviation("Central Europe (CET) Time"));
        }

        [Fact]
        public void L11_ExtensionMethods()
        {
            var pairs = new[] { Tuple.Create("a", 2), Tuple.Create("b", 5), Tuple.Create("c", 5), Tuple.Create("d", 1) };
            Dictionary<string, int> dict = new Dictionary<string, int> { { "k", 3 } };

            // On a tie MaxBy keeps the first element: b and c both have 5, and b wins. MinBy gives
            // d, with 1.
            Assert.Equal("b d", pairs.MaxBy(p => p.Item2).Item1 + " " + pairs.MinBy(p => p.Item2).Item1);
            // An empty sequence throws rather than returning a default.
            Assert.Throws<InvalidOperationException>(() => new int[0].MinBy(i => i));
            // Get returns the type's default 0 for a missing key or a null dictionary, or the
            // given fallback 9.
            Assert.Equal(new[] { 3, 0, 9, 0 }, new[] { dict.Get("k"), dict.Get("x"), dict.Get("x", 9), ((Dictionary<string, int>)null).Get("k") });
            // Truncate cuts text to at most the given length, leaves shorter text alone and passes
            // null through.
            Assert.Equal(new[] { "abc", "ab", null }, new[] { "abc".Truncate(5), "abc".Truncate(2), ((string)null).Truncate(1) });
            // FormatXml indents children by two spaces. Carriage returns are removed so either
            // line ending passes, and EndsWith lets any text before the root element pass.
            Assert.EndsWith("<a>\n  <b>x</b>\n</a>", "<a><b>x</b></a>".FormatXml().Replace("\r", ""));
        }

        [Fact]
        public void L11_XThreadOpRunsCallsOnTheControlsThread()
        {
            // Application.Run gives the form a message loop on the thread that Ui.Run starts, so
            // every call marshalled to the form must run with that thread's id.
            Thread ui = Ui.Run(() => Application.Run(new Form { Name = "XThreadForm" }));
            Form form = Ui.WaitFor<Form>(f => f.Name == "XThreadForm");
            int uiId = ui.ManagedThreadId;
            int ran = 0;

            // Invoke waits for the delegate to finish, so ran is already set when the assertion
            // reads it.
            XThreadOp.Invoke(form, () => { ran = Thread.CurrentThread.ManagedThreadId; });
            Assert.Equal(uiId, ran);
            Assert.Equal(uiId, XThreadOp.Invoke(form, () => Thread.CurrentThread.ManagedThreadId));
            // The generic overloads pass one typed argument, or an object array, to the delegate
            // and return its result.
            Assert.Equal(5, XThreadOp.Invoke<int, string>(form, s => s.Length, "fives"));
            Assert.Equal(3, XThreadOp.Invoke<int>(form, a => a.Length, new object[] { 1, "a", null }));
            // BeginInvoke returns at once. EndInvoke on the form waits for the delegate and hands
            // back its result, which is why ran can be read right after it.
            form.EndInvoke(XThreadOp.BeginInvoke(form, () => { ran = -1; }));
            Assert.Equal(-1, ran);
            form.EndInvoke(XThreadOp.BeginInvoke<string>(form, s => { ran = s.Length; }, "sixsix"));
            Assert.Equal(6, ran);
            Assert.Equal(5, form.EndInvoke(XThreadOp.BeginInvoke<int, string>(form, s => s.Length, "fives")));
            Assert.Equal(2, form.EndInvoke(XThreadOp.BeginInvoke<int>(form, a => a.Length, new object[] { 1, 2 })));
            Assert.Throws<ArgumentNullException>(() => XThreadOp.Invoke(null, () => { }));

            // Closing the form ends Application.Run, so the thread exits and Join succeeds.
            Ui.Do(form, form.Close);
            Assert.True(ui.Join(Ui.Timeout));
        }

        [Fact]
        public void L11_SortersCompareTheirTextWithoutCase()
        {
            // SortColumn 1 compares the second subitem without regard to case, so apple equals
            // APPLE. Descending flips the sign, and None treats every pair of rows as equal.
            ListViewColumnSorter sorter = new ListViewColumnSorter { SortColumn = 1 };
            ListViewItem apple = new ListViewItem(new[] { "2", "apple" }), banana = new ListViewItem(new[] { "1", "Banana" });

            Assert.True(sorter.Compare(apple, banana) < 0);
            Assert.Equal(0, sorter.Compare(apple, new ListViewItem(new[] { "3", "APPLE" })));
            sorter.Order = ListViewColumnSorter.SortOrder.Descending;
            Assert.True(sorter.Compare(apple, banana) > 0);
            sorter.Order = ListViewColumnSorter.SortOrder.None;
            Assert.Equal(0, sorter.Compare(apple, banana));

            // ComboBoxItem sorts and prints by its text, and its value moves with it: after
            // sorting, a comes first and keeps the value 2.
            var items = new List<ComboBoxItem<string, int>> { new ComboBoxItem<string, int>("b", 1), new ComboBoxItem<string, int>("a", 2) };
            items.Sort();
            Assert.Equal("a b", string.Join(" ", items));
            Assert.Equal(2, items[0].Value);
        }

        [Fact]
        public void L11_DynamicObjectIndexerReachesPropertiesAndDynamicValues()
        {
            List<RproItem> items = new List<RproItem>();
            RproPackageComponent pc = new RproPackageComponent("Top", items);
            items.Add(new RproItem());
            // The part of a key before '/' is ignored: x/Name sets Name and a/Color reads Color. A
            // name that matches a property reaches it, as Items returns the very list handed to
            // the constructor. Any other name is kept as a dynamic value, and assigning null
            // removes it, so Size is absent from the JSON.
            pc["x/Name"] = "Bottom";
            pc["Color"] = "red";
            pc["Size"] = "L";
            pc["Size"] = null;

            Assert.Equal("Bottom", pc.Name);
            Assert.Same(items, pc["Items"]);
            Assert.Equal("red", pc["a/Color"]);
            Assert.Null(pc["Size"]);
            // Dynamic values serialize as the DynamicProperties object and come back when the JSON
            // is deserialized.
            string json = JsonConvert.SerializeObject(pc);
            Assert.Contains("\"DynamicProperties\":{\"Color\":\"red\"}", json);
            Assert.Equal("red", JsonConvert.DeserializeObject<RproPackageComponent>(json)["Color"]);
        }

        [Theory]
        [InlineData("0", "0", 200, 1, 5, 10)]
        [InlineData("1", "0", 150, 1, 8, 12)]
        [InlineData("1", "0", 50, 1, 5, 2.5)]
        [InlineData("1", "0", 0, 1, 0, 0)]
        [InlineData("1", "1", 50, 200, 8, 4)]
        public void L11_RproTaxTakesTheRateOfTheLevelExceeded(string luxury, string levelType, double price, double qty, double perc, double amt)
        {
            // With luxury 0, even 200 keeps 5%. With luxury 1, 150 takes 8% (150 × 8% = 12), 50
            // takes 5% (2.5) and 0 gives 0. With level type 1, 50 at quantity 200 takes 8%, and
            // the amount stays per unit: 50 × 8% = 4.
            RproTax tax = RproTax.fromCsv(("T1,Tax,R,L," + luxury + ",0," + levelType + ",0,5,100,8,-1,9").Split(','));
            decimal taxPerc, taxAmt;
            tax.CalcTax((decimal)price, (decimal)qty, out taxPerc, out taxAmt);

            Assert.Equal((decimal)perc + " " + (decimal)amt, taxPerc + " " + taxAmt);
            // toCsv writes the fields back in the order fromCsv read them, so the row comes back
            // unchanged.
            Assert.Equal("T1,Tax,R,L," + luxury + ",0," + levelType + ",0,5,100,8,-1,9", tax.toCsv());
        }

        [Fact]
        public void L11_RproTaxVatIsTheShareIncludedInThePrice()
        {
            decimal taxPerc, taxAmt;
            // VAT is the share already inside the price: 119 − 119 / 1.19 = 19.
            RproTax.fromCsv("T1,VAT,R,L,0,0,0,-1,19,-1,0,-1,0".Split(',')).CalcVat(119, 1, out taxPerc, out taxAmt);

            Assert.Equal(19m, taxPerc);
            // Rounding to ten places lets a remainder from decimal division pass.
            Assert.Equal(19m, Math.Round(taxAmt, 10));
        }

        #endregion

        #region L12 WinAPIs

        [Fact]
        public void L12_TheDeviceIdReachesTheProgramStableAndGroupedByFour()
        {
            string id = WinAPIs.GetDeviceId();

            // The id is upper-case hex in groups of four, with at least four groups.
            Assert.Matches("^[0-9A-F]{4}(-[0-9A-F]{4}){3,}$", id);
            // Formatting the id without its dashes gives it back, and a second call returns the
            // same id.
            Assert.Equal(WinAPIs.FormatDeviceId(id.Replace("-", "")), id);
            Assert.Equal(id, WinAPIs.GetDeviceId());
        }

        /// <summary>
        /// Ids are padded on the right with 0 to sixteen digits. A longer id keeps all its digits
        /// and only its last group is padded, so 19 digits make five groups ending in 0120.
        /// </summary>
        [Theory]
        [InlineData("0123456789ABCDEF", "0123-4567-89AB-CDEF")]
        [InlineData("01234567", "0123-4567-0000-0000")]
        [InlineData("0123456789ABC", "0123-4567-89AB-C000")]
        [InlineData("0123456789ABCDEF012", "0123-4567-89AB-CDEF-0120")]
        public void L12_FormatDeviceIdGroupsByFourAndPadsToSixteen(string id, string formatted)
        {
            Assert.Equal(formatted, WinAPIs.FormatDeviceId(id));
        }

        #endregion
    }
}
