/*
 * Contract for part queries, scoped by language number and a list of region ids. Demo variants
 * cover listing and search, and the demo search takes a selected-vehicle string in place of region
 * ids. The optional arguments default to onlyBodyParts false and groupId 0.
 */
using MVINPortableLibrary.Model;
using System.Collections.Generic;

namespace MVINPortableLibrary.Interfaces
{
    public interface IPartRepository
    {
        List<Part> GetParts(int sprachNr, List<int> regias, bool onlyBodyParts = false, int groupId = 0);

        List<ImapGroup> GetGroupsForRegias(string isoCode, List<int> regias);

        List<Part> SearchAllParts(int sprachNr, bool onlyBodyParts, string keyword, List<int> regias);

        List<Part> GetDemoParts(int sprachNr, List<int> regias, bool onlyBodyParts = false);

        bool CheckArticleHasImage(string genArtNr, int regiaId, string oeNumber);

        List<Part> SearchAllPartsDemo(int sprachNr, bool onlyBodyParts, string keyword, string selectedVehicle);
    }
}
