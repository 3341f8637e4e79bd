/*
 * Loads the pairs of region id and generic article number from GenArtNrForRegions, and makes sure
 * the mapped table exists when the repository is constructed.
 */
using System.Collections.Generic;
using MVINPortableLibrary.Interfaces;
using MVINPortableLibrary.Model;
using SQLite;
using Xamarin.Forms;


namespace MVINPortableLibrary.Repository
{
    public class GenArtNrForRegionsRepository : IGenArtNrForRegionsRepository
    {
        private readonly SQLiteConnection _sqlConnection;

        public GenArtNrForRegionsRepository()
        {
            _sqlConnection = DependencyService.Get<ISQLite>().GetConnection();
            _sqlConnection.CreateTable<GenArtNrForRegions>();
        }

        public List<GenArtNrForRegions> GetGenArtNrForRegions()
        {
            // Only these two columns are selected, so any other property of each returned object
            // keeps its default value.
            return _sqlConnection.Query<GenArtNrForRegions>("SELECT ImapRegionId, GenArtNr FROM [GenArtNrForRegions]");
        }
    }
}
