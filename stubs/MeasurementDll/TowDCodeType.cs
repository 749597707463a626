// Stand-in for the vision program's measuring module (MeasurementDll), which is not in this repository:
// the two-dimensional codes read (the names are saved in the project XML).
namespace MeasurementDll
{
    public enum TowDCodeType
    {
        QRCode,
        DataMatrix,
    }
}
