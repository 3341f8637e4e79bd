/*
 * Reports an error about a vehicle article to the backend as a fire-and-forget POST, with every
 * field carried in the query string.
 */
using System;
using System.Threading.Tasks;
using Core.Helpers;
using MVINPortableLibrary.Interfaces;
using MVINPortableLibrary.Model;

namespace MVINPortableLibrary.Services
{
    public class ErrorReportService : BaseService, IErrorReportService
    {

        /// <summary>
        /// Because this is async void, the caller cannot await it or see the reply, and the reply
        /// is discarded.
        /// </summary>
        public async void ReportError(string userId, ErrorReport error)
        {
            await Task.Run(() =>
            {
                var client = new MvinConnectClient();
                client.GetMvinResult<string>(
                        $"/Api/ErrorReport/ReportError?vehicleArticleId={Encode(error.VehicleArticleId)}&userId={Encode(userId)}&message={Encode(error.Message)}&wrongOe={Encode(error.WrongOe)}&wrongPosition={Encode(error.WrongPosition)}&wrongPrice={Encode(error.WrongPrice)}&wrongImage={Encode(error.WrongImage)}&wrongGenArt={Encode(error.WrongGenArt)}");
            });
        }

        private static string Encode(object value)
        {
            // Null becomes an empty value. Anything else goes through ToString and
            // percent-escaping, so "a b&c" becomes "a%20b%26c".
            return value == null ? string.Empty : Uri.EscapeDataString(value.ToString());
        }
    }
}
