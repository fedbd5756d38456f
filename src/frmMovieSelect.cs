using System;
using System.Collections;
using System.Windows.Forms;

namespace NMJToolbox
{
    /// <summary>
    /// Lists the titles a lookup found (alMovieList) and hands back the index of the one chosen in
    /// iSelectedMovie; the first is chosen unless the user picks another.
    /// </summary>
    public partial class frmMovieSelect : Form
    {
        public ArrayList alMovieList = new ArrayList();
        public int iSelectedMovie;

        public frmMovieSelect()
        {
            InitializeComponent();
        }

        private void frmMovieSelect_Load(object sender, EventArgs e)
        {
            lstMovies.Items.AddRange(alMovieList.ToArray());
            lstMovies.SelectedIndex = 0;
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            iSelectedMovie = lstMovies.SelectedIndex;
            this.Close();
        }
    }
}
