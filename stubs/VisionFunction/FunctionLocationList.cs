// Stand-in for the vision program's locating module (VisionFunction), which is not in this repository:
// the list of locations.
using System.Collections;

namespace VisionFunction
{
    public class FunctionLocationList
    {
        private ArrayList listLocation = new ArrayList();

        public int Count
        {
            get { return listLocation.Count; }
        }

        public FunctionLocationHelper this[int index]
        {
            get { return (FunctionLocationHelper)listLocation[index]; }
        }

        public void Add(FunctionLocationHelper obj)
        {
            listLocation.Add(obj);
        }
    }
}
