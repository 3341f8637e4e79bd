/*
 * Contract listing chassis, drive types and fuel types, each as its own unfiltered list.
 */
using System.Collections.Generic;
using MVINPortableLibrary.Model;

namespace MVINPortableLibrary.Interfaces
{
    public interface ISpinnerRepository
    {
        List<Chassis> GetChassis();
        List<DriveTypes> GetDriveTypes();
        List<FuelTypes> GetFuelTypes();
    }
}
