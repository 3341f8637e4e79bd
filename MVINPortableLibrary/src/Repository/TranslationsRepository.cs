/*
 * Returns every interface translation in one language by selecting the InterfaceTranslations
 * column named by the ISO code.
 */
using System.Collections.Generic;
using MVINPortableLibrary.Interfaces;
using MVINPortableLibrary.Model;
using SQLite;
using Xamarin.Forms;

namespace MVINPortableLibrary.Repository
{
    public class TranslationsRepository : ITranslationsRepository
    {
        private readonly SQLiteConnection _sqlConnection;

        public TranslationsRepository()
        {
            _sqlConnection = DependencyService.Get<ISQLite>().GetConnection();
            _sqlConnection.CreateTable<Translations>();
        }
        public List<Translations> GetAllTranslations(string langIso)
        {
            // The code is wrapped in double quotes, with inner quotes doubled, so SQLite reads it
            // as a column identifier; the column is then aliased to Translation for mapping.
            var column = "\"" + (langIso ?? string.Empty).Replace("\"", "\"\"") + "\"";
            return _sqlConnection.Query<Translations>($"SELECT {column} AS [Translation],InterfaceTranslationId FROM [InterfaceTranslations]");
        }
    }
}
