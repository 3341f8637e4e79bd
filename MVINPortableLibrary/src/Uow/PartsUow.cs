/*
 * Loads parts for selected image regions or groups and attaches each part's criteria. The
 * constructor reads all criteria for the current language once, and GetPartsForRegions and
 * GetPartsForGroup then match them to parts by VehicleArticleId. GetGroupsForRegias records the
 * ids of the groups it returns. GetPartsForGroup looks a group up by its position in that list, so
 * it must run afterwards on the same instance.
 */
using System.Linq;
using System.Collections.Generic;
using Core.Model;
using MVINPortableLibrary.Helpers;
using MVINPortableLibrary.Interfaces;
using MVINPortableLibrary.Model;


namespace MVINPortableLibrary.Uow
{
    public class PartsUow : IPartsUow
    {
        private List<int> _loadedGroupIds;
        private readonly List<Criteria> _criterias;

        public PartsUow()
        {
            _criterias = ObjectFactory.VehicleArticleCriteriaRepository.GetCriterias(StaticHelper.CurrentLanguageId);
        }

        public List<Model.Part> AllParts { get; set; }
        public List<Model.Part> SelectedParts { get; set; }

        /// <summary>
        /// Gets parts for regions
        /// </summary>
        /// <param name="sprachNr"></param>
        /// <param name="selectedRegias"></param>
        ///            <param name="isDemo"></param>
        /// <param name="onlyBodyParts"></param>
        /// <param name="orderBy"></param>
        /// <returns>List part</returns>
        public List<Model.Part> GetPartsForRegions(int sprachNr, List<int> selectedRegias, bool isDemo, bool onlyBodyParts = true, bool orderBy = false)
        {
            var parts = isDemo
                    ? ObjectFactory.PartRepository.GetDemoParts(sprachNr, selectedRegias, onlyBodyParts)
                    : ObjectFactory.PartRepository.GetParts(sprachNr, selectedRegias, onlyBodyParts);
            // Sorted demo parts return here before criteria are attached, so they carry no
            // criteria.
            if (orderBy && isDemo)
                return parts
                        .OrderByDescending(p => p.Price > 0)
                        .ToList();
            // A criterion goes only to the first part with its VehicleArticleId, and other parts
            // sharing that id get none.
            foreach (var item in _criterias.Where(p => parts.Any(a => a.VehicleArticleId == p.VehicleArticleId)))
            {
                var result = parts.First(p => p.VehicleArticleId == item.VehicleArticleId);
                result?.Criterias.Add(item);
            }
            // true sorts above false and OrderByDescending is stable, so priced parts come first
            // in their original order. Prices 0, 5, 2 come out as 5, 2, 0.
            if (orderBy)
                return parts
                    .OrderByDescending(p => p.Price > 0)
                    .ToList();
            return parts;
        }

        /// <summary>
        /// Gets groups for regions
        /// </summary>
        /// <param name="isoCode"></param>
        /// <param name="selectedRegias"></param>
        /// <returns>List group</returns>
        public List<ImapGroup> GetGroupsForRegias(string isoCode, List<int> selectedRegias)
        {
            var groups = ObjectFactory.PartRepository.GetGroupsForRegias(isoCode, selectedRegias);
            _loadedGroupIds = groups.Select(p => p.ImapGroupId).ToList();
            return groups;
        }

        /// <summary>
        /// Gets parts for groups for regions
        /// </summary>
        /// <param name="positionId"></param>
        /// <param name="sprachNr"></param>
        /// <param name="selectedRegias"></param>
        /// <returns>List part</returns>
        public List<Model.Part> GetPartsForGroup(int positionId, int sprachNr, List<int> selectedRegias)
        {
            // positionId is an index into the groups last returned by GetGroupsForRegias. With ids
            // [12, 7, 30], positionId 1 loads group 7, and an index outside the list throws.
            var parts = ObjectFactory.PartRepository.GetParts(sprachNr, selectedRegias, false, _loadedGroupIds[positionId]);
            foreach (var item in _criterias.Where(p => parts.Any(a => a.VehicleArticleId == p.VehicleArticleId)))
                parts.First(p => p.VehicleArticleId == item.VehicleArticleId).Criterias.Add(item);
            return parts;
        }
    }
}
