/*
 * Contract for per-user article images, kept as base64 strings and keyed by region and generic
 * article number. It covers lookup, save, raw insert and full listing. DeleteUserArticleImage
 * picks the image by its base64 content, not by article number.
 */
using System.Collections.Generic;
using MVINPortableLibrary.Model;

namespace MVINPortableLibrary.Interfaces
{
    public interface IArticleImagesRepository
    {
        List<UserArticleImages> GetUserArticleImages(int regionId, int genArtNr);

        string GetUserArticleImage(int regionId, string artNr, int genArtNr);

        void SaveUserArticleImage(int regionId, string artNr, int genArtNr, string base64Image);
        void DeleteUserArticleImage(int regionId, int genArtNr, string imageBase64);
        void DeleteAll();

        void Insert(UserArticleImages image);
        List<UserArticleImages> GetAll();
    }
}
