// Stand-in for the vision program's drawing canvas (DrawTools), which is not in this repository:
// a rectangle shape, kept in image coordinates.
using System.Drawing;

namespace DrawTools
{
    public class DrawRectangle : DrawObject
    {
        private Rectangle _rectangle;

        public DrawRectangle(int nFromID, int serialNumber, string name, Rectangle rectangle)
            : base(nFromID, serialNumber, name)
        {
            _rectangle = rectangle;
        }

        public Rectangle GetImageRectangle()
        {
            return _rectangle;
        }
    }
}
