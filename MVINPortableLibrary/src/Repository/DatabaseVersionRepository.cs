/*
 * Reads the version number stored in the DatabaseVersion table of the local database.
 */
using Xamarin.Forms;
using MVINPortableLibrary.Interfaces;
using SQLite;

namespace MVINPortableLibrary.Repository
{
    public class DatabaseVersionRepository : IDatabaseVersionRepository
    {
        private readonly SQLiteConnection _sqlConnection;

        public DatabaseVersionRepository()
        {
            this._sqlConnection = DependencyService.Get<ISQLite>().GetConnection();
        }

        public int GetUserDatabaseVersion()
        {
            // ExecuteScalar takes the first column of the first returned row, so if the table
            // holds several rows, only the first one counts.
            return this._sqlConnection.ExecuteScalar<int>("SELECT Version FROM DatabaseVersion");
        }
    }
}
