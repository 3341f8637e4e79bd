/*
 * Reads the complete Chassis, DriveTypes and FuelTypes lookup tables as lists. Unlike the other
 * repositories it creates no tables, so these tables must already exist in the database.
 */
using System.Collections.Generic;
using MVINPortableLibrary.Interfaces;
using MVINPortableLibrary.Model;
using SQLite;
using Xamarin.Forms;

namespace MVINPortableLibrary.Repository
{
    public class SpinnerRepository : ISpinnerRepository
    {
        private readonly SQLiteConnection _sqlConnection;

        public SpinnerRepository()
        {
            _sqlConnection = DependencyService.Get<ISQLite>().GetConnection();
        }

        public List<Chassis> GetChassis()
        {
            // Each method is a plain full-table read, with no filtering or ordering.
            return _sqlConnection.Query<Chassis>($"SELECT * FROM [Chassis]");
        }

        public List<DriveTypes> GetDriveTypes()
        {
            return _sqlConnection.Query<DriveTypes>($"SELECT * FROM [DriveTypes]");
        }

        public List<FuelTypes> GetFuelTypes()
        {
            return _sqlConnection.Query<FuelTypes>($"SELECT * FROM [FuelTypes]");
        }
    }
}
