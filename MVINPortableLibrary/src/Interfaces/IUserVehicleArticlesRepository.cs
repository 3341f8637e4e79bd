/*
 * Contract for user vehicle articles addressed by userPriceId: insert, update, fetch one or all,
 * list by genArtNr and region, and delete one or all. Restore takes the same list type that
 * IUserLocalPricesService.Restore passes to its callback.
 */
using System.Collections.Generic;
using MVINPortableLibrary.Model;

namespace MVINPortableLibrary.Interfaces
{
    public interface IUserVehicleArticlesRepository
    {
        void InsertUserVehicleArticle(UserVehicleArticle article);
        void UpdateVehicleArticle(UserVehicleArticle article);
        List<UserVehicleArticle> GetAllUserArticles();
        UserVehicleArticle GetUserArticle(int userPriceId);
        List<UserVehicleArticle> GetLastArticle();
        List<UserVehicleArticle> GetArticlesForGenArtNr(int genArtNr, int regionId);

        void DeleteUserPrice(int userPriceId);

        void DeleteAllUserVehicleArticles();
        void Restore(List<UserVehicleArticle> articles);
    }
}
