/*
 * Contract for article names by language number: one name by genArtNr, or all names at once.
 */
using MVINPortableLibrary.Model;
using System.Collections.Generic;

namespace MVINPortableLibrary.Interfaces
{
    public interface IGenericArticlesNameRepository    
    {
        string GetName(int genArtNr, int sprachNr);
        List<GenericArticlesName> GetAllNames(int sprachNr);
    }
}
