/*
 * Tests JsonWebClient and WcfDataServicesUriUtilities against real HTTP on the loopback interface.
 * The first test runs an HttpListener that echoes each request's method, content type and body
 * back as JSON, and checks what the client sends for POST, PUT and GET. The second test hosts
 * OrderQueryService with WebServiceHost; its operation returns what the utilities read from the
 * current request's query string. That test checks the values both during a request and with no
 * request in progress.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text;
using System.Threading.Tasks;
using Calrevel.Web.Utilities;
using Xunit;

namespace Calrevel.Web.Tests
{
    public class HostedTests
    {
        public class ServiceAnswer
        {
            public string Method { get; set; }
            public string ContentType { get; set; }
            public string Body { get; set; }
        }

        [ServiceContract]
        public class OrderQueryService
        {
            /// <summary>
            /// Answers with what the utilities read from this request.
            /// </summary>
            [OperationContract, WebGet(UriTemplate = "orders", ResponseFormat = WebMessageFormat.Json)]
            public string[] Orders()
            {
                // In order, these are the customer parameter, paid and open read as booleans (open
                // defaulting to true), the $filter value for the field named by the field
                // parameter, and whether the request URI contains "orders".
                return new[]
                {
                    WcfDataServicesUriUtilities.GetQueryStringParamValue("customer"),
                    WcfDataServicesUriUtilities.GetBooleanQueryStringParamValue("paid").ToString(),
                    WcfDataServicesUriUtilities.GetBooleanQueryStringParamValue("open", true).ToString(),
                    WcfDataServicesUriUtilities.GetODataFilterParamValue(WcfDataServicesUriUtilities.GetQueryStringParamValue("field")),
                    WcfDataServicesUriUtilities.DoesRequestUriContain("orders").ToString()
                };
            }
        }

        private static string GetLoopbackUri()
        {
            // Binding to port 0 lets the operating system pick a free port, which is read and
            // released at once so that the listener or the service host can take it.
            var portFinder = new TcpListener(IPAddress.Loopback, 0);
            portFinder.Start();
            int port = ((IPEndPoint)portFinder.LocalEndpoint).Port;
            portFinder.Stop();
            return string.Format("http://127.0.0.1:{0}/", port);
        }

        [Fact]
        public void JsonWebClientSendsAndReadsJson()
        {
            string baseUri = GetLoopbackUri();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(baseUri);
                listener.Start();
                // The service answers each of the three calls with what it received.
                Task.Run(() =>
                {
                    // The loop answers three requests, matching the three client calls below.
                    for (int i = 0; i < 3; i++)
                    {
                        HttpListenerContext context = listener.GetContext();
                        // The body is read as UTF-8 so that the "ÅB" sent by the client comes back
                        // unchanged.
                        string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                        var answer = new ServiceAnswer { Method = context.Request.HttpMethod, ContentType = context.Request.ContentType, Body = body };
                        byte[] answerBytes = Encoding.UTF8.GetBytes(answer.ToJson());
                        context.Response.OutputStream.Write(answerBytes, 0, answerBytes.Length);
                        // Closing the response sends it and ends the request, which lets the
                        // client's call return.
                        context.Response.Close();
                    }
                });
                var client = new JsonWebClient();

                // With no method given, the client sends a POST with content type
                // application/json; charset=utf-8 and the order as its JSON body.
                var posted = client.MakeServiceRequest<ServiceAnswer>(baseUri + "orders", new HelperTests.Order { Code = "ÅB", Quantity = 2 });
                var put = client.MakeServiceRequest<ServiceAnswer>(new Uri(baseUri + "orders/1"), new HelperTests.Order { Code = "CD" }, "PUT");
                // A GET sends no body, so the echoed body is expected to be empty.
                var got = client.MakeServiceGetRequest<ServiceAnswer>(baseUri + "orders/1");

                Assert.Equal("POST", posted.Method);
                Assert.Equal("application/json; charset=utf-8", posted.ContentType);
                Assert.Equal("ÅB", posted.Body.FromJson<HelperTests.Order>().Code);
                Assert.Equal(2, posted.Body.FromJson<HelperTests.Order>().Quantity);
                Assert.Equal("PUT", put.Method);
                Assert.Equal("CD", put.Body.FromJson<HelperTests.Order>().Code);
                Assert.Equal("GET", got.Method);
                Assert.Equal("", got.Body);
            }
        }

        [Fact]
        public void WcfRequestQueryAndFilterAreRead()
        {
            string baseUri = GetLoopbackUri();
            using (var host = new WebServiceHost(typeof(OrderQueryService), new Uri(baseUri)))
            {
                host.Open();
                using (var webClient = new WebClient())
                {
                    // "%24filter" is "$filter" URL-encoded and "%27AB%27" is 'AB', so the filter
                    // reads Code eq 'AB' and the value is expected without its quotes. paid=TRUE
                    // reads as true, and the missing open parameter gives its default of true.
                    string quoted = webClient.DownloadString(baseUri + "orders?customer=Ann&paid=TRUE&field=Code&%24filter=Code%20eq%20%27AB%27");
                    // Here customer is absent and gives null, paid=1 is not read as true, an empty
                    // open gives False rather than the default, and the unquoted filter value in
                    // Quantity eq 5 gives null.
                    string unquoted = webClient.DownloadString(baseUri + "orders?paid=1&open=&field=Quantity&%24filter=Quantity%20eq%205");

                    Assert.Equal(new[] { "Ann", "True", "True", "AB", "True" }, quoted.FromJson<string[]>());
                    Assert.Equal(new[] { null, "False", "False", null, "True" }, unquoted.FromJson<string[]>());
                }
            }

            // Once the host is closed and no request is in progress, the utilities give null and
            // false rather than throwing.
            Assert.Null(WcfDataServicesUriUtilities.GetQueryStringParamValue("customer"));
            Assert.False(WcfDataServicesUriUtilities.DoesRequestUriContain("orders"));
        }
    }
}
