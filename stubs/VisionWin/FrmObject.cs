// Stand-in for the vision program's base class of tool dialogs (VisionWin.FrmObject), which is not in this repository:
// a Form with nothing added.
using System.Windows.Forms;

namespace VisionWin
{
    public class FrmObject : Form
    {
    }
}
