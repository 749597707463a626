// Stand-in for the vision program's drawing canvas (DrawTools), which is not in this repository:
// a shape of a tool (nFromID 60000 to 60003) on the drawing area.
namespace DrawTools
{
    public class DrawObject
    {
        private int _nFromID;
        private int _serialNumber;
        private string _name;

        public DrawObject(int nFromID, int serialNumber, string name)
        {
            _nFromID = nFromID;
            _serialNumber = serialNumber;
            _name = name;
        }

        public int nFromID
        { get { return _nFromID; } }

        public int SerialNumber
        { get { return _serialNumber; } }

        public string Name
        { get { return _name; } }
    }
}
