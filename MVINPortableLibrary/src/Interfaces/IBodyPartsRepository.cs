/*
 * Contract returning the full list of body parts, with no filter.
 */
using System.Collections.Generic;
using MVINPortableLibrary.Model;

namespace MVINPortableLibrary.Interfaces
{
    public interface IBodyPartsRepository
    {
        List<BodyParts> GetAllBodyParts();
    }
}
