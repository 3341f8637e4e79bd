/*
 * Reads every row of the BodyParts table through a SQLite connection obtained from the
 * Xamarin.Forms dependency service, creating the mapped table first if it is absent.
 */
using System.Collections.Generic;
using MVINPortableLibrary.Interfaces;
using MVINPortableLibrary.Model;
using SQLite;
using Xamarin.Forms;

namespace MVINPortableLibrary.Repository
{
    public class BodyPartsRepository : IBodyPartsRepository
    {
        private readonly SQLiteConnection _sqlConnection;

        public BodyPartsRepository()
        {
            _sqlConnection = DependencyService.Get<ISQLite>().GetConnection();
            _sqlConnection.CreateTable<BodyParts>();
        }

        public List<BodyParts> GetAllBodyParts()
        {
            return _sqlConnection.Query<BodyParts>("SELECT * FROM BodyParts");
        }
    }
}
