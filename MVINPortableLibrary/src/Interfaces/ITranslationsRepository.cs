/*
 * Contract returning every stored translation for one ISO language code.
 */
using System.Collections.Generic;
using MVINPortableLibrary.Model;

namespace MVINPortableLibrary.Interfaces
{
    public interface ITranslationsRepository
    {
        List<Translations> GetAllTranslations(string langIso);
    }
}
