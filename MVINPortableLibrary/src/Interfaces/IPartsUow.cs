/*
 * Contract for a parts unit of work that keeps settable AllParts and SelectedParts lists beside
 * its queries. GetPartsForRegions defaults onlyBodyParts to true, while IPartRepository.GetParts
 * defaults it to false.
 */
using System.Collections.Generic;
using MVINPortableLibrary.Model;


namespace MVINPortableLibrary.Interfaces
{
    public interface IPartsUow
    {
        List<Part> AllParts { get; set; }
        List<Part> SelectedParts { get; set; }

        List<Part> GetPartsForRegions(int sprachNr, List<int> selectedRegias, bool isDemo, bool onlyBodyParts = true, bool orderBy = false);

        List<ImapGroup> GetGroupsForRegias(string isoCode, List<int> selectedRegias);
        List<Part> GetPartsForGroup(int positionId, int sprachNr, List<int> selectedRegias);
    }
}
