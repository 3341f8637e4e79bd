/*
 * Reads language rows through the SQLite connection supplied by the Xamarin dependency service.
 * The constructor creates the Languages table first so later queries never find it missing. The
 * class lists every language or maps one language id to its ISO code.
 */
using System.Collections.Generic;
using System.Linq;
using MVINPortableLibrary.Interfaces;
using MVINPortableLibrary.Model;
using SQLite;
using Xamarin.Forms;

namespace MVINPortableLibrary.Repository
{
    /// <summary>
    /// Language lookups.
    /// </summary>
    public class LanguageRepository : ILanguageRepository
    {
        private readonly SQLiteConnection _sqlConnection;

        public LanguageRepository()
        {
            _sqlConnection = DependencyService.Get<ISQLite>().GetConnection();
            _sqlConnection.CreateTable<Languages>();
        }

        public List<Languages> GetLanguages()
        {
            return _sqlConnection.Query<Languages>("SELECT LanguageId, Name, LanguageIso FROM [Languages]");
        }

        /// <summary>
        /// Returns an empty string when the id is unknown.
        /// </summary>
        public string GetLanguageIsoCode(int langId)
        {
            var result = _sqlConnection.Query<Languages>($"SELECT LanguageIso FROM [Languages] WHERE LanguageId = '{langId}'");
            // Only LanguageIso is selected, so the other fields of the mapped row stay at their
            // defaults. If several rows match, the first one is used.
            return result.Count > 0 ? result.FirstOrDefault().LanguageIso : "";
        }
    }
}
