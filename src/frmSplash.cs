/*
 * Shows a borderless splash window whose controls InitializeComponent builds.
 */
using System.Windows.Forms;

namespace NMJToolbox
{
    public partial class frmSplash : Form
    {
        public frmSplash()
        {
            InitializeComponent();
        }
    }
}
