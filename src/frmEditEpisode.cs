using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using MediaInfoLib;

namespace NMJToolbox
{
    public partial class frmEditEpisode : Form
    {
        public ArrayList alRecordset = new ArrayList();
        public string sVideoPath;
        public string sConnString;

        // The column names of the VIDEO select list in frmMain.RefreshDataView, in grid order.
        private static readonly string[] sColumns = ("VIDEO_ID,TITLE,SEARCH_TITLE,RELEASE_DATE,PATH,DETAIL_POSTER,THUMBNAIL,RUNTIME,RATING,RESOLUTION,WIDTH,HEIGHT,ASPECT_RATIO," +
            "PARENTAL_RATING,SYSTEM,VIDEO_CODEC,FPS,SIZE,PLAY_COUNT,SHOW_ID,EPISODE,CREATE_TIME,WALLPAPER,CAST_ID,UPDATE_STATE,MOUNT_DEVICE_ID,SEASON,TTID,TITLE_TYPE," +
            "VIDEO1,VIDEO2,VIDEO3,VIDEO4,VIDEO5").Split(',');

        public frmEditEpisode()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Puts the row into the grid, one line a column with the key read-only. MediaInfo is
        /// offered only when the caller found the episode's file.
        /// </summary>
        public void LoadVideoRec()
        {
            for (int i = 0; i < alRecordset.Count; i++)
            {
                dgFields.Rows.Add(i < sColumns.Length ? sColumns[i] : "", alRecordset[i]);
            }
            dgFields.Rows[0].ReadOnly = true;
            btMediaInfo.Enabled = sVideoPath != "";
        }

        // Reads the file's video properties into WIDTH, HEIGHT, ASPECT_RATIO, VIDEO_CODEC, FPS,
        // RUNTIME (seconds) and SIZE, as frmAddVideo reads them for a new episode.
        private void btMediaInfo_Click(object sender, EventArgs e)
        {
            MediaInfo oMediaInfo = new MediaInfo();
            if (oMediaInfo.Open(Path.GetFullPath(sVideoPath)) == 0)
            {
                MessageBox.Show("Failed to get valid MediaInfo from file", "MediaInfo Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            oMediaInfo.Option("Complete", "1");
            dgFields.Rows[10].Cells[1].Value = oMediaInfo.Get(StreamKind.Video, 0, "Width");
            dgFields.Rows[11].Cells[1].Value = oMediaInfo.Get(StreamKind.Video, 0, "Height");
            dgFields.Rows[12].Cells[1].Value = oMediaInfo.Get(StreamKind.Video, 0, "DisplayAspectRatio");
            dgFields.Rows[15].Cells[1].Value = oMediaInfo.Get(StreamKind.Video, 0, "Format");
            dgFields.Rows[16].Cells[1].Value = oMediaInfo.Get(StreamKind.Video, 0, "FrameRate");
            string sDuration = oMediaInfo.Get(StreamKind.General, 0, "Duration");
            double dblDuration;
            dgFields.Rows[7].Cells[1].Value = Double.TryParse(sDuration, out dblDuration) ? Convert.ToString(dblDuration / 1000) : sDuration;
            dgFields.Rows[17].Cells[1].Value = oMediaInfo.Get(StreamKind.General, 0, "FileSize");
            oMediaInfo.Close();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            dgFields.EndEdit();
            for (int i = 0; i < alRecordset.Count; i++)
            {
                alRecordset[i] = Convert.ToString(dgFields.Rows[i].Cells[1].Value);
            }
        }

        // Cancel, Escape or the close box: an empty record tells the caller nothing changed.
        private void frmEditEpisode_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                alRecordset.Clear();
            }
        }
    }
}
