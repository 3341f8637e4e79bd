/*
 * Maps the local user in the User table. UserGuid is the primary key and is stored in the column
 * Guid. Beside name, email and device, the row keeps the current vehicle, back vehicle, language,
 * demo vehicle and currency, each of which UserRepository updates separately.
 */
using System;
using SQLite;

namespace MVINPortableLibrary.Model
{
	[Table("User")]
    public class User
    {
		[PrimaryKey, Column("Guid")]
        public string UserGuid { get; set; }
		/// <summary>
		/// Title is stored as a number, not as text.
		/// </summary>
		[Column("Title")]
        public int Title { get; set; }
		[Column("FirstName")]
        public string FirstName { get; set; }
		[Column("LastName")]
        public string LastName { get; set; }
        [Column("Email")]
        public string Email { get; set; }
		[Column("DeviceId")]
        public string DeviceId { get; set; }
		[Column("CurrentVehicleId")]
        public int CurrentVehicleId { get; set; }
		[Column("CurrentVehicleBackId")]
        public int CurrentVehicleBackId { get; set; }
		[Column("CurrentLanguageId")]
        public int CurrentLanguageId { get; set; }
		[Column("DemoVehicleId")]
        public int DemoVehicleId { get; set; }
		[Column("CurrentCurrency")]
        public string CurrentCurrency { get; set; }
    }
}
