// Stand-in for the vision program's measuring module (MeasurementDll), which is not in this repository:
// the result of one blob analysis.
namespace MeasurementDll
{
    public class BlobResult
    {
        public bool bOK;
        public bool bAreaOK;
        public int nArea;
        public RotateRect rectCheck;
    }
}
