using System.Windows.Forms;

namespace PCBDiagnose
{
    /// <summary>
    /// The 3D background form the main window declares.
    /// </summary>
    public class Form_3d_back : Form
    {
    }
}
