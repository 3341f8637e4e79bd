/*
 * Contract inserting a user vehicle and returning a list of user vehicles.
 */
using System.Collections.Generic;
using MVINPortableLibrary.Model;

namespace MVINPortableLibrary.Interfaces
{
    public interface IUserVehiclesRepository
    {
        List<UserVehicles> InsertUserVehicle(UserVehicles userVehicle);
    }
}
