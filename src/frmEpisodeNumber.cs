using System;
using System.Windows.Forms;

namespace NMJToolbox
{
    /// <summary>
    /// Edits one number, labelled with sTitleType (e.g. "Episode"): OK hands back the text typed in
    /// sEpisodeNumber, Cancel leaves it as it came.
    /// </summary>
    public partial class frmEpisodeNumber : Form
    {
        public string sTitleType;
        public string sEpisodeNumber;

        public frmEpisodeNumber()
        {
            InitializeComponent();
        }

        private void frmEpisodeNumber_Load(object sender, EventArgs e)
        {
            lblTitleType.Text = sTitleType + ":";
            tbNumber.Text = sEpisodeNumber;
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            sEpisodeNumber = tbNumber.Text;
            this.Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
