/*
 * Plain HTTP GET requests to the store server, with the server timeouts of the settings. The
 * name/value arguments become the query string. A response that is not a success is thrown by
 * HttpWebRequest as a WebException, as on the device.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace RetailMobile
{
    public class HttpUtil
    {
        public static readonly log4net.ILog log = log4net.LogManager.GetLogger("RetailMobile.HttpUtil");

        /// <summary>
        /// GETs the uri with the query built from nameValues (name, value, name, value, ...).
        /// The caller disposes the response.
        /// </summary>
        public static HttpWebResponse Get(string uri, params string[] nameValues)
        {
            StringBuilder url = new StringBuilder(uri);
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
            {
                url.Append(i == 0 ? '?' : '&');
                url.Append(Uri.EscapeDataString(nameValues[i]));
                url.Append('=');
                url.Append(Uri.EscapeDataString(nameValues[i + 1] ?? ""));
            }
            log.Debug("GET " + url);

            GlobalConfig config = GlobalConfig.Instance;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url.ToString());
            request.Method = "GET";
            request.Timeout = config.ServerResponseTimeout;
            request.ReadWriteTimeout = config.ServerTotalTimeout;
            return (HttpWebResponse)request.GetResponse();
        }

        /// <summary>
        /// GETs the uri and saves the body of a successful response to localPath.
        /// </summary>
        public static HttpWebResponse GetFile(string uri, string localPath)
        {
            HttpWebResponse response = Get(uri);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                using (Stream body = response.GetResponseStream())
                using (FileStream file = File.Create(localPath))
                {
                    body.CopyTo(file);
                }
            }
            return response;
        }
    }
}
