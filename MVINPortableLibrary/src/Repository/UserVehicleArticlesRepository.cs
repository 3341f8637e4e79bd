/*
 * Keeps the user's own article prices in the UserVehicleArticles table, through the platform
 * SQLite connection, and creates that table in the constructor. Rows are added, changed and
 * deleted by their UserPriceId, and can be listed all together or by GenArtNr and region. Restore
 * writes back a saved list with its original ids, so a caller can empty the table with
 * DeleteAllUserVehicleArticles and then reload it.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MVINPortableLibrary.Interfaces;
using MVINPortableLibrary.Model;
using SQLite;
using Xamarin.Forms;

namespace MVINPortableLibrary.Repository
{
    public class UserVehicleArticlesRepository : IUserVehicleArticlesRepository
    {
		private readonly SQLiteConnection _sqlConnection;
        public UserVehicleArticlesRepository()
        {
			_sqlConnection = DependencyService.Get<ISQLite>().GetConnection();
            _sqlConnection.CreateTable<UserVehicleArticle>();
        }

        public void InsertUserVehicleArticle(UserVehicleArticle article)
        {
			// UserPriceId is left out so that autoincrement assigns it. Price is sent as text
			// formatted with en-US culture, so 12.5 is written as "12.5" and not as "12,5" on a
			// device that uses a comma as the decimal separator.
			_sqlConnection.Execute("INSERT INTO [UserVehicleArticles] (GenArtNr, RegionId, OeNumber, Price, Supplier, Manufacturer) VALUES (?,?,?,?,?,?)", article.GenArtNr, article.RegionId, article.OeNumber, article.Price.ToString(new CultureInfo("en-US")), article.Supplier, article.Manufacturer);
		}

        public void UpdateVehicleArticle(UserVehicleArticle article)
        {
			// Matches the row by UserPriceId; GenArtNr and RegionId keep their values.
			_sqlConnection.Execute("UPDATE [UserVehicleArticles] SET OeNumber = ?, Price = ?, Supplier = ?, Manufacturer = ? WHERE UserPriceId = ?", article.OeNumber, article.Price.ToString(new CultureInfo("en-US")), article.Supplier, article.Manufacturer, article.UserPriceId);
        }

        public List<UserVehicleArticle> GetAllUserArticles()
        {
            return _sqlConnection.Query<UserVehicleArticle>("SELECT * FROM UserVehicleArticles");
        }

        public UserVehicleArticle GetUserArticle(int userPriceId)
        {
            // First throws InvalidOperationException when no row has this id.
            return _sqlConnection.Query<UserVehicleArticle>("SELECT * FROM UserVehicleArticles WHERE UserPriceId = ?", userPriceId).First();
        }

        public List<UserVehicleArticle> GetLastArticle()
        {
            // Returns a list holding at most the one row with the highest UserPriceId; the list is
            // empty when the table is empty.
            return _sqlConnection.Query<UserVehicleArticle>("SELECT * FROM UserVehicleArticles ORDER BY UserPriceId DESC LIMIT 1");
        }

        public List<UserVehicleArticle> GetArticlesForGenArtNr(int genArtNr, int regionId)
        {
            return _sqlConnection.Query<UserVehicleArticle>("SELECT * FROM UserVehicleArticles WHERE GenArtNr = ? AND RegionId = ?", genArtNr, regionId);
        }

        public void DeleteAllUserVehicleArticles()
        {
            _sqlConnection.Execute("DELETE FROM UserVehicleArticles");
        }
		
		public void DeleteUserPrice(int userPriceId)
		{
			_sqlConnection.Execute("DELETE FROM UserVehicleArticles WHERE UserPriceId = ?", userPriceId);
		}
		 /// <summary>
		 /// Inserts each row with its own UserPriceId, so the ids match the ones saved before. Rows
		 /// go in one at a time with no transaction: if one fails, for example on an id already
		 /// present, the earlier rows stay and the rest are not inserted. An empty list changes
		 /// nothing.
		 /// </summary>
		 public void Restore(List<UserVehicleArticle> articles)
        {
            foreach (var article in articles)
            {
                _sqlConnection.Execute("INSERT INTO [UserVehicleArticles] (UserPriceId, GenArtNr, RegionId, OeNumber, Price, Supplier, Manufacturer) VALUES (?,?,?,?,?,?,?)", article.UserPriceId, article.GenArtNr, article.RegionId, article.OeNumber, article.Price.ToString(new CultureInfo("en-US")), article.Supplier, article.Manufacturer);
            }
        }
    }
}
