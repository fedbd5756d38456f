/*
 * Edits video genres for many shows at once: it lists every SHOW with its current VIDEO_GENRE
 * values, and adds or removes the typed genre on all selected shows. The caller sets sDBConnString
 * and calls SetUpForm to load the form. After each change ChangeGenre calls SetUpForm again, so
 * the labels show the new genres and the selection is kept. GetTable reports a query error in a
 * message box and returns an empty table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;

namespace NMJToolbox
{
    public partial class frmBulkGenres : Form
    {
        public string sDBConnString;

        public frmBulkGenres()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the show list, each show followed by its genres, and the genre box with the genres
        /// in VIDEO_GENRE; the shows selected before stay selected.
        /// </summary>
        public void SetUpForm()
        {
            // The selection is saved by index; as long as the set of shows is unchanged, ORDER BY
            // TITLE, SHOW_ID puts each show back at the same index.
            List<int> liSelected = lstShows.SelectedIndices.Cast<int>().ToList();
            // A show with no genres gets NULL from GROUP_CONCAT, which makes the bracketed part
            // NULL, so IFNULL leaves just the title; otherwise the text reads like "Title (A, B)".
            lstShows.DataSource = GetTable("SELECT SHOW_ID, TITLE || IFNULL(' (' || (SELECT GROUP_CONCAT(GENRE, ', ') FROM VIDEO_GENRE WHERE VIDEO_SHOW_ID=SHOW.SHOW_ID) || ')', '') AS SHOW_TEXT FROM SHOW ORDER BY TITLE, SHOW_ID");
            lstShows.ClearSelected();
            foreach (int iShow in liSelected)
            {
                lstShows.SetSelected(iShow, true);
            }
            // The typed genre is kept across the refill of the list.
            string sGenre = cboGenre.Text;
            cboGenre.Items.Clear();
            foreach (DataRow drGenre in GetTable("SELECT DISTINCT GENRE FROM VIDEO_GENRE ORDER BY GENRE").Rows)
            {
                cboGenre.Items.Add(drGenre[0].ToString());
            }
            cboGenre.Text = sGenre;
        }

        private DataTable GetTable(string sSQL)
        {
            DataTable dtTable = new DataTable();
            try
            {
                using (SQLiteDataAdapter daTable = new SQLiteDataAdapter(sSQL, sDBConnString))
                {
                    daTable.Fill(dtTable);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return dtTable;
        }

        private void btAdd_Click(object sender, EventArgs e)
        {
            // NOT EXISTS keeps one row per show and genre: a show that already has the genre is
            // left as it is.
            ChangeGenre("INSERT INTO VIDEO_GENRE (VIDEO_SHOW_ID, GENRE) SELECT @ShowID, @Genre WHERE NOT EXISTS (SELECT 1 FROM VIDEO_GENRE WHERE VIDEO_SHOW_ID=@ShowID AND GENRE=@Genre)");
        }

        private void btRemove_Click(object sender, EventArgs e)
        {
            // A selected show that lacks the genre is simply unaffected.
            ChangeGenre("DELETE FROM VIDEO_GENRE WHERE VIDEO_SHOW_ID=@ShowID AND GENRE=@Genre");
        }

        /// <summary>Runs the statement for each selected show with the genre in the box.</summary>
        private void ChangeGenre(string sSQL)
        {
            // Surrounding spaces are trimmed, and a blank genre does nothing.
            string sGenre = cboGenre.Text.Trim();
            if (sGenre == "")
            {
                return;
            }
            try
            {
                // One connection serves every selected show. An error stops the loop, and shows
                // that were already changed stay changed.
                using (SQLiteConnection cnnGenre = new SQLiteConnection(sDBConnString))
                {
                    cnnGenre.Open();
                    foreach (DataRowView drvShow in lstShows.SelectedItems)
                    {
                        using (SQLiteCommand cmdGenre = new SQLiteCommand(sSQL, cnnGenre))
                        {
                            cmdGenre.Parameters.AddWithValue("@ShowID", drvShow["SHOW_ID"]);
                            cmdGenre.Parameters.AddWithValue("@Genre", sGenre);
                            cmdGenre.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The form is refreshed even after an error, so the list shows what was actually
            // written.
            SetUpForm();
        }
    }
}
