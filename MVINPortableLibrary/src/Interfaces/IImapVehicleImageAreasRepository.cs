/*
 * Contract for vehicle image areas. Each area is stored as a shape string and a coordinates
 * string, tied to a vehicle group, position, sort number and region. Areas are read all at once or
 * for one group.
 */
using System.Collections.Generic;
using MVINPortableLibrary.Model;

namespace MVINPortableLibrary.Interfaces
{
    public interface IImapVehicleImageAreasRepository
    {
        List<ImapVehicleImageAreas> GetAllCoordinates();
        List<ImapVehicleImageAreas> GetCoordinates(int vehicleGroupId);

        void InsertCoordinates(int vehicleGroupId, int positionId, int sortNr, int regionId, string shape, string coordinates);
    }
}
