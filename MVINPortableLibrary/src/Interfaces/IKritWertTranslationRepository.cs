/*
 * Contract for KritWert translations: insert one, clear all, or list all; it has no lookup by key.
 */
using Core.Model;
using System.Collections.Generic;

namespace MVINPortableLibrary.Interfaces
{
    public interface IKritWertTranslationRepository
    {
        void Insert(KritWertTranslation translation);
        void DeleteAll();
        List<KritWertTranslation> GetAll();
    }
}
