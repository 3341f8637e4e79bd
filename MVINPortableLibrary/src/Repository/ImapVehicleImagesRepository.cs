/*
 * Stores and fetches base64-encoded vehicle images in ImapVehicleImages, keyed by vehicle group
 * id.
 */
using System.Collections.Generic;
using System.Linq;
using MVINPortableLibrary.Interfaces;
using MVINPortableLibrary.Model;
using SQLite;
using Xamarin.Forms;

namespace MVINPortableLibrary.Repository
{
    public class ImapVehicleImagesRepository : IImapVehicleImagesRepository
    {
        private readonly SQLiteConnection _sqlConnection;

        public ImapVehicleImagesRepository()
        {
            _sqlConnection = DependencyService.Get<ISQLite>().GetConnection();
            _sqlConnection.CreateTable<ImapVehicleImages>();
        }

        public string VehiclePictureBase64(int vehicleId)
        {
            var images =
                _sqlConnection.Query<ImapVehicleImages>(
                    $"SELECT * FROM [ImapVehicleImages] WHERE ImapVehicleGroupId = {vehicleId}");

            // Returns null when the group has no image; otherwise it returns the ImageBase64 of
            // the first row, even if several rows match.
            return images.Count == 0 ? null : images.Select(p => p.ImageBase64).FirstOrDefault();
        }

        public void InsertVehicleImage(int vehicleGroupId, string base64Image)
        {
            // ImageTypeId is always written as 1, and only the image string is passed as a bound
            // parameter.
            _sqlConnection.Execute(
                $"INSERT INTO [ImapVehicleImages] ('ImapVehicleGroupId','ImageBase64','ImageTypeId') VALUES ({vehicleGroupId},?,{1})",
                base64Image);
        }

        /// <summary>
        /// Returns every stored image row, including the full base64 strings.
        /// </summary>
        public List<ImapVehicleImages> GetAllImages()
        {
            return _sqlConnection.Query<ImapVehicleImages>("SELECT * FROM [ImapVehicleImages]");
        }
    }
}
