using System;
using System.Collections;
using System.Data.SQLite;
using System.Windows.Forms;

namespace NMJToolbox
{
    public partial class frmVideoEdit : Form
    {
        public ArrayList alRecordset = new ArrayList();
        public string sShowID;
        public string sConnString;
        public bool bShowPlotExists;
        public bool blUpdateVideo;

        // The column names of the SHOW select list in frmMain.RefreshDataView, in grid order.
        private static readonly string[] sColumns = ("SHOW_ID,TITLE,SEARCH_TITLE,LAST_PLAY_ITEM,TOTAL_ITEM,RELEASE_DATE,DETAIL_POSTER,THUMBNAIL,RATING,RESOLUTION,WIDTH,HEIGHT," +
            "PARENTAL_RATING,SYSTEM,VIDEO_CODEC,FPS,CREATE_TIME,SHOW_TYPE,WALLPAPER,CAST_ID,UPDATE_STATE,TTID,TOTAL_EPISODES,SHOW1,SHOW2,SHOW3,SHOW4,SHOW5").Split(',');
        private string sPlot = "";

        public frmVideoEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Puts the row into the grid, one line a column with the key read-only, and the show's
        /// synopsis into its box.
        /// </summary>
        public void LoadVideoRec()
        {
            for (int i = 0; i < alRecordset.Count; i++)
            {
                dgFields.Rows.Add(i < sColumns.Length ? sColumns[i] : "", alRecordset[i]);
            }
            dgFields.Rows[0].ReadOnly = true;
            sPlot = Convert.ToString(RunSQL("SELECT CONTENT FROM VIDEO_SYNOPSIS WHERE SHOW_ID=@ShowID", ""));
            tbSynopsis.Text = sPlot.Replace("&quot;", "\"").Replace("&apos;", "'").Replace("&lt;", "<").Replace("&gt;", ">").Replace(" &amp; ", " & ");
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            dgFields.EndEdit();
            blUpdateVideo = Convert.ToString(dgFields.Rows[1].Cells[1].Value) != alRecordset[1].ToString();
            for (int i = 0; i < alRecordset.Count; i++)
            {
                alRecordset[i] = Convert.ToString(dgFields.Rows[i].Cells[1].Value);
            }
            string sNewPlot = NMJCommon.MakeSafe(tbSynopsis.Text);
            if (sNewPlot != sPlot)
            {
                RunSQL(bShowPlotExists ? "UPDATE VIDEO_SYNOPSIS SET CONTENT=@Content WHERE SHOW_ID=@ShowID" : "INSERT INTO VIDEO_SYNOPSIS (SHOW_ID, CONTENT) VALUES (@ShowID, @Content)", sNewPlot);
            }
        }

        // Runs one statement on the show's synopsis row and returns the first value it reads.
        private object RunSQL(string sSQL, string sContent)
        {
            using (SQLiteConnection cnnSQLite = new SQLiteConnection(sConnString))
            using (SQLiteCommand cmdSQLite = new SQLiteCommand(sSQL, cnnSQLite))
            {
                cmdSQLite.Parameters.AddWithValue("@ShowID", sShowID);
                cmdSQLite.Parameters.AddWithValue("@Content", sContent);
                cnnSQLite.Open();
                return cmdSQLite.ExecuteScalar();
            }
        }

        // Cancel, Escape or the close box: an empty record tells the caller nothing changed.
        private void frmVideoEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                alRecordset.Clear();
            }
        }
    }
}
