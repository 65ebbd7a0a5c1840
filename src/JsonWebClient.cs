/*
 * Sends JSON requests with WebClient and deserializes the JSON reply into T. The Uri overloads
 * forward to the string overloads, and each call uses a fresh WebClient that is disposed
 * afterwards.
 */
using System;
using System.Net;
using System.Text;

namespace Calrevel.Web
{
    public class JsonWebClient : IJsonWebClient
    {
        private const string JsonContentTypeHeader = "application/json; charset=utf-8";

        public T MakeServiceRequest<T>(Uri uri, object request, string method = null)
        {
            return MakeServiceRequest<T>(uri.ToString(), request, method);
        }

        /// <summary>
        /// A null method leaves the HTTP verb to WebClient's default for UploadString.
        /// </summary>
        public T MakeServiceRequest<T>(string uri, object request, string method = null)
        {
            // The body is serialized before the WebClient is created, so a serialization failure
            // sends nothing.
            string requestString = request.ToJson();

            using (var webClient = new WebClient())
            {
                webClient.Encoding = Encoding.UTF8;
                webClient.Headers[HttpRequestHeader.ContentType] = JsonContentTypeHeader;
                string responseString = webClient.UploadString(uri, method, requestString);
                return responseString.FromJson<T>();
            }
        }

        public T MakeServiceGetRequest<T>(Uri uri)
        {
            return MakeServiceGetRequest<T>(uri.ToString());
        }

        public T MakeServiceGetRequest<T>(string uri)
        {
            using (var webClient = new WebClient())
            {
                webClient.Encoding = Encoding.UTF8;
                webClient.Headers[HttpRequestHeader.ContentType] = JsonContentTypeHeader;
                // The JSON content type is set even though a GET carries no body.
                string responseString = webClient.DownloadString(uri);
                return responseString.FromJson<T>();
            }
        }
    }
}
