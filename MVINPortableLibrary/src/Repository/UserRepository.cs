/*
 * Reads and writes the local user record in the User table, through a SQLite connection obtained
 * from the platform by way of the Xamarin.Forms DependencyService. The constructor creates the
 * table before any query runs. None of the update statements has a WHERE clause, so each one sets
 * its column on every row. GetUser reads only the first row, so the code treats the table as
 * holding one user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MVINPortableLibrary.Interfaces;
using MVINPortableLibrary.Model;
using SQLite;
using Xamarin.Forms;

namespace MVINPortableLibrary.Repository
{
    public class UserRepository : IUserRepository
    {
		private readonly SQLiteConnection _sqlConnection;

        public UserRepository()
        {
			_sqlConnection = DependencyService.Get<ISQLite>().GetConnection();
			_sqlConnection.CreateTable<User>();
        }

        /// <summary>
        /// Query runs the INSERT, which yields no rows, so the returned list is empty.
        /// DemoVehicleId is not in the column list and stays unset until UpdateDemoVehicleId runs.
        /// Inserting a second user with the same UserGuid breaks the Guid primary key and throws.
        /// </summary>
        public List<User> InsertUser(User user)
        {
            return _sqlConnection.Query<User>(@"INSERT INTO [User] (Guid, Title, FirstName, LastName, Email, DeviceId, CurrentVehicleId, CurrentVehicleBackId, CurrentLanguageId, CurrentCurrency) 
            VALUES 
            (?,?,?,?,?, ?, ?, ?, ?, ?)", user.UserGuid, user.Title, user.FirstName, user.LastName, user.Email, user.DeviceId, user.CurrentVehicleId, user.CurrentVehicleBackId, user.CurrentLanguageId, user.CurrentCurrency);
        }
        /// <summary>
        /// Changes only Title, FirstName and LastName; Email, DeviceId and the stored settings keep
        /// their values, and the returned list is empty.
        /// </summary>
        public List<User> UpdateUser(User user)
        {
            return _sqlConnection.Query<User>("UPDATE [User] SET Title = ?, FirstName = ?, LastName = ?", user.Title, user.FirstName, user.LastName);
        }
        public void UpdateUserCurrentVehicle(int vehicleGroupId)
        {
			_sqlConnection.Execute("UPDATE [User] SET CurrentVehicleId = ?", vehicleGroupId);
        }
        public void UpdateUserCurrentBackVehicle(int vehicleGroupId)
        {
            _sqlConnection.Execute("UPDATE [User] SET CurrentVehicleBackId = ?", vehicleGroupId);
        }
        public void UpdateCurrentLanguageId(int langId)
        {
			_sqlConnection.Execute("UPDATE [User] SET CurrentLanguageId = ?", langId);
        }

        /// <summary>
        /// Returns null when no user has been inserted yet.
        /// </summary>
        public User GetUser()
        {
			return _sqlConnection.Query<User>("SELECT * FROM [User]").FirstOrDefault();
        }

        public void UpdateDemoVehicleId(int vehicleId)
        {
		    _sqlConnection.Execute("UPDATE [User] SET DemoVehicleId = ?", vehicleId);
        }

        public void UpdateCurrentCurrency(string currency)
        {
            _sqlConnection.Execute("UPDATE [User] SET CurrentCurrency = ?", currency);
        }
    }
}
