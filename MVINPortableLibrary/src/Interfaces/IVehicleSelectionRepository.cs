/*
 * Contract for stepwise vehicle selection: manufacturers by year and fuel type, then models, which
 * add the manufacturer, then motors, which add the model.
 */
using System.Collections.Generic;
using Core.Model;

namespace MVINPortableLibrary.Interfaces
{
    public interface IVehicleSelectionRepository
    {
        List<Vehicle> ListOfManufacturer(int vehicleYear, short fuelType);
        List<Vehicle> ListOfModels(int vehicleYear, short fuelType, string manufacturer);
        List<Vehicle> ListOfMotors(int vehicleYear, short fuelType, string manufacturer, string model);
    }
}
