/*
 * Maps a vehicle saved for the user, keyed by VehicleId, with its ImapVehicleId, manufacturer,
 * model, motor and VIN as text; UserVehiclesRepository inserts rows of this type.
 */
using SQLite;

namespace MVINPortableLibrary.Model
{
	[Table("UserVehicles")]
    public class UserVehicles
    {
		[Column("VehicleId"), PrimaryKey]
        public int VehicleId { get; set; }
		[Column("ImapVehicleId")]
        public int ImapVehicleId { get; set; }
		[Column("VehicleManufacturer")]
        public string VehicleManufacturer { get; set; }
		[Column("VehicleModel")]
        public string VehicleModel { get; set; }
		[Column("VehicleMotor")]
        public string VehicleMotor { get; set; }
		[Column("VIN")]
        public string VIN { get; set; }
    }
}
