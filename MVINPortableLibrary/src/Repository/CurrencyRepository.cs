/*
 * Reads the currency list from the Currencies table, which the constructor has sqlite-net create
 * if it is missing.
 */
using Xamarin.Forms;
using System.Collections.Generic;
using System.Linq;
using MVINPortableLibrary.Interfaces;
using MVINPortableLibrary.Model;
using SQLite;

namespace MVINPortableLibrary.Repository
{
    public class CurrencyRepository : ICurrencyRepository
    {
        private readonly SQLiteConnection _sqlConnection;

        public CurrencyRepository()
        {
            this._sqlConnection = DependencyService.Get<ISQLite>().GetConnection();
            this._sqlConnection.CreateTable<Currencies>();
        }

        public List<Currencies> GetCurrencies()
        {
            var currencies = this._sqlConnection.Query<Currencies>("SELECT CurrencyCode, CurrencyName FROM [Currencies]");
            // Only CurrencyCode and CurrencyName are selected, so other mapped properties keep
            // their defaults, and sorting by CurrencyNameCode happens in memory rather than in
            // SQL.
            return currencies.OrderBy(p => p.CurrencyNameCode).ToList();
        }
    }
}
