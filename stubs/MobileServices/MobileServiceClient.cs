// Stand-in for the Azure Mobile Services client (Microsoft.WindowsAzure.MobileServices), which
// NuGet does not serve: only the members that BaseService, MvinConnectClient and
// MobileServiceClientNew call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Microsoft.WindowsAzure.MobileServices
{
    public class MobileServiceClient
    {
        public MobileServiceClient()
        {
        }

        public MobileServiceClient(string applicationUrl)
        {
            ApplicationUri = new Uri(applicationUrl);
        }

        public Uri ApplicationUri { get; }

        public async Task<T> InvokeApiAsync<T>(string apiName, HttpMethod method, IDictionary<string, string> parameters)
        {
            var query = parameters == null
                ? ""
                : string.Join("&", parameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? "")));
            var uri = new Uri(ApplicationUri, "api/" + apiName + (query.Length > 0 ? "?" + query : ""));
            using (var client = new HttpClient())
            using (var response = await client.SendAsync(new HttpRequestMessage(method, uri)))
            {
                var body = await response.Content.ReadAsStringAsync();
                // A failed status throws HttpRequestException here, whereas the real client throws
                // MobileServiceInvalidOperationException.
                if (!response.IsSuccessStatusCode)
                    throw new HttpRequestException($"{(int)response.StatusCode}: {body}");
                return JsonConvert.DeserializeObject<T>(body);
            }
        }
    }
}
