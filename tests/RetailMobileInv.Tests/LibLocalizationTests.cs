// Tests of the library's localization (L4): ResourceFile, ResourceFileManager and Localizer.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using RetailMobile;
using RetailMobileLib.Localization;
using Xunit;

namespace RetailMobileInv.Tests
{
    public class LibLocalizationTests : IDisposable
    {
        /// <summary>
        /// A unique file name per test instance keeps these tests' resource files apart. Culture
        /// variants add a suffix such as .de, and Dispose's wildcard removes those too.
        /// </summary>
        private readonly string name = "LibTest-" + Guid.NewGuid().ToString("N") + ".resources";

        private static string ExeDir
        {
            // Resource files are written into the directory of the assembly that holds App and
            // registered by bare name, so the manager is expected to look them up there.
            get { return Path.GetDirectoryName(new Uri(typeof(App).Assembly.CodeBase).LocalPath); }
        }

        public void Dispose()
        {
            foreach (string f in Directory.GetFiles(ExeDir, name + "*"))
                File.Delete(f);
        }

        private static ResourceFile Read(string text)
        {
            // Reads text from memory under an empty file name, so no file is needed.
            ResourceFile rf = new ResourceFile("");
            rf.Read(new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(text))));
            return rf;
        }

        private static string Written(Action<StreamWriter> write)
        {
            MemoryStream ms = new MemoryStream();
            StreamWriter w = new StreamWriter(ms);
            write(w);
            w.Flush();
            // Drops carriage returns and any leading byte-order mark so that expected text can use
            // bare newlines.
            return Encoding.UTF8.GetString(ms.ToArray()).Replace("\r", "").TrimStart('\uFEFF');
        }

        [Fact]
        public void L4_ResourceFileReadsContinuationsAndCommentsAndWritesThemBack()
        {
            // '# head' is skipped, and ' World', the blank line and 'more' all continue a's value,
            // joined by CRLF. After the '# c' comment, 'stray' has no '=' and is dropped. The
            // second b wins, and ' c = last ' starts a new trimmed key despite its indent. d
            // splits at its first '='.
            ResourceFile rf = Read("# head\na=Hello\n World\n\nmore\n# c\nstray\nb=x\nb=y\n c = last \nd=Formula: a=b\n");

            Assert.Equal("Hello\r\nWorld\r\n\r\nmore", rf["a"]);
            Assert.Equal("y", rf["b"]);
            Assert.Equal("last", rf["c"]);
            Assert.Equal("Formula: a=b", rf["d"]);
            Assert.Equal(4, rf.Count);
            // When written back, the multi-line value is spread over separate lines, and reading
            // that text again gives an equal file.
            string written = Written(rf.Write);
            Assert.StartsWith("a=Hello\nWorld", written);
            Assert.Equal(rf, Read(written));
        }

        [Fact]
        public void L4_ResourceFileManagerFallsBackFromCultureToParentToDefault()
        {
            File.WriteAllText(Path.Combine(ExeDir, name), "LibT.k1=Base {0}\nLibT.k2=Base only\nLibT.k3=Base3\n");
            File.WriteAllText(Path.Combine(ExeDir, name + ".de"), "LibT.k1=De {0}\nLibT.k3=De3\n");
            File.WriteAllText(Path.Combine(ExeDir, name + ".de-AT"), "LibT.k1=AT {0}\n");
            // Registering for de-AT loads the base file and its .de and .de-AT variants. k1 comes
            // from de-AT, k3 from de, and k2 only from the base.
            ResourceFileManager.RegisterResourceFile(name, new CultureInfo("de-AT"));
            try
            {
                Assert.Equal("AT x", ResourceFileManager.GetString("LibT.k1", "x"));
                Assert.Equal("De3", ResourceFileManager.GetString("LibT.k3"));
                Assert.Equal("Base only", ResourceFileManager.GetString("LibT.k2"));

                // Refreshing to fr-FR, with no fr files present, leaves only the base strings.
                ResourceFileManager.RefreshStrings(new CultureInfo("fr-FR"));
                Assert.Equal("Base 1", ResourceFileManager.GetString("LibT.k1", 1));
                Assert.Equal("Base3", ResourceFileManager.GetString("LibT.k3"));
            }
            finally
            {
                // Restores the usual culture so that later tests see the normal strings.
                ResourceFileManager.RefreshStrings(CultureInfo.CurrentUICulture);
            }
        }

        [Fact]
        public void L4_ResourceFileManagerFormatsAndNamesMissingKeysAndBadFormats()
        {
            // Registers the program's message file only when key 0004 is missing, so it is not
            // registered twice after an earlier test did it. Key 0313 below is expected from that
            // file.
            if (ResourceFileManager.GetString("0004") == null)
                ResourceFileManager.RegisterResourceFile("Languages\\Message.resources", CultureInfo.CurrentUICulture);
            File.WriteAllText(Path.Combine(ExeDir, name), "LibT.bad=Bad {1}\nLibT.two={0} and {1}\n");
            ResourceFileManager.RegisterResourceFile(name, CultureInfo.InvariantCulture);

            Assert.Equal("a and 2", ResourceFileManager.GetString("LibT.two", "a", 2));
            // One argument for a text that uses {1} gives a message naming the key and quoting the
            // text, rather than a format exception.
            Assert.Equal("The text of message LibT.bad does not fit its values: Bad {1}", ResourceFileManager.GetString("LibT.bad", "x"));
            // A missing key with no arguments gives null. With arguments, it gives a message
            // listing each one, and a null argument shows the exception its ToString threw.
            Assert.Null(ResourceFileManager.GetString("LibT.none"));
            string missing = ResourceFileManager.GetString("LibT.none", 5, null, "z");
            Assert.StartsWith("Message format not found for key=LibT.none, args = {5, args[1].ToString() threw: ", missing);
            Assert.EndsWith(", z}", missing);
            Assert.Equal("Item not found.", ResourceFileManager.GetString("0313"));
        }

        private static Form TestForm()
        {
            Form form = new Form { Name = "LibTestForm", Text = "Form" };
            Label data = new Label { Name = "Data", Text = "value" };
            form.Controls.AddRange(new Control[] { new Button { Name = "OkButton", Text = "OK" }, data, new Label { Name = "Blank" }, new TextBox { Name = "Box", Text = "-typed" } });
            form.Menu = new MainMenu(new[] { new MenuItem("Back"), new MenuItem("Menu", new[] { new MenuItem("About") }) });
            ListView list = new ListView { Name = "List" };
            list.Columns.Add("No");
            list.Columns.Add("Desc");
            form.Controls.Add(list);
            // Marks Data so that localization neither changes nor lists it.
            Localizer.MakeNonLocalizable(data);
            return form;
        }

        [Fact]
        public void L4_LocalizerAppliesAndGeneratesAFormsResources()
        {
            File.WriteAllText(Path.Combine(ExeDir, name), "LibTestForm.Text=Localized form\nLibTestForm.OkButton.Text=Fine\n" +
                "LibTestForm.Data.Text=Not data\nLibTestForm.MainMenu0.MenuItem1.MenuItem0.Text=Info\n");
            ResourceFileManager.RegisterResourceFile(name, CultureInfo.InvariantCulture);
            using (Form form = TestForm())
            {
                // Applying resources sets the form text, the button and the nested About item.
                // Data keeps its text because it is non-localizable, and Menu keeps its own text
                // because it has no entry.
                Localizer.Instance.ApplyFormResources(form);
                MenuItem menu = form.Menu.MenuItems[1];
                Assert.Equal(new[] { "Localized form", "Fine", "value", "Menu", "Info" },
                    new[] { form.Text, form.Controls[0].Text, form.Controls[1].Text, menu.Text, menu.MenuItems[0].Text });
            }

            // Generated resources are sorted by key under a header naming the form. Menu items are
            // named by their index path and columns by their ColumnHeader index. Data, the
            // text-less Blank label and the TextBox Box are left out.
            using (Form form = TestForm())
                Assert.Equal("\n#\n# LibTestForm\n#\nLibTestForm.List.ColumnHeader0.Text=No\nLibTestForm.List.ColumnHeader1.Text=Desc\nLibTestForm.MainMenu0.MenuItem0.Text=Back\nLibTestForm.MainMenu0.MenuItem1.MenuItem0.Text=About\n" +
                    "LibTestForm.MainMenu0.MenuItem1.Text=Menu\nLibTestForm.OkButton.Text=OK\nLibTestForm.Text=Form\n",
                    Written(w => Localizer.Instance.GenerateFormResources(w, form)));
        }

        [Theory]
        [InlineData("1234.5", "2", "1234{0}50")]
        [InlineData("12.5", "7", "12.5")]
        public void L4_QuantitiesTakeTheirDecimalsWithoutGrouping(string qty, string decimals, string expected)
        {
            // 1234.5 with 2 decimals gives 1234.50, using the current decimal separator and no
            // grouping, while 12.5 with 7 decimals stays 12.5.
            Assert.Equal(string.Format(expected, NumberFormatInfo.CurrentInfo.NumberDecimalSeparator), Localizer.ToLocalQty(qty, decimals));
        }

        [Fact]
        public void L4_CurrencyHasNoGroupingAndBadInputIsZero()
        {
            NumberFormatInfo nf = NumberFormatInfo.CurrentInfo;
            // Currency uses the current culture's C format with the group separator removed, and
            // unparsable input is formatted as zero.
            Assert.Equal(1234.5m.ToString("C", nf).Replace(nf.CurrencyGroupSeparator, ""), Localizer.ToLocalCurrency("1234.5"));
            Assert.Equal(0m.ToString("C", nf), Localizer.ToLocalCurrency("junk"));
        }
    }
}
