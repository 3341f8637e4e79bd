/*
 * Stores registration entries in a local SQLite table reached through the platform ISQLite
 * connection, and creates the table on construction. Callers insert rows, list them and remove
 * them by sort number.
 */
using System.Collections.Generic;
using MVINPortableLibrary.Interfaces;
using MVINPortableLibrary.Model;
using SQLite;
using Xamarin.Forms;

namespace MVINPortableLibrary.Repository
{
    /// <summary>
    /// Holds registration images, each identified for deletion by its SortNr.
    /// </summary>
    public class VehicleRegistrationsRepository : IVehicleRegistrationsRepository
    {
        private readonly SQLiteConnection _sqlConnection;

        public VehicleRegistrationsRepository()
        {
            _sqlConnection = DependencyService.Get<ISQLite>().GetConnection();
            _sqlConnection.CreateTable<VehicleRegistration>();
        }

        public List<VehicleRegistration> GetVehicleRegistrations()
        {
            // Only two columns are selected, so UserId on the returned objects keeps its default
            // value.
            return _sqlConnection.Query<VehicleRegistration>("SELECT VehicleRegistration, SortNr FROM [VehicleRegistrations]");
        }

        public void Insert(VehicleRegistration registration)
        {
			// The VehicleRegistrationImage property is written into the VehicleRegistration
			// column.
			_sqlConnection.Execute("INSERT INTO [VehicleRegistrations] (UserId, VehicleRegistration, SortNr) VALUES (?,?,?)", registration.UserId, registration.VehicleRegistrationImage, registration.SortNr);
        }

        public void Delete(int sortNr)
        {
			// Deletes every row that shares this SortNr.
			_sqlConnection.Execute("DELETE FROM [VehicleRegistrations] WHERE SortNr=?", sortNr);
        }
    }
}
