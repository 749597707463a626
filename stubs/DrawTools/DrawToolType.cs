// Stand-in for the vision program's drawing canvas (DrawTools), which is not in this repository: its drawing tools.
namespace DrawTools
{
    public enum DrawToolType
    {
        Pointer,
        Rectangle,
        CapturePointer,
        MeasureAffixationRectangle,
        toolPointer,
        toolMeasurementRectangle,
    }
}
