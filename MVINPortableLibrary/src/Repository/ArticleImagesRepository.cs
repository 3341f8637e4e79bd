/*
 * Stores and reads user article images as Base64 text in the UserArticleImages table, using a
 * connection taken from the ISQLite dependency service in the constructor. The filtered reads, the
 * save and the filtered delete add IsDemo = 1 when StaticHelper.Demo is set and 0 otherwise, which
 * keeps demo images and real images apart. Insert takes IsDemo from the row it is given, and
 * DeleteAll and GetAll ignore both region and demo state. Article numbers and image data are bound
 * as ? parameters, while the integer values are written into the SQL text.
 */
using MVINPortableLibrary.Helpers;
using MVINPortableLibrary.Interfaces;
using MVINPortableLibrary.Model;
using SQLite;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace MVINPortableLibrary.Repository
{
    public class ArticleImagesRepository : IArticleImagesRepository
    {
        private readonly SQLiteConnection _sqlConnection;

        public ArticleImagesRepository()
        {
            this._sqlConnection = DependencyService.Get<ISQLite>().GetConnection();
        }

        public List<UserArticleImages> GetUserArticleImages(int regionId, int genArtNr)
        {
            // StaticHelper.Demo is read on every call, so switching demo mode changes which rows
            // later calls see without creating a new repository.
            int isDemo = StaticHelper.Demo ? 1 : 0;
            return this._sqlConnection.Query<UserArticleImages>($"SELECT * FROM [UserArticleImages] WHERE RegionId = {regionId} AND GenArtNr = {genArtNr} AND IsDemo = {isDemo}");
        }

        public string GetUserArticleImage(int regionId, string artNr, int genArtNr)
        {
            int isDemo = StaticHelper.Demo ? 1 : 0;
            var userArticleImgList = this._sqlConnection.Query<UserArticleImages>($"SELECT * FROM [UserArticleImages] WHERE RegionId = {regionId} AND ArtNr = ? AND GenArtNr = {genArtNr} AND IsDemo = {isDemo}", artNr);

            // Returns the Base64 text of the first matching row, or an empty string when nothing
            // matches; any further matching rows are ignored.
            return userArticleImgList.Count > 0 ? userArticleImgList.First().ImageBase64 : "";
        }

        public void SaveUserArticleImage(int regionId, string artNr, int genArtNr, string base64Image)
        {
            int isDemo = StaticHelper.Demo ? 1 : 0;
            // No existing row is looked up or replaced before this insert.
            this._sqlConnection.Execute($"INSERT INTO [UserArticleImages] ('RegionId','ArtNr','GenArtNr','ImageBase64','IsDemo') VALUES ({regionId},?,{genArtNr},?, {isDemo})", artNr, base64Image);
        }

        public void Insert(UserArticleImages image)
        {
            // Unlike SaveUserArticleImage, the demo flag comes from the row itself, so rows read
            // by GetAll keep their flag when they are inserted again.
            this._sqlConnection.Execute($"INSERT INTO [UserArticleImages] ('RegionId','ArtNr','GenArtNr','ImageBase64','IsDemo') VALUES ({image.RegionId},?,{image.GenArtNr},?, {image.IsDemo})", image.ArtNr, image.ImageBase64);
        }

        public void DeleteUserArticleImage(int regionId, int genArtNr, string imageBase64)
        {
            int isDemo = StaticHelper.Demo ? 1 : 0;
            // Rows are matched on the whole Base64 string, so every row in this region and generic
            // article that has identical image data is deleted in one call.
            this._sqlConnection.Execute($"DELETE FROM [UserArticleImages] WHERE RegionId = {regionId} AND GenArtNr = {genArtNr} AND ImageBase64 = ? AND IsDemo = {isDemo}", imageBase64);
        }

        public void DeleteAll()
        {
            // Clears the table across every region and both demo states.
            this._sqlConnection.Execute("DELETE FROM [UserArticleImages]");
        }

        public List<UserArticleImages> GetAll()
        {
            return this._sqlConnection.Query<UserArticleImages>("SELECT * FROM [UserArticleImages]");
        }
    }
}
