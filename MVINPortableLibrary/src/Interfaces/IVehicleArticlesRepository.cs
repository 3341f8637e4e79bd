/*
 * Contract for vehicle articles: insert, clear, list, fetch by id, find an id from genArtNr,
 * region and OE number, and check whether any exist. Here genArtNr is a string.
 */
using System.Collections.Generic;
using MVINPortableLibrary.Model;

namespace MVINPortableLibrary.Interfaces
{
    public interface IVehicleArticlesRepository
    {
        void InsertVehicleArticle(VehicleArticle article);
        void DeleteAllVehicleArticles();
        List<VehicleArticle> GetAllArticles();
        VehicleArticle GetVehicleArticle(int vehicleArticleId);
        int GetVehicleArticleId(string genArtNr, int regionId, string oeNumber);
        bool AnyArticle();
    }
}
