/*
 * Contract returning a position translation string for one language number.
 */
namespace MVINPortableLibrary.Interfaces
{
    public interface IKritNrTranslationUow
    {
        string PositionTranslation(int sprachNr);
    }
}
