// Stand-in for the vision program's ruler module (VisionFunction), which is not in this repository:
// the list of rulers.
using System.Collections;

namespace VisionFunction
{
    public class FunctionRulerList
    {
        private ArrayList listRuler = new ArrayList();

        public int Count
        {
            get { return listRuler.Count; }
        }

        public FunctionRulerHelper this[int index]
        {
            get { return (FunctionRulerHelper)listRuler[index]; }
        }

        public void Add(FunctionRulerHelper obj)
        {
            listRuler.Add(obj);
        }
    }
}
