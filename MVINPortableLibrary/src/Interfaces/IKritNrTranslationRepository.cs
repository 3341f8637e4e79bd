/*
 * Contract for KritNr translations: insert one at a time, list, clear all, and look up one by
 * KritNr and language number.
 */
using System.Collections.Generic;
using Core.Model;
using MVINPortableLibrary.Model;

namespace MVINPortableLibrary.Interfaces
{
    public interface IKritNrTranslationRepository
    {
        void Insert(KritNrTranslation translation);
        List<KritNrTranslation> GetAll();
        void DeleteAll();

        KritNrTranslation GetKritNr(int kritNr, int sprachNr);
    }
}
