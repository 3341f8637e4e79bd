/*
 * Posts user profile data and registrations to the Api/User endpoints and fetches a user's
 * requests. UpdateUser and InsertUser run their request inside Task.Run and return to the caller
 * at once, and InsertUser passes the server's string reply to its callback. GetAllRequests runs on
 * the caller's thread and blocks it until the reply arrives.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Core.Helpers;
using MVINPortableLibrary.Interfaces;
using MVINPortableLibrary.Model;

namespace MVINPortableLibrary.Services
{
    public class UserServices : BaseService, IUserServices
    {
        public async void UpdateUser(User user)
        {
            await Task.Run(() =>
            {
                MvinConnectClient client = new MvinConnectClient();
                // The first and last names are URL-encoded, so characters such as spaces or
                // ampersands cannot split the query string.
                client.GetMvinResult<string>($"/Api/User/UpdateUser?UserId={user.UserGuid}&title={user.Title}&firstName={WebUtility.UrlEncode(user.FirstName)}&lastName={WebUtility.UrlEncode(user.LastName)}&currency={user.CurrentCurrency}", RequestType.PostType);
            });
        }


        public async void InsertUser(User user, Func<string, bool> callback)
        {
            await Task.Run(() =>
            {
                MvinConnectClient client = new MvinConnectClient();
                var result = client.GetMvinResult<string>($"/Api/User/InsertUser?UserId={user.UserGuid}&Email={WebUtility.UrlEncode(user.Email)}&DeviceId={user.DeviceId}", RequestType.PostType);
                // The callback runs on the thread-pool thread, and the bool it returns is ignored.
                callback(result);
            });
        }

        public List<UserRequest> GetAllRequests(string userId)
        {
            MvinConnectClient client = new MvinConnectClient();
            return client.GetMvinResult<List<UserRequest>>($"/Api/User/GetAllRequests?userId={userId}", RequestType.PostType);
        }
    }
}
