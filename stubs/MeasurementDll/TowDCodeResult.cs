// Stand-in for the vision program's measuring module (MeasurementDll), which is not in this repository:
// the result of one two-dimensional code reading; strResult is "" until a code is read.
namespace MeasurementDll
{
    public class TowDCodeResult
    {
        public bool bOK;
        public string strResult = "";
        public RotateRect rectResult;
        public RotateRect rectDrawResult;
    }
}
