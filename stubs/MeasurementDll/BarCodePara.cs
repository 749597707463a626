// Stand-in for the vision program's measuring module (MeasurementDll), which is not in this repository:
// the settings of one bar code reading.
namespace MeasurementDll
{
    public class BarCodePara
    {
        public bool bBlackGround;
        public BarCodeType barCodeType;
    }
}
