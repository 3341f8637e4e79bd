namespace MVINPortableLibrary.Repository
{
    /// <summary>
    /// Holds no members.
    /// </summary>
    public class VehicleSelectionRepository
    {
    }
}
