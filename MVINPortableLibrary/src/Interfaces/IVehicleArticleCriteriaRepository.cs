/*
 * Contract for criteria records: insert, clear, list all, or list those for one language number.
 */
using Core.Model;
using System.Collections.Generic;

namespace MVINPortableLibrary.Interfaces
{
    public interface IVehicleArticleCriteriaRepository
    {
        List<Criteria> GetAll();
        void Insert(Criteria criteria);
        void DeleteAll();
        List<Criteria> GetCriterias(int sprachNr);
    }
}
