/*
 * Base of every request to the store server's web service. Process posts the request as JSON to
 * <service uri>api/<request class name> and reads the typed reply; a reply whose status is not OK
 * or NotModifed, and any failure to reach the server, is thrown as a TransactionException.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace RetailMobileLib.Services
{
    [Serializable]
    public class TransactionRequest<TResponse> where TResponse : TransactionResponse
    {
        private string deviceId;

        public string DeviceId
        {
            get { return deviceId; }
            set { deviceId = value; }
        }

        public TResponse Process(Uri serviceUri)
        {
            Uri uri = new Uri(serviceUri, "api/" + GetType().Name);
            TResponse response;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
                request.Method = "POST";
                request.ContentType = "application/json; charset=utf-8";
                byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this));
                request.ContentLength = body.Length;
                using (Stream s = request.GetRequestStream())
                {
                    s.Write(body, 0, body.Length);
                }
                using (HttpWebResponse resp = (HttpWebResponse)request.GetResponse())
                using (StreamReader sr = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                {
                    response = JsonConvert.DeserializeObject<TResponse>(sr.ReadToEnd());
                }
            }
            catch (Exception ex)
            {
                throw new TransactionException(ex.Message, ex, Status.CommunicationError, FollowUp.Retry);
            }
            if (response == null)
                throw new TransactionException("Empty response from " + uri, Status.CommunicationError, FollowUp.Retry);
            if (response.Status != Status.OK && response.Status != Status.NotModifed)
                throw new TransactionException(response.Message, response.Status, response.FollowUp);
            return response;
        }
    }
}
