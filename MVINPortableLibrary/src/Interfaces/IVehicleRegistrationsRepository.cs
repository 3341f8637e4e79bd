/*
 * Contract storing vehicle registration records; Delete takes only a sort number, with no user id.
 */
using System.Collections.Generic;
using MVINPortableLibrary.Model;

namespace MVINPortableLibrary.Interfaces
{
    public interface IVehicleRegistrationsRepository
    {
        List<VehicleRegistration> GetVehicleRegistrations();

        void Insert(VehicleRegistration registration);

        void Delete(int sortNr);
    }
}
