/*
 * Maps one SQLite row holding a user id, registration image text and sort number; the image
 * property is stored in the column named VehicleRegistration.
 */
using SQLite;

namespace MVINPortableLibrary.Model
{
    [Table("VehicleRegistrations")]
    public class VehicleRegistration
    {
        [Column("UserId")]
        public string UserId { get; set; }
        [Column("VehicleRegistration")]
        public string VehicleRegistrationImage { get; set; }
        [Column("SortNr")]
        public int SortNr { get; set; }
    }
}
