/*
 * Contract for vehicle identification by manual data, VIN or vehicle id. Each request reports back
 * through a callback that takes a string and returns a bool.
 */
using MVINPortableLibrary.Model;
using System;


namespace MVINPortableLibrary.Interfaces
{
    public interface IRequestService
    {
        void IdentifyVehicleManuallyRequest(ManualRequest request, Func<string, bool> callBack);

        void IdentifyVinRequest(string vin, string userId, Func<string, bool> callBack);

        void IdentifyTecDocRequest(int vehicleId, string userId, string chassisType, string numberOfDoors, Func<string, bool> callBack);


    }
}
