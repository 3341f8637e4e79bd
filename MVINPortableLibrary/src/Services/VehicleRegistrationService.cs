/*
 * Uploads a user's vehicle registration images to the remote service and passes the server's reply
 * to a callback on a thread-pool thread.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Helpers;
using MVINPortableLibrary.Interfaces;

namespace MVINPortableLibrary.Services
{
    public class VehicleRegistrationService : BaseService, IVehicleRegistrationService
    {
        public async void UploadImage(List<string> images, string userId, Func<string, bool> callback)
        {
            await Task.Run(() =>
            {
                MvinConnectClient client = new MvinConnectClient();
                // XmlHelper.Serialize turns the image list into a string that is passed as an
                // extra argument to GetMvinResult, while the query carries only the user GUID and
                // a blank image value.
                var result = client.GetMvinResult<string>($"/Api/VehicleRegistration/Insert?userGuid={userId}&image= ", RequestType.PostType, MVINPortableLibrary.Helpers.XmlHelper.Serialize(images));
                callback(result);
            });
        }
    }
}
