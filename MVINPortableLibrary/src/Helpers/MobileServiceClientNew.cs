/*
 * Calls a named API through the base mobile service client and swallows any failure. On an
 * exception, BaseService.CatchCallback is called with no arguments, the exception itself is
 * dropped, and default(T) is returned.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices;
using MVINPortableLibrary.Services;

namespace MVINPortableLibrary.Helpers
{
    public class MobileServiceClientNew : MobileServiceClient
    {
        /// <summary>
        /// Callers cannot tell a failure from a real default result, such as null for a reference
        /// type T or zero for a numeric one.
        /// </summary>
        public async Task<T> InvokeApiAsync<T>(string apiName, HttpMethod method, IDictionary<string, string> parameters)
        {
            var result = default(T);
            try
            {
                result = await base.InvokeApiAsync<T>(apiName, method, parameters);
            }
            catch (Exception)
            {
                BaseService.CatchCallback();
            }
            return result;
        }
    }
}
