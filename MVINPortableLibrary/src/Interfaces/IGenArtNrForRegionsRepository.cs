/*
 * Contract returning every GenArtNrForRegions record, with no filter arguments.
 */
using System.Collections.Generic;
using MVINPortableLibrary.Model;

namespace MVINPortableLibrary.Interfaces
{
    public interface IGenArtNrForRegionsRepository
    {
        List<GenArtNrForRegions> GetGenArtNrForRegions();
    }
}
