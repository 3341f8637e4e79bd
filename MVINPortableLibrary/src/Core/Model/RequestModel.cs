/*
 * Bundles vehicle images, their image areas and the vehicle article model into one object, with no
 * behaviour of its own.
 */
using System.Collections.Generic;
using MVINPortableLibrary.Model;

namespace Core.Model
{
    public class RequestModel
    {
        public List<VehicleImage> VehicleImages { get; set; }
        public List<ImapVehicleImageAreas> ImapVehicleImageAreases { get; set; }
        public VehicleArticleModel VehicleArticleModel { get; set; }
    }
}
