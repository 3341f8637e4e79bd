/*
 * Reads and writes rows of ImapVehicleImageAreas, each linking a vehicle group and position to a
 * region, with a shape and a coordinate string. Reads return either all rows or the rows of one
 * group, and inserts add one row at a time.
 */
using System.Collections.Generic;
using MVINPortableLibrary.Interfaces;
using MVINPortableLibrary.Model;
using SQLite;
using Xamarin.Forms;

namespace MVINPortableLibrary.Repository
{
    public class ImapVehicleImageAreasRepository : IImapVehicleImageAreasRepository
    {
        private readonly SQLiteConnection _sqlConnection;

        public ImapVehicleImageAreasRepository()
        {
            _sqlConnection = DependencyService.Get<ISQLite>().GetConnection();
            _sqlConnection.CreateTable<ImapVehicleImageAreas>();
        }

        public List<ImapVehicleImageAreas> GetAllCoordinates()
        {
            return _sqlConnection.Query<ImapVehicleImageAreas>("SELECT * FROM [ImapVehicleImageAreas]");
        }

        public List<ImapVehicleImageAreas> GetCoordinates(int vehicleGroupId)
        {
            // Rows come back with the highest SortNr first, so sort numbers 1, 5 and 3 are
            // returned in the order 5, 3, 1.
            return
                _sqlConnection.Query<ImapVehicleImageAreas>(
                    $"SELECT * FROM [ImapVehicleImageAreas] WHERE ImapVehicleGroupId = {vehicleGroupId} ORDER BY SortNr DESC");
        }

        public void InsertCoordinates(int vehicleGroupId, int positionId, int sortNr, int regionId, string shape,
            string coordinates)
        {
            // The integers are written into the SQL text, while shape and coordinates are bound,
            // in that order, to the two ? parameters.
            _sqlConnection.Execute(
                $"INSERT INTO [ImapVehicleImageAreas] ('ImapVehicleGroupId','ImapPositionId','SortNr','ImapRegionId','Shape','Coordinates') VALUES ({vehicleGroupId},{positionId},{sortNr},{regionId},?,?)",
                shape, coordinates);
        }
    }
}
