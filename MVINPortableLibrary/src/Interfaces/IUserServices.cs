/*
 * Contract for user calls: update, insert with a result callback, and listing one user's requests
 * by id.
 */
using System.Collections.Generic;
using MVINPortableLibrary.Model;

namespace MVINPortableLibrary.Interfaces
{
    public interface IUserServices
    {
        void UpdateUser(User user);
        void InsertUser(User user, System.Func<string, bool> callback);
        List<UserRequest> GetAllRequests(string userId);
    }
}
