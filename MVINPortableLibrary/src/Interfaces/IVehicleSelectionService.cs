/*
 * Declares loaders for vehicle selection lists, each narrowed by year and fuel type and handing
 * its list to a Func that returns a bool.
 */
using System;
using System.Collections.Generic;
using Core.Model;
using MVINPortableLibrary.Model;

namespace MVINPortableLibrary.Interfaces
{
    public interface IVehicleSelectionService
    {
        /// <summary>
        /// Results come back through the callback instead of a return value.
        /// </summary>
        void LoadVehicles(int kModNr, short fuelType, int vehicleYear, int sprachNr, Func<List<Vehicle>, bool> callBack);
        /// <summary>
        /// Takes LoadManufacturers' year, chassis and fuel filters plus a manufacturer and
        /// sprachNr.
        /// </summary>
        void LoadModels(int vehicleManufacturer, int vehicleYear, int chassisId, short fuelType, int sprachNr, Func<List<VehicleModel>, bool> callBack);
        /// <summary>
        /// The only loader without a sprachNr parameter.
        /// </summary>
        void LoadManufacturers(int vehicleYear, int chassisId, short fuelType, Func<List<VehicleManufacturer>, bool> callBack);
    }
}
