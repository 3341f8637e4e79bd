/*
 * Sends the user's vehicle identification requests to the backend: a manual description, a VIN, or
 * a vehicle id. Each method runs a blocking POST on a thread-pool thread, with all fields in the
 * query string. The reply string is handed to callBack on that same thread. If the backend returns
 * a failure status, GetMvinResult throws before callBack runs, so the callback is never invoked.
 */
using MVINPortableLibrary.Interfaces;
using System;
using System.Threading.Tasks;
using Core.Helpers;
using MVINPortableLibrary.Model;

namespace MVINPortableLibrary.Services
{
    public class RequestService : BaseService, IRequestService
    {
        /// <summary>
        /// Every field of the manual request goes through Encode, and null fields are sent as empty
        /// parameters rather than left out.
        /// </summary>
        public async void IdentifyVehicleManuallyRequest(ManualRequest request, Func<string,bool> callBack)
        {
            await Task.Run(() =>
            {
                var client = new MvinConnectClient();
                var result = client.GetMvinResult<string>($"/Api/UserRequests/InsertManualRequest?vehicleManufacturer={Encode(request.VehicleManufacturer)}"
                    + $"&vehicleModel={Encode(request.VehicleModel)}"
                    + $"&vehicleYear={Encode(request.VehicleConstructionYear)}"
                    + $"&fuelType={Encode(request.FuelType)}"
                    + $"&chassisType={Encode(request.Chassis)}"
                    + $"&driveType={Encode(request.DriveType)}"
                    + $"&numberOfDoors={Encode(request.NumberofDoors)}"
                    + $"&cc={Encode(request.Cc)}"
                    + $"&kw={Encode(request.Kw)}"
                    + $"&cylinders={Encode(request.Cylinders)}"
                    + $"&valves={Encode(request.Valves)}"
                    + $"&motorNumber={Encode(request.MotorNumber)}"
                    + $"&additionalInfo={Encode(request.AdditionalInfo)}"
                    + $"&message={Encode(request.Message)}"
                    + $"&userId={Encode(request.UserId)}");
                // Runs on the thread-pool thread, not the caller's, and the bool that callBack
                // returns is ignored.
                callBack(result);
            });
        }
 

        public async void IdentifyVinRequest(string vin, string userId, Func<string, bool> callBack)
        {
            await Task.Run(() =>
            {

                var client = new MvinConnectClient();
                var result = client.GetMvinResult<string>($"/Api/UserRequests/InsertVinRequest?vinNumber={Encode(vin)}&userId={Encode(userId)}");
                callBack(result);
            });
        }

        public async void IdentifyTecDocRequest(int vehicleId, string userId, string chassisType,
            string numberOfDoors, Func<string, bool> callBack)
        {
            await Task.Run(() =>
            {
                var client = new MvinConnectClient();
                // vehicleId is an int, so it goes into the query unescaped, while the string
                // arguments are escaped.
                var result = client.GetMvinResult<string>($"/Api/UserRequests/InsertTecDocRequest?vehicleId={vehicleId}&userId={Encode(userId)}&chassisType={Encode(chassisType)}&numberOfDoors={Encode(numberOfDoors)}");
                callBack(result);
            });
        }

        private static string Encode(object value)
        {
            // Same rule as in ErrorReportService: null gives an empty value, and anything else
            // goes through ToString and then Uri.EscapeDataString.
            return value == null ? string.Empty : Uri.EscapeDataString(value.ToString());
        }
    }
}
