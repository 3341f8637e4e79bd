/*
 * Contract listing languages and mapping a language id to its ISO code.
 */
using System.Collections.Generic;
using MVINPortableLibrary.Model;

namespace MVINPortableLibrary.Interfaces
{
    public interface ILanguageRepository
    {
        List<Languages> GetLanguages();

        string GetLanguageIsoCode(int langId);
    }
}
