/*
 * Feeds a step-by-step vehicle picker from the local VehicleSelection table: first manufacturers,
 * then the models of one manufacturer, then the engines of one model, each narrowed by the same
 * year and fuel filter. All three queries go through Select, which reads rows into the private
 * VehicleSelectionRow shape and builds Vehicle objects with a nested manufacturer and model. The
 * constructor only opens the connection and creates no table.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Model;
using MVINPortableLibrary.Interfaces;
using MVINPortableLibrary.Model;
using SQLite;
using Xamarin.Forms;

namespace MVINPortableLibrary.Repository
{
    /// <summary>
    /// The offline vehicle list: one VehicleSelection row per engine, filtered by year (inside the
    /// yyyymm range) and fuel type.
    /// </summary>
    public class VehicleSelectionRepository : IVehicleSelectionRepository
    {
        /// <summary>
        /// FromYear and ToYear are stored as yyyymm, so dividing by 100 leaves the year. With 2007,
        /// a row from 200503 to 200811 matches (2005 &lt;= 2007 and 2008 &gt;= 2007), and a null
        /// ToYear counts as still built. The year fills two placeholders, so callers pass it twice
        /// before the fuel type.
        /// </summary>
        private const string YearAndFuel = "FromYear / 100 <= ? AND (ToYear IS NULL OR ToYear / 100 >= ?) AND Fuel = ?";

        private readonly SQLiteConnection _sqlConnection;

        public VehicleSelectionRepository()
        {
            _sqlConnection = DependencyService.Get<ISQLite>().GetConnection();
        }

        /// <summary>
        /// No model columns are selected, so each Vehicle has a null Model and zero type data.
        /// There is one entry per manufacturer id and name.
        /// </summary>
        public List<Vehicle> ListOfManufacturer(int vehicleYear, short fuelType)
        {
            return Select($@"SELECT VehicleManufacturerId, Manufacturer FROM [VehicleSelection]
                WHERE {YearAndFuel} GROUP BY VehicleManufacturerId, Manufacturer ORDER BY Manufacturer",
                vehicleYear, vehicleYear, fuelType);
        }

        /// <summary>
        /// MIN and MAX give each model the span of its engines. SQLite's MAX skips nulls, so ToYear
        /// is null only when every engine of the model has none.
        /// </summary>
        public List<Vehicle> ListOfModels(int vehicleYear, short fuelType, string manufacturer)
        {
            return Select($@"SELECT VehicleManufacturerId, Manufacturer, VehicleModelId, Model,
                    MIN(FromYear) AS FromYear, MAX(ToYear) AS ToYear
                FROM [VehicleSelection]
                WHERE {YearAndFuel} AND Manufacturer = ?
                GROUP BY VehicleManufacturerId, Manufacturer, VehicleModelId, Model ORDER BY Model",
                vehicleYear, vehicleYear, fuelType, manufacturer);
        }

        public List<Vehicle> ListOfMotors(int vehicleYear, short fuelType, string manufacturer, string model)
        {
            return Select($@"SELECT * FROM [VehicleSelection]
                WHERE {YearAndFuel} AND Manufacturer = ? AND Model = ? ORDER BY VehicleTypeName",
                vehicleYear, vehicleYear, fuelType, manufacturer, model);
        }

        /// <summary>
        /// The args bind to the ? marks in order. Columns a query does not return keep their
        /// defaults in the row, and a missing Model column leaves Vehicle.Model null.
        /// </summary>
        private List<Vehicle> Select(string query, params object[] args)
        {
            return _sqlConnection.Query<VehicleSelectionRow>(query, args).Select(row => new Vehicle
            {
                VehicleTypeId = row.VehicleTypeId,
                VehicleTypeName = row.VehicleTypeName,
                CubicCapacity = row.CubicCapacity,
                Kilowatts = row.Kilowatts,
                HorsePower = row.HorsePower,
                Cylinders = row.Cylinders,
                Fuel = row.Fuel,
                ChasisType = row.ChasisType,
                FromYear = row.FromYear,
                ToYear = row.ToYear,
                Manufacturer = new VehicleManufacturer { VehicleManufacturerId = row.VehicleManufacturerId, Name = row.Manufacturer },
                Model = row.Model == null ? null : new VehicleModel(row.VehicleModelId, row.Model)
                {
                    VehicleManufacturer = row.Manufacturer,
                    FromYear = row.FromYear,
                    ToYear = row.ToYear
                }
            }).ToList();
        }

        private class VehicleSelectionRow
        {
            public int VehicleTypeId { get; set; }
            public int VehicleManufacturerId { get; set; }
            public string Manufacturer { get; set; }
            public int VehicleModelId { get; set; }
            public string Model { get; set; }
            public string VehicleTypeName { get; set; }
            public int? FromYear { get; set; }
            public int? ToYear { get; set; }
            public string Fuel { get; set; }
            public int CubicCapacity { get; set; }
            public int Kilowatts { get; set; }
            public int HorsePower { get; set; }
            public int Cylinders { get; set; }
            public string ChasisType { get; set; }
        }
    }
}
