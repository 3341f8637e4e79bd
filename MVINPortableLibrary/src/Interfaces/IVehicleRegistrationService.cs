/*
 * Contract uploading a list of image strings for a user, with the result reported through a
 * callback.
 */
using System;
using System.Collections.Generic;

namespace MVINPortableLibrary.Interfaces
{
    public interface IVehicleRegistrationService
    {
        void UploadImage(List<string> images, string userId, Func<string, bool> callback);
    }
}
