using System.Collections;
using System.Windows.Forms;

namespace NMJToolbox
{
    // Declared with the members frmMain uses; the dialog itself is written by its own issue.
    public class frmVideoEdit : Form
    {
        public ArrayList alRecordset = new ArrayList();
        public string sShowID;
        public string sConnString;
        public bool bShowPlotExists;
        public bool blUpdateVideo;

        public void LoadVideoRec()
        {
        }
    }
}
