// Stand-in for the vision program's drawing canvas (DrawTools), which is not in this repository:
// a result shape (rectangle, rotated rectangle or cross) with its name, place, size, angle and colour.
using System.Drawing;

namespace DrawTools
{
    public class DrawResultObject
    {
        private string _name;
        private RectangleF _rect;
        private double _dAngle;
        private Color _color;

        public DrawResultObject(string name, RectangleF rect, double dAngle, Color color)
        {
            _name = name;
            _rect = rect;
            _dAngle = dAngle;
            _color = color;
        }

        public string Name
        { get { return _name; } }

        public RectangleF rect
        { get { return _rect; } }

        public double dAngle
        { get { return _dAngle; } }

        public Color color
        { get { return _color; } }
    }
}
