/*
 * A plain carrier with no SQLite attributes for a request that describes a vehicle through
 * separate fields: manufacturer, model, year, fuel, engine and body details, along with a Message
 * and the UserId. Every value is held as a string, even numeric ones such as Cc and Kw.
 */
namespace MVINPortableLibrary.Model
{
    public class ManualRequest
    {
        public string VehicleManufacturer { get; set; }
        public string VehicleModel { get; set; }
        public string VehicleConstructionYear { get; set; }
        public string FuelType { get; set; }
        public string Cc { get; set; }
        public string Kw { get; set; }
        public string AdditionalInfo { get; set; }
        public string Message { get; set; }
        public string UserId { get; set; }
        public string Chassis { get; set; }
        public string NumberofDoors { get; set; }
        public string DriveType { get; set; }
        public string Cylinders { get; set; }
        public string Valves { get; set; }
        public string MotorNumber { get; set; }
    }
}
