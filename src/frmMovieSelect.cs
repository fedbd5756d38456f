using System.Collections;
using System.Windows.Forms;

namespace NMJToolbox
{
    // Declared with the members frmAddVideo uses; the dialog itself is written by its own issue.
    public class frmMovieSelect : Form
    {
        public ArrayList alMovieList = new ArrayList();
        public int iSelectedMovie;
    }
}
