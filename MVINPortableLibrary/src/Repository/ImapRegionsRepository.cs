/*
 * Returns every row of ImapRegions, after making sure at construction that the mapped table exists
 * on the connection supplied by the dependency service.
 */
using System.Collections.Generic;
using MVINPortableLibrary.Interfaces;
using SQLite;
using Xamarin.Forms;

namespace MVINPortableLibrary.Repository
{
    public class ImapRegionsRepository : IImapRegionsRepository
    {
        private readonly SQLiteConnection _sqlConnection;

        public ImapRegionsRepository()
        {
            _sqlConnection = DependencyService.Get<ISQLite>().GetConnection();
            _sqlConnection.CreateTable<ImapRegions>();
        }

        public List<ImapRegions> GetAllRegions()
        {
            return _sqlConnection.Query<ImapRegions>("SELECT * FROM [ImapRegions]");
        }
    }
}
