/*
 * Defines two enums: area ids with explicit, non-sequential values, and four vehicle selection
 * steps that run from fuel and year to motor.
 */
namespace MVINAndroid
{
    public enum AreasEnum
    {
        PrednjiBranik = 22,
        PrednjaLevaVrata = 2,
        Sofersajbna = 7,
        PrednjiLeviTocak = 4,
        PrednjaHauba = 6,
    };

    public enum ListVehicleSelectionState
    {
        FuelYearSelection,
        ManufacturerSelection,
        ModelSelection,
        MotorSelection
    }
}
