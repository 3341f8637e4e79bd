/*
 * Contract storing vehicle pictures as base64 strings; a picture is inserted by vehicle group id
 * but read back by a vehicleId argument.
 */
using System.Collections.Generic;
using MVINPortableLibrary.Model;

namespace MVINPortableLibrary.Interfaces
{
    public interface IImapVehicleImagesRepository
    {
        string VehiclePictureBase64(int vehicleId);
        void InsertVehicleImage(int vehicleGroupId, string base64Image);
        List<ImapVehicleImages> GetAllImages();
    }
}
