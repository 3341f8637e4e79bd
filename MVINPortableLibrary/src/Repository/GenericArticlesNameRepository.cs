/*
 * Looks up generic article names per language in GenericArticlesName, either a single name by
 * article number or all names for one language.
 */
using System.Collections.Generic;
using System.Linq;
using MVINPortableLibrary.Interfaces;
using MVINPortableLibrary.Model;
using SQLite;
using Xamarin.Forms;

namespace MVINPortableLibrary.Repository
{
    public class GenericArticlesNameRepository : IGenericArticlesNameRepository
    {
        private readonly SQLiteConnection _sqlConnection;

        public GenericArticlesNameRepository()
        {
            _sqlConnection = DependencyService.Get<ISQLite>().GetConnection();
            _sqlConnection.CreateTable<GenericArticlesName>();
        }

        public string GetName(int genArtNr, int sprachNr)
        {
            var names = _sqlConnection.Query<GenericArticlesName>($"SELECT Name AS [Name] FROM [GenericArticlesName] WHERE GenArtNr={genArtNr} AND SprachNr={sprachNr}");
            // Falls back to the literal "[?]" when no row matches; when several rows match, the
            // first returned row wins.
            return names.Any() ? names.FirstOrDefault().Name : "[?]";
        }

        public List<GenericArticlesName> GetAllNames(int sprachNr)
        {
            // Each row carries only GenArtNr and Name, and SprachNr excludes the rows of every
            // other language.
            return _sqlConnection.Query<GenericArticlesName>($"SELECT GenArtNr, Name AS [Name] FROM [GenericArticlesName] WHERE SprachNr={sprachNr}");
        }
    }
}
