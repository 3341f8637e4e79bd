/*
 * Sends one synchronous HTTP request to the backend and turns the response into the requested
 * type. GetMvinResult resolves the resource against the mobile service's application URI and picks
 * the HTTP verb from RequestType. It blocks until the response arrives, then returns raw bytes, a
 * quote-trimmed string or a JSON-deserialized object, depending on T. The services in this library
 * call it inside Task.Run, so the blocking stays off the caller's thread.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Core.Helpers;
using MVINPortableLibrary.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MVINPortableLibrary
{
    public class MvinConnectClient
    {
        private const string JsonContentType = "application/json";

        public Uri BaseUri => BaseService.MobileService.ApplicationUri;

        public T GetMvinResult<T>(string resource, RequestType requestType = RequestType.PostType, string data = null)
        {
            // A resource starting with "/" resolves from the host root, so any path on the base
            // URI is dropped.
            var uri = new Uri(BaseUri, resource);
            // Each call creates and disposes its own HttpClient, so headers set below never carry
            // over to other requests.
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", "");
                HttpResponseMessage response;
                switch (requestType)
                {
                    case RequestType.GetType:
                    case RequestType.HeadType:
                        response = client.GetAsync(uri).Result;
                        break;
                    case RequestType.PostType:
                        // Asks for JSON back, but the body below is labelled application/xml.
                        // OrderService passes an XML-serialized order here.
                        client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(JsonContentType));
                        if (data != null)
                        {
                            HttpContent stringContent = new StringContent(data, Encoding.UTF8, "application/xml");
                            stringContent.Headers.ContentType = new MediaTypeHeaderValue("application/xml");
                            response = client.PostAsync(uri, stringContent).Result;
                        }
                        else
                        {
                            response = client.PostAsync(uri, null).Result;
                        }

                        break;
                    case RequestType.PutType:
                        // The data string itself is serialized as JSON, so the body is a quoted,
                        // escaped JSON string rather than the raw text.
                        HttpContent content = new StringContent(JsonConvert.SerializeObject(data, new IsoDateTimeConverter()),
                                Encoding.UTF8,
                            JsonContentType);
                        content.Headers.ContentType =
                            new MediaTypeHeaderValue(JsonContentType);
                        response = client.PutAsync(uri, content).Result;
                        break;
                    case RequestType.DeleteType:
                        response = client.DeleteAsync(uri).Result;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(requestType), requestType, null);
                }
                if (response.IsSuccessStatusCode)
                {
                    if (typeof(T).IsArray && (typeof(T).GetElementType() == typeof(byte)))
                        return (T)(object)response.Content.ReadAsByteArrayAsync().Result;
                    // A quoted reply such as "OK" comes back as OK, because TrimStart and TrimEnd
                    // strip every leading and trailing quote character.
                    if (typeof(T) == typeof(string))
                        return (T)(object)response.Content.ReadAsStringAsync().Result.TrimStart('"')
                                .TrimEnd('"');
                    return JsonConvert.DeserializeObject<T>(response.Content.ReadAsStringAsync().Result);
                }
                // Any non-success status throws with the response body as the message, so the
                // caller gets no value back.
                throw new
                        Exception(response.Content.ReadAsStringAsync().Result);
            }
        }
    }
}
