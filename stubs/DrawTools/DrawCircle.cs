// Stand-in for the vision program's drawing canvas (DrawTools), which is not in this repository:
// a circle shape, kept as the rectangle it is drawn in.
using System.Drawing;

namespace DrawTools
{
    public class DrawCircle : DrawRectangle
    {
        public DrawCircle(int nFromID, int serialNumber, Rectangle rectangle)
            : base(nFromID, serialNumber, "", rectangle)
        {
        }
    }
}
