/*
 * Fetches the choices for selecting a vehicle from the Api/VehicleSelection endpoints.
 * Manufacturers are filtered by year, chassis and fuel type, models additionally by manufacturer,
 * and vehicles by kModNr, fuel type and year. Each method is async void and returns to its caller
 * at the first await. The list arrives through the callback, which runs on a thread-pool thread
 * and whose bool return is ignored. Each call creates its own MvinConnectClient and posts one
 * request.
 */
using Core.Helpers;
using Core.Model;
using MVINPortableLibrary.Interfaces;
using MVINPortableLibrary.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MVINPortableLibrary.Services
{
    public class VehicleSelectionService : BaseService, IVehicleSelectionService
    {
        public async void LoadVehicles(int kModNr, short fuelType, int vehicleYear, int sprachNr,
            Func<List<Vehicle>, bool> callBack)
        {
            await Task.Run(() =>
            {
                var client = new MvinConnectClient();
                var result = client.GetMvinResult<List<Vehicle>>($"/Api/VehicleSelection/GetVehicles?kModNr={kModNr}&fuelType={fuelType}&vehicleYear={vehicleYear}&sprachNr={sprachNr}", RequestType.PostType);
                // The result goes to the callback exactly as GetMvinResult returned it, with no
                // check.
                callBack(result);
            });
        }

        public async void LoadModels(int vehicleManufacturer, int vehicleYear, int chassisId, short fuelType, int sprachNr, Func<List<VehicleModel>, bool> callBack)
        {
            await Task.Run(() =>
            {
                MvinConnectClient client = new MvinConnectClient();
                // The query places fuelType before chassisId, unlike the parameter order; both are
                // sent as named query values, so the order has no effect.
                var result = client.GetMvinResult<List<VehicleModel>>($"/Api/VehicleSelection/GetVehicleModels?vehicleManufacturer={vehicleManufacturer}&vehicleYear={vehicleYear}&fuelType={fuelType}&chassisId={chassisId}&sprachNr={sprachNr}", RequestType.PostType);
                callBack(result);
            });
        }

        // Lädt alle Hersteller die für ein Baujahr vorhanden sind
        public async void LoadManufacturers(int vehicleYear, int chassisId, short fuelType, Func<List<VehicleManufacturer>, bool> callBack)
        {
            await Task.Run(() =>
            {
                MvinConnectClient client = new MvinConnectClient();
                // The chassis id is sent as vehicleChassisId here, but as chassisId in LoadModels.
                var result = client.GetMvinResult<List<VehicleManufacturer>>($"/Api/VehicleSelection/GetManufacturers?vehicleYear={vehicleYear}&vehicleChassisId={chassisId}&fuelType={fuelType}", RequestType.PostType);
                callBack(result);
            });
        }
    }
}
