using System.Collections;
using System.Windows.Forms;

namespace NMJToolbox
{
    // Declared with the members frmMain uses; the dialog itself is written by its own issue.
    public class frmEditEpisode : Form
    {
        public ArrayList alRecordset = new ArrayList();
        public string sVideoPath;
        public string sConnString;

        public void LoadVideoRec()
        {
        }
    }
}
