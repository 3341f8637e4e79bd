/*
 * Stores and reads vehicle articles in the VehicleArticles table through the platform SQLite
 * connection, and creates that table in the constructor. Articles are inserted one by one, cleared
 * all at once, listed, checked for existence, fetched by id, or looked up by region, GenArtNr and
 * OE number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MVINPortableLibrary.Interfaces;
using MVINPortableLibrary.Model;
using SQLite;
using Xamarin.Forms;

namespace MVINPortableLibrary.Repository
{
	public class VehicleArticlesRepository : IVehicleArticlesRepository
    {
		private readonly SQLiteConnection _sqlConnection;
        public VehicleArticlesRepository()
        {
			_sqlConnection = DependencyService.Get<ISQLite>().GetConnection();
            _sqlConnection.CreateTable<VehicleArticle>();
        }

        public void InsertVehicleArticle(VehicleArticle article)
        {
			// IsBodyPart is written as 0 or 1 through Convert.ToInt32, and Price is bound as the
			// decimal itself, not as en-US text.
			_sqlConnection.Execute(@"INSERT INTO [VehicleArticles] ('VehicleArticleId','Regionid','GenArtNr','ImapGroupId','OENumber','Price','IsBodyPart','ImageUrl') 
                    VALUES (?,?,?,?,?,?,?,?)", article.VehicleArticleId, article.RegionId, article.GenArtNr, article.ImapGroupId, article.OeNumber, article.Price, Convert.ToInt32(article.IsBodyPart), article.ImageUrl);
        }

        public void DeleteAllVehicleArticles()
        {
			_sqlConnection.Execute("DELETE FROM [VehicleArticles]");
        }

        public List<VehicleArticle> GetAllArticles()
        {
			return _sqlConnection.Query<VehicleArticle>("SELECT * FROM [VehicleArticles]");
        }

        public bool AnyArticle()
        {
            // LIMIT 1 reads at most one row, only to test whether the table is empty.
            var articles = _sqlConnection.Query<VehicleArticle>("SELECT * FROM [VehicleArticles] LIMIT 1");
			return articles.Any();
        }

        public VehicleArticle GetVehicleArticle(int vehicleArticleId)
        {
            var result = _sqlConnection.Query<VehicleArticle>("SELECT * FROM VehicleArticles WHERE VehicleArticleId = ?", vehicleArticleId);
            // First throws InvalidOperationException when the id is not found.
            return result.First();
        }

        public int GetVehicleArticleId(string genArtNr, int regionId , string oeNumber)
        {
            // The lower-case table and column names still match, because SQLite identifiers ignore
            // case.
            const string query = @"SELECT
                  va.VehicleArticleId
                FROM vehiclearticles AS va
                WHERE 
                  va.regionid = ?
AND  va.genartnr = ?
      AND            va.oenumber = ?
";

            // Part is used as the row type, and only its VehicleArticleId matches a returned
            // column. genArtNr arrives as text, but SQLite applies the column's integer affinity,
            // so "123" still matches 123. If no row matches, the method returns 0; if several
            // match, the first row returned wins.
            var part =
                _sqlConnection.Query<Part>(query, regionId, genArtNr, oeNumber).FirstOrDefault();

            return part?.VehicleArticleId ?? 0;
        }
       
    }
}
