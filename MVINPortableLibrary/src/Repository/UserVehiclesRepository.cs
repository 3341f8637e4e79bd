/*
 * Adds vehicles to the UserVehicles table through the platform SQLite connection, and creates the
 * table first in the constructor.
 */
using System.Collections.Generic;
using MVINPortableLibrary.Interfaces;
using MVINPortableLibrary.Model;
using SQLite;
using Xamarin.Forms;

namespace MVINPortableLibrary.Repository
{
	public class UserVehiclesRepository : IUserVehiclesRepository
    {
		private readonly SQLiteConnection _sqlConnection;
        public UserVehiclesRepository()
        {
            _sqlConnection = DependencyService.Get<ISQLite>().GetConnection();
            _sqlConnection.CreateTable<UserVehicles>();
        }
        /// <summary>
        /// Query runs the INSERT, which yields no rows, so the returned list is empty. Reusing a
        /// VehicleId breaks the primary key and throws. Price, as with the other repositories, is
        /// not involved here; every value is bound in the same order as the column list.
        /// </summary>
        public List<UserVehicles> InsertUserVehicle(UserVehicles userVehicle)
        {
            return _sqlConnection.Query<UserVehicles>(@"INSERT INTO [UserVehicles] (VehicleId, ImapVehicleId, VehicleManufacturer, VehicleModel, VehicleMotor, VIN) 
                                                     VALUES 
                                                     (?,?,?,?,?,?)", userVehicle.VehicleId, userVehicle.ImapVehicleId, userVehicle.VehicleManufacturer, userVehicle.VehicleModel, userVehicle.VehicleMotor, userVehicle.VIN);
        }
    }
}
