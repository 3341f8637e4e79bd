/*
 * A plain pair of a manufacturer id and its Name, with no SQLite mapping.
 */
namespace MVINPortableLibrary.Model
{
    public class VehicleManufacturer
    {
        public int VehicleManufacturerId { get; set; }
        public string Name { get; set; }
    } 
}
