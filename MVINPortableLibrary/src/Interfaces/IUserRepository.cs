/*
 * Contract for the stored user. Insert and update return a list of users. Smaller update methods
 * each change one field: current vehicle, back vehicle, language id, demo vehicle or currency.
 */
using System.Collections.Generic;
using MVINPortableLibrary.Model;

namespace MVINPortableLibrary.Interfaces
{
    public interface IUserRepository
    {
        List<User> InsertUser(User user);
        List<User> UpdateUser(User user);
        void UpdateUserCurrentVehicle(int vehicleGroupId);
        void UpdateUserCurrentBackVehicle(int vehicleGroupId);
        void UpdateCurrentLanguageId(int langId);
        User GetUser();
        void UpdateDemoVehicleId(int vehicleId);
        void UpdateCurrentCurrency(string currency);
    }
}
