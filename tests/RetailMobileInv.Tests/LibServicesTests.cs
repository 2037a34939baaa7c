// Tests of the library's store settings (L7 RproConfig) and web-service transactions (L8), the
// latter against a loopback listener started by the test.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using RetailMobileLib.DalvoVel;
using RetailMobileLib.Services;
using Xunit;

namespace RetailMobileInv.Tests
{
    public class LibServicesTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own temp file, which Dispose deletes.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "rmi-cfg-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            File.Delete(file);
        }

        private static RproConfig Sample()
        {
            return new RproConfig
            {
                SbsNo = 1, StoreNo = 2, UseStyles = false, UseVendorUpc = true, LookupOrder = "024", PriceLevel = "3",
                TaxMethod = RproTax.TaxMethods.VAT, ItemImageField = RproConfig.ItemImageFields.Custom, CustomerOrderMinDepPerc = 12.5m,
            };
        }

        private static string Fields(RproConfig c)
        {
            // Joins every checked field, including the three that Sample leaves unset.
            return string.Join(" ", c.SbsNo, c.StoreNo, c.WorkstationNo, c.UseStyles, c.UseVendorUpc, c.LookupOrder, c.PriceLevel,
                c.TaxMethod, c.ItemImageField, c.CustomerOrderMinDepPerc, c.PrefBaseCurrency, c.ItemDescription2Field);
        }

        /// <summary>
        /// WorkstationNo -1, PrefBaseCurrency DOLLARS and ItemDescription2Field 2 are the defaults
        /// for the fields Sample does not set.
        /// </summary>
        private const string SampleFields = "1 2 -1 False True 024 3 VAT Custom 12.5 DOLLARS 2";

        [Fact]
        public void L7_JsonIsWrittenAndReadThroughFilesAndStreams()
        {
            Sample().WriteJson(file);
            Assert.Equal(SampleFields, Fields(RproConfig.ReadJson(file)));

            MemoryStream ms = new MemoryStream();
            Sample().WriteJson(ms);
            ms.Position = 0;
            Assert.Equal(SampleFields, Fields(RproConfig.ReadJson(ms)));
            // Reading from a stream leaves it open.
            Assert.True(ms.CanRead);

            File.WriteAllText(file, "{\"StoreNo\":5,\"UseStyles\":false}");
            // Fields missing from the JSON take defaults: -1 for the numbers, LookupOrder 0, an
            // empty PriceLevel, SALES, ItemImage1 and a deposit of 0.
            Assert.Equal("-1 5 -1 False False 0  SALES ItemImage1 0 DOLLARS 2", Fields(RproConfig.ReadJson(file)));
        }

        [Fact]
        public void L7_XmlIsWrittenAndReadThroughFilesAndStreamsAndBadXmlThrows()
        {
            Sample().WriteXml(file);
            Assert.Equal(SampleFields, Fields(RproConfig.ReadXml(file)));

            MemoryStream ms = new MemoryStream();
            Sample().WriteXml(ms);
            ms.Position = 0;
            Assert.Equal(SampleFields, Fields(RproConfig.ReadXml(ms)));
            Assert.True(ms.CanRead);

            File.WriteAllText(file, "<RetailMobileRproConfig><StoreNo>7</StoreNo></RetailMobileRproConfig>");
            // In the XML case, UseStyles shows its default of True, whereas the JSON case set it
            // to false explicitly.
            Assert.Equal("-1 7 -1 True False 0  SALES ItemImage1 0 DOLLARS 2", Fields(RproConfig.ReadXml(file)));
            File.WriteAllText(file, "<Other/>");
            // A root other than RetailMobileRproConfig is refused with InvalidOperationException,
            // and a missing file with FileNotFoundException.
            Assert.Throws<InvalidOperationException>(() => RproConfig.ReadXml(file));
            Assert.Throws<FileNotFoundException>(() => RproConfig.ReadXml(file + ".none"));
        }

        // Answers one request on a loopback port with the reply and shows the test what was posted.
        private static Thread Serve(string reply, out Uri uri, Action<HttpListenerRequest, string> seen)
        {
            int port = TestServer.FreePort();
            uri = new Uri("http://127.0.0.1:" + port + "/svc/");
            // The listener accepts only requests under /svc/ on a loopback port from
            // TestServer.FreePort.
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(uri.ToString());
            listener.Start();
            Thread t = new Thread(() =>
            {
                // Serves exactly one request and passes its path, method and body to seen before
                // replying, then closes the listener.
                HttpListenerContext ctx = listener.GetContext();
                using (StreamReader sr = new StreamReader(ctx.Request.InputStream))
                    seen(ctx.Request, sr.ReadToEnd());
                byte[] body = Encoding.UTF8.GetBytes(reply);
                ctx.Response.ContentType = "application/json";
                ctx.Response.ContentLength64 = body.Length;
                // Turning KeepAlive off and setting the length let the client read the whole reply
                // and end the connection.
                ctx.Response.KeepAlive = false;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
                listener.Close();
            });
            // Marked as background so that a thread still waiting in GetContext cannot keep the
            // test process alive.
            t.IsBackground = true;
            t.Start();
            return t;
        }

        [Fact]
        public void L8_ProcessPostsTheRequestAndReturnsTheTypedResponse()
        {
            Uri uri;
            string path = null, method = null, posted = null;
            Thread t = Serve("{\"Status\":0,\"StoreQtys\":[{\"StoreNo\":\"1\",\"StoreName\":\"Main\",\"Qty\":\"5\"}]}", out uri,
                (r, body) => { path = r.Url.AbsolutePath; method = r.HttpMethod; posted = body; });

            // Process posts the request as JSON to the base address plus api/ and the request
            // type's name, then parses the reply into the typed response.
            StoreQtyFindResponse response = new StoreQtyFindRequest { ItemSid = "42", DeviceId = "D1" }.Process(uri);

            // Joining the server thread ensures that the values captured by seen are set before
            // they are read.
            Assert.True(t.Join(Ui.Timeout));
            Assert.Equal("/svc/api/StoreQtyFindRequest POST", path + " " + method);
            Assert.Contains("\"ItemSid\":\"42\"", posted);
            Assert.Contains("\"DeviceId\":\"D1\"", posted);
            Assert.Equal("Main 5", response.StoreQtys[0].StoreName + " " + response.StoreQtys[0].Qty);
        }

        [Theory]
        [InlineData(1, null)]
        [InlineData(103, Status.LicenseInvalid)]
        public void L8_AnErrorStatusThrowsTransactionException(int status, Status? thrown)
        {
            Uri uri;
            Thread t = Serve("{\"Status\":" + status + ",\"Message\":\"Told\",\"FollowUp\":1}", out uri, (r, body) => { });
            VendorFindRequest request = new VendorFindRequest();

            // Status 1 comes back as NotModifed without an exception. Status 103 throws
            // TransactionException carrying LicenseInvalid, the reply's Message, and FollowUp 1 as
            // Login.
            if (thrown == null)
                Assert.Equal(Status.NotModifed, request.Process(uri).Status);
            else
            {
                TransactionException ex = Assert.Throws<TransactionException>(() => request.Process(uri));
                Assert.Equal(thrown, ex.Status);
                Assert.Equal("Told", ex.Message);
                Assert.Equal(FollowUp.Login, ex.FollowUp);
            }
            // Joining afterwards confirms that the single request was served in both cases.
            Assert.True(t.Join(Ui.Timeout));
        }

        [Fact]
        public void L8_AnUnreachableServerThrowsACommunicationError()
        {
            // No listener is started on this port, so the connection fails.
            Uri uri = new Uri("http://127.0.0.1:" + TestServer.FreePort() + "/");

            TransactionException ex = Assert.Throws<TransactionException>(() => new VendorFindRequest().Process(uri));

            // A failed connection becomes a TransactionException with CommunicationError and
            // Retry.
            Assert.Equal(Status.CommunicationError, ex.Status);
            Assert.Equal(FollowUp.Retry, ex.FollowUp);
        }
    }
}
