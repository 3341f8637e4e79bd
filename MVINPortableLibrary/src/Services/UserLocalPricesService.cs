/*
 * Sends a user's local price changes to the Api/UserLocalPrices endpoints and restores them from
 * there. Each method is async void: it starts a Task.Run that builds a new MvinConnectClient and
 * posts one request, then returns to its caller at the first await. Callers therefore cannot wait
 * for completion or see the reply. Only Restore hands a result back, through its callback.
 * Free-text values such as supplier, manufacturer and email are URL-encoded, and prices are
 * formatted with the en-US culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Threading.Tasks;
using Core.Helpers;
using MVINPortableLibrary.Interfaces;
using MVINPortableLibrary.Model;

namespace MVINPortableLibrary.Services
{
    public class UserLocalPricesService : BaseService, IUserLocalPricesService
    {
        public async void Insert(string userId, int userPriceId, int genArtNr, int regionId, string oeNumber, decimal price, string supplier, string manufacturer)
        {
            await Task.Run(() =>
            {
                MvinConnectClient client = new MvinConnectClient();
                // Formatting with en-US keeps a dot as the decimal separator whatever the device
                // culture; for example, 12.5m is sent as 12.5 rather than 12,5 under a German
                // culture.
                client.GetMvinResult<string>($"/Api/UserLocalPrices/Insert?userId={userId}&userPriceId={userPriceId}&genArtNr={genArtNr}&regionId={regionId}&oeNumber={oeNumber}&price={price.ToString(new CultureInfo("en-US"))}&supplier={WebUtility.UrlEncode(supplier)}&manufacturer={WebUtility.UrlEncode(manufacturer)}", RequestType.PostType);
            });
        }

        public async void Update(string userId, int userPriceId, string oeNumber, decimal price, string supplier, string manufacturer)
        {
            await Task.Run(() =>
            {
                MvinConnectClient client = new MvinConnectClient();
                // An update identifies the price only by userId and userPriceId; genArtNr and
                // regionId are not sent.
                client.GetMvinResult<string>($"/Api/UserLocalPrices/Update?userId={userId}&userPriceId={userPriceId}&oeNumber={oeNumber}&price={price.ToString(new CultureInfo("en-US"))}&supplier={WebUtility.UrlEncode(supplier)}&manufacturer={WebUtility.UrlEncode(manufacturer)}", RequestType.PostType);
            });
        }

        public async void Delete(string userId, int userPriceId)
        {
            await Task.Run(() =>
            {
                MvinConnectClient client = new MvinConnectClient();
                client.GetMvinResult<string>($"/Api/UserLocalPrices/DeletePrice?userId={userId}&userPriceId={userPriceId}", RequestType.PostType);
            });
        }

        public async void Restore(string userId, string email, Func<List<UserVehicleArticle>, bool> callback)
        {
            await Task.Run(() =>
            {
                MvinConnectClient client = new MvinConnectClient();
                var result = client.GetMvinResult<List<UserVehicleArticle>>($"/Api/UserLocalPrices/RestorePrices?userId={userId}&email={WebUtility.UrlEncode(email)}", RequestType.PostType);
                // The callback runs on the thread-pool thread used by Task.Run, not on the
                // caller's thread. It receives whatever GetMvinResult returned, without a check,
                // and its bool return is ignored.
                callback(result);
            });
        }

        public async void DeleteAll(string email, string userId)
        {
            await Task.Run(() =>
            {
                MvinConnectClient client = new MvinConnectClient();
                // The email is sent in a parameter named mail here, while Restore names it email.
                client.GetMvinResult<int?>($"/Api/UserLocalPrices/DeleteAll?userId={userId}&mail={WebUtility.UrlEncode(email)}", RequestType.PostType);
            });
        }
    }
}
