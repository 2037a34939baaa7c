/*
 * Stand-in for the store server that the handheld talks to over HTTP. It serves the small data
 * folder given to it (default: data/ beside this file's project) on 127.0.0.1 at the given port
 * (default 6131), computing each answer from that data:
 *   GET  /ping                                200 while the server runs
 *   GET  /licenseCheck/, /licenseDealloc/     401: it stands in for a licence server and refuses
 *   GET  /device/backup/<deviceId>/config.xml that device's config file, from devices/<deviceId>/
 *   GET  /inventory/update                    inventory-<timestamp>.db3 in a zip, built from
 *                                             items.csv and stores.csv with the program's InventoryDb
 *   POST /api/StoreQtyFindRequest             the item's quantity in each store (store_qty.csv)
 *   GET  /image/<itemSid>                     images/<itemSid>.png
 *   POST /session/upload?...                  stores the body under the uploads folder
 * Usage: mono StoreServer.exe [port] [dataDir] [uploadsDir]
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using RetailMobileLib.DalvoVel;
using RetailMobileLib.Data;
using RetailMobileLib.Services;
using RetailMobileLib.Util;

namespace StoreServer
{
    public class StoreServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string dataDir;
        private readonly string uploadsDir;

        public StoreServer(int port, string dataDir, string uploadsDir)
        {
            this.dataDir = dataDir;
            this.uploadsDir = uploadsDir;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 6131;
            string projectDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../.."));
            string dataDir = args.Length > 1 ? args[1] : Path.Combine(projectDir, "data");
            string uploadsDir = args.Length > 2 ? args[2] : Path.Combine(projectDir, "uploads");
            StoreServer server = new StoreServer(port, dataDir, uploadsDir);
            server.Start();
            Console.WriteLine("Store server stand-in on http://127.0.0.1:" + port + "/ serving " + dataDir);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        public void Start()
        {
            listener.Start();
            Thread thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(delegate { Handle(context); });
            }
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                string path = context.Request.Url.AbsolutePath;
                Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery);
                string[] parts = path.Trim('/').Split('/');
                if (path == "/ping")
                    Send(response, 200, "text/plain", Encoding.UTF8.GetBytes("OK"));
                else if (path == "/licenseCheck/" || path == "/licenseDealloc/")
                    Send(response, 401, "text/plain", Encoding.UTF8.GetBytes("Unauthorized"));
                else if (parts.Length == 4 && parts[0] == "device" && parts[1] == "backup" && parts[3] == "config.xml")
                    SendFile(response, Path.Combine(dataDir, "devices", Path.GetFileName(parts[2]), "config.xml"), "text/xml");
                else if (path == "/inventory/update")
                    SendInventory(response);
                else if (path == "/api/StoreQtyFindRequest")
                    SendStoreQtys(context);
                else if (parts.Length == 2 && parts[0] == "image")
                    SendFile(response, Path.Combine(dataDir, "images", Path.GetFileName(Uri.UnescapeDataString(parts[1])) + ".png"), "image/png");
                else if (path == "/session/upload" && context.Request.HttpMethod == "POST")
                    StoreUpload(context);
                else
                    Send(response, 404, "text/plain", Encoding.UTF8.GetBytes("Not found"));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                try
                {
                    Send(response, 500, "text/plain", Encoding.UTF8.GetBytes(ex.Message));
                }
                catch (Exception)
                {
                }
            }
        }

        private static void Send(HttpListenerResponse response, int status, string contentType, byte[] body)
        {
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }

        private static void SendFile(HttpListenerResponse response, string file, string contentType)
        {
            if (File.Exists(file))
                Send(response, 200, contentType, File.ReadAllBytes(file));
            else
                Send(response, 404, "text/plain", Encoding.UTF8.GetBytes("Not found"));
        }

        /// <summary>
        /// The rows of a CSV file of the data folder, each by its header's column names.
        /// </summary>
        private List<Dictionary<string, string>> ReadCsv(string name)
        {
            List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
            using (CSVReader reader = new CSVReader(Path.Combine(dataDir, name)))
            {
                string[] header = reader.GetCSVLine();
                string[] fields;
                while ((fields = reader.GetCSVLine()) != null)
                {
                    if (fields.Length == 0)
                        continue;
                    Dictionary<string, string> row = new Dictionary<string, string>();
                    for (int i = 0; i < header.Length; i++)
                        row[header[i]] = i < fields.Length ? fields[i] : "";
                    rows.Add(row);
                }
            }
            return rows;
        }

        private void SendInventory(HttpListenerResponse response)
        {
            string timestamp = DateTime.Now.ToString("yyyyMMddHHmmssfff", CultureInfo.InvariantCulture);
            string dbName = "inventory-" + timestamp + ".db3";
            string work = Path.Combine(Path.GetTempPath(), "storeserver-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            try
            {
                string dbFile = Path.Combine(work, dbName);
                InventoryDb db = new InventoryDb();
                db.Open(dbFile);
                db.BeginTransaction();
                foreach (Dictionary<string, string> i in ReadCsv("items.csv"))
                {
                    db.InsertItem(i["ItemSid"], i["Upc"], i["Alu"], i["ItemNo"], i["DcsCode"], i["VendorCode"], i["StyleSid"],
                        i["Desc1"], i["Desc2"], "", "", i["Attrib"], i["Size"], i["Price"], i["Price"], i["Price"], i["Price"],
                        i["Qty"], i["Cost"], "0", "", "", (RproItemSerialMethod)int.Parse(i["SerialMethod"]), i["HasImage"] == "1",
                        "", "", "0", "0", "0");
                    db.UpsertDescription(i["Desc1"]);
                }
                foreach (Dictionary<string, string> s in ReadCsv("stores.csv"))
                    db.UpsertStore(s["SbsNo"], s["StoreNo"], s["StoreCode"], s["StoreName"]);
                db.CommitTransaction();
                db.Close();

                string zipFile = dbFile + ".zip";
                using (ZipOutputStream zip = new ZipOutputStream(File.Create(zipFile)))
                {
                    zip.PutNextEntry(new ZipEntry(dbName));
                    byte[] content = File.ReadAllBytes(dbFile);
                    zip.Write(content, 0, content.Length);
                    zip.CloseEntry();
                }
                response.AddHeader("Content-Disposition", "attachment; filename=" + dbName + ".zip");
                Send(response, 200, "application/zip", File.ReadAllBytes(zipFile));
            }
            finally
            {
                Directory.Delete(work, true);
            }
        }

        private void SendStoreQtys(HttpListenerContext context)
        {
            StoreQtyFindRequest request;
            using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                request = JsonConvert.DeserializeObject<StoreQtyFindRequest>(reader.ReadToEnd());
            }
            Dictionary<string, string> storeNames = new Dictionary<string, string>();
            foreach (Dictionary<string, string> s in ReadCsv("stores.csv"))
                storeNames[s["StoreNo"]] = s["StoreName"];

            StoreQtyFindResponse answer = new StoreQtyFindResponse();
            foreach (Dictionary<string, string> q in ReadCsv("store_qty.csv"))
            {
                if (q["ItemSid"] != request.ItemSid)
                    continue;
                string storeName;
                storeNames.TryGetValue(q["StoreNo"], out storeName);
                answer.StoreQtys.Add(new StoreQty { StoreNo = q["StoreNo"], StoreName = storeName, Qty = q["Qty"] });
            }
            Send(context.Response, 200, "application/json", Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer)));
        }

        private void StoreUpload(HttpListenerContext context)
        {
            string deviceId = context.Request.QueryString["deviceId"];
            string name = context.Request.QueryString["file"];
            string dir = Path.Combine(uploadsDir, Path.GetFileName(deviceId));
            Directory.CreateDirectory(dir);
            using (FileStream file = File.Create(Path.Combine(dir, Path.GetFileName(name))))
            {
                context.Request.InputStream.CopyTo(file);
            }
            Send(context.Response, 200, "text/plain", Encoding.UTF8.GetBytes("OK"));
        }
    }
}
