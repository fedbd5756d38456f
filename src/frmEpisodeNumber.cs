using System.Windows.Forms;

namespace NMJToolbox
{
    // Declared with the members frmAddVideo uses; the dialog itself is written by its own issue.
    public class frmEpisodeNumber : Form
    {
        public string sTitleType;
        public string sEpisodeNumber;
    }
}
