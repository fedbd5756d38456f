using System.Windows.Forms;

namespace NMJToolbox
{
    // Declared with the members frmMain uses; the dialog itself is written by its own issue.
    public class frmBulkGenres : Form
    {
        public string sDBConnString;

        public void SetUpForm()
        {
        }
    }
}
