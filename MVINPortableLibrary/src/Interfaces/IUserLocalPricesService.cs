/*
 * Contract for a user's own article prices, each keyed by userId and userPriceId. Insert also sets
 * genArtNr and region, which Update cannot change. Restore delivers a list of UserVehicleArticle
 * through a callback. DeleteAll takes email before userId, the reverse of Restore's order.
 */
using System.Collections.Generic;
using MVINPortableLibrary.Model;

namespace MVINPortableLibrary.Interfaces
{
    public interface IUserLocalPricesService
    {
        void Insert(string userId, int userPriceId, int genArtNr, int regionId, string oeNumber, decimal price, string supplier, string manufacturer);

        void Update(string userId, int userPriceId, string oeNumber, decimal price, string supplier, string manufacturer);
        void Delete(string userId, int userPriceId);
        void Restore(string userId, string email, System.Func<List<UserVehicleArticle>, bool> callback);
        void DeleteAll(string email, string userId);
    }
}
