// Stand-in for the vision program's measuring module (MeasurementDll), which is not in this repository:
// the one-dimensional codes read (the names are saved in the project XML).
namespace MeasurementDll
{
    public enum BarCodeType
    {
        Code128,
        Code39,
        EAN13,
    }
}
