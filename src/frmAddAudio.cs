/*
 * Collects audio files for one album and writes them to the SQLite database in the mode named by
 * sMode. The caller fills the public fields before showing the dialog. On show, it copies the
 * artist lists, reloads the album's stored date, artist and genre in "Add Track" mode, and fills
 * the grid from the three parallel lists. Browse, move, edit and remove change those lists, and
 * UpdateList redraws the grid after each change. OK checks the input with DetailsCompleted, then
 * writes the album (in "New Album" mode) and the tracks, and sets TOTAL_ITEM.
 */
using System;
using System.Collections;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using MediaInfoLib;

namespace NMJToolbox
{
    /// <summary>
    /// "New Album" writes an album with its tracks; "Add Track" adds, removes and renumbers the
    /// tracks of the album sAlbumID. The file list pairs alInDB ("*" for a track already in the
    /// database), alTrackList (track numbers) and alFileList (paths) by position.
    /// </summary>
    public partial class frmAddAudio : Form
    {
        /// <summary>
        /// Share root: AddFiles accepts only paths that start with it, and GetRealPath strips it to
        /// build the stored relative path.
        /// </summary>
        public string sMediaPath;
        public string sDBPath;
        public string sDBConnString;
        /// <summary>
        /// Compared with "Add Track" on show and with "New Album" on OK; any other value skips both
        /// the album lookup and the album insert.
        /// </summary>
        public string sMode;
        public string sTitle;
        /// <summary>
        /// In "Add Track" mode the caller must set this to the album's id; in "New Album" mode
        /// btOK_Click overwrites it with the id of the inserted album.
        /// </summary>
        public string sAlbumID = "";
        public string sAlbumArtist;
        public string sGenre;
        /// <summary>
        /// Left at its default (DateTime.MinValue), it falls below the picker's MinDate, so the
        /// picker shows the no-date value.
        /// </summary>
        public DateTime dtReleaseDate;
        public ArrayList alArtist = new ArrayList();
        public ArrayList alArtistID = new ArrayList();
        public ArrayList alInDB = new ArrayList();
        public ArrayList alTrackList = new ArrayList();
        public ArrayList alFileList = new ArrayList();

        public frmAddAudio()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call before showing: when no genre is passed in, the show handler selects the first
        /// genre added here.
        /// </summary>
        public void AddGenre(string Genre)
        {
            cboGenre.Items.Add(Genre);
        }

        private void frmAddAudio_Shown(object sender, EventArgs e)
        {
            this.Text = sMode;
            // The main window clears the lists it handed in once the dialog closes, then takes
            // these: they must be copies.
            alArtist = new ArrayList(alArtist);
            alArtistID = new ArrayList(alArtistID);
            dgFileList.Columns.Add("Added", "Added");
            dgFileList.Columns.Add("Track", "Track");
            dgFileList.Columns.Add("Path", "Path");
            dgFileList.Columns[0].Width = 30;
            dgFileList.Columns[1].Width = 30;
            dgFileList.Columns[0].ReadOnly = true;
            dgFileList.Columns[2].ReadOnly = true;
            foreach (object oArtist in alArtist)
            {
                cboArtist.Items.Add(oArtist);
            }
            if (sMode == "Add Track")
            {
                // From the track tab the main window's album boxes may still show another album:
                // the album's own rows come first.
                DateTime dtStored;
                // A missing or unparsable stored date gives "" or bad text, TryParse fails, and
                // the caller's dtReleaseDate is kept.
                if (DateTime.TryParse(Convert.ToString(NMJCommon.GetDBObject("SELECT RELEASE_DATE FROM MUSIC_ALBUM WHERE MUSIC_ALBUM_ID=@AlbumID", sDBPath, new SQLiteParameter("@AlbumID", sAlbumID))), out dtStored))
                {
                    dtReleaseDate = dtStored;
                }
                // The ?? keeps the caller's artist (and on the next line the caller's genre) only
                // when the query returns null.
                sAlbumArtist = Convert.ToString(NMJCommon.GetDBObject("SELECT VALUE FROM MUSIC_ATTR WHERE MUSIC_ID IS NULL AND MUSIC_ALBUM_ID=@AlbumID AND TYPE='ARTIST'", sDBPath, new SQLiteParameter("@AlbumID", sAlbumID)) ?? sAlbumArtist);
                sGenre = Convert.ToString(NMJCommon.GetDBObject("SELECT VALUE FROM MUSIC_ATTR WHERE MUSIC_ID IS NULL AND MUSIC_ALBUM_ID=@AlbumID AND TYPE='GENRE'", sDBPath, new SQLiteParameter("@AlbumID", sAlbumID)) ?? sGenre);
                // These boxes are locked because this mode never updates the album row, and new
                // tracks copy their artist and genre from these boxes, so they must match the
                // album.
                tbTitle.Enabled = false;
                cboArtist.Enabled = false;
                cboGenre.Enabled = false;
                dtRelease.Enabled = false;
            }
            tbTitle.Text = sTitle;
            cboArtist.Text = sAlbumArtist;
            cboGenre.Text = sGenre;
            if (cboGenre.Text == "" && cboGenre.Items.Count > 0)
            {
                cboGenre.SelectedIndex = 0;
            }
            // 9998-01-01 stands for no date, as in the main window.
            dtRelease.Value = dtReleaseDate < dtRelease.MinDate || dtReleaseDate > dtRelease.MaxDate ? new DateTime(9998, 1, 1) : dtReleaseDate;
            // Stored tracks the caller passed in show '*' in the Added column; files added here
            // show an empty cell.
            UpdateList();
        }

        /// <summary>
        /// Rebuilds every row, so grid row i always matches list index i; MoveTrack, CellEndEdit
        /// and removal all rely on that.
        /// </summary>
        private void UpdateList()
        {
            dgFileList.Rows.Clear();
            for (int i = 0; i < alFileList.Count; i++)
            {
                dgFileList.Rows.Add(alInDB[i].ToString(), alTrackList[i].ToString(), alFileList[i].ToString());
            }
        }

        private void btBrowse_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "Audio Files (*.mp3;*.flac;*.wav;*.ogg;*.m4a;*.wma)|*.mp3;*.flac;*.wav;*.ogg;*.m4a;*.wma|All Files (*.*)|*.*";
            openFileDialog1.Multiselect = true;
            // Opens in the folder of the last accepted file, or in sMediaPath when none is saved.
            openFileDialog1.InitialDirectory = NMJCommon.GetParam("LastMediaPath", sMediaPath);
            openFileDialog1.FileName = "";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                AddFiles(openFileDialog1.FileNames);
            }
        }

        /// <summary>
        /// Adds the chosen files in name order, each numbered after the highest track number in
        /// the list. Files outside the share root are refused.
        /// </summary>
        private void AddFiles(string[] asFiles)
        {
            // Sorting first makes the files get ascending track numbers in name order.
            Array.Sort(asFiles);
            foreach (string sChosen in asFiles)
            {
                // Forward slashes become backslashes before the prefix test, so both separator
                // styles pass the share-root check.
                string sFileName = sChosen.Replace("/", "\\");
                if (sFileName.StartsWith(sMediaPath))
                {
                    NMJCommon.UpdateParam("LastMediaPath", sFileName.Substring(0, sFileName.LastIndexOf(@"\")));
                    // Numbering: with tracks "1", "2" and "x" in the list, iLast is 2, so two
                    // chosen files get 3 and then 4, because each added number counts for the next
                    // file.
                    int iLast = 0;
                    foreach (object oTrack in alTrackList)
                    {
                        int iTrack;
                        // Non-numeric entries typed into the Track column are skipped here;
                        // DetailsCompleted rejects them later.
                        if (int.TryParse(oTrack.ToString(), out iTrack) && iTrack > iLast)
                        {
                            iLast = iTrack;
                        }
                    }
                    alFileList.Add(sFileName);
                    alTrackList.Add((iLast + 1).ToString());
                    // An empty mark means the file is not yet in the database; btOK_Click inserts
                    // only these.
                    alInDB.Add("");
                }
                else
                {
                    // A refused file is only skipped; the rest of the selection is still added.
                    MessageBox.Show("The path selected does not appear to be valid\nfor this NMJ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            UpdateList();
        }

        private void btMoveUp_Click(object sender, EventArgs e)
        {
            MoveTrack(-1);
        }

        private void btMoveDown_Click(object sender, EventArgs e)
        {
            MoveTrack(1);
        }

        /// <summary>
        /// Swaps the selected file with its neighbour; the track numbers stay in place, so the
        /// moved file takes the number of the row it moves to.
        /// </summary>
        private void MoveTrack(int iStep)
        {
            if (dgFileList.CurrentRow == null)
            {
                return;
            }
            int iRow = dgFileList.CurrentRow.Index;
            int iNewRow = iRow + iStep;
            // Moving the first row up or the last row down does nothing.
            if (iNewRow < 0 || iNewRow >= dgFileList.RowCount)
            {
                return;
            }
            // alTrackList is left as it is: for a stored track that moves, btOK_Click writes the
            // number of its new row as TRACK_POSITION.
            object oFile = alFileList[iRow];
            alFileList[iRow] = alFileList[iNewRow];
            alFileList[iNewRow] = oFile;
            object oInDB = alInDB[iRow];
            alInDB[iRow] = alInDB[iNewRow];
            alInDB[iNewRow] = oInDB;
            UpdateList();
            // Keeps the moved file selected, so repeated clicks keep moving the same file.
            dgFileList.CurrentCell = dgFileList[2, iNewRow];
        }

        private void dgFileList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Only the Track column is editable (columns 0 and 2 are read-only), so every edit
            // lands in alTrackList as text; an empty cell becomes "".
            alTrackList[e.RowIndex] = Convert.ToString(dgFileList[1, e.RowIndex].Value);
        }

        private void btRemoveTrack_Click(object sender, EventArgs e)
        {
            // At least one track must remain, so the last row cannot be removed here.
            if (dgFileList.RowCount > 1)
            {
                DialogResult result = MessageBox.Show("Are you sure you wish to remove this entry?\nIt will be deleted immediately from the database.\nNOTE: Your media files will not be deleted.", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    int iRow = dgFileList.CurrentRow.Index;
                    // A stored track is deleted at once, before OK; Cancel does not bring it back.
                    // A new file is only dropped from the lists.
                    if (alInDB[iRow].ToString() == "*")
                    {
                        // The track is found by this album's id and its relative path, in the form
                        // that btOK_Click stored.
                        object oMusicID = NMJCommon.GetDBObject("SELECT MUSIC_ID FROM MUSIC WHERE MUSIC_ALBUM_ID=@AlbumID AND PATH=@Path", sDBPath,
                            new SQLiteParameter("@AlbumID", sAlbumID), new SQLiteParameter("@Path", GetRealPath(alFileList[iRow].ToString())));
                        // Rows that refer to MUSIC_ID are deleted before the MUSIC row itself.
                        foreach (string sTable in new string[] { "MUSIC_ATTR", "MUSIC_PLS_ITEM", "MUSIC_LAST_OPEN", "MUSIC" })
                        {
                            NMJCommon.ExecuteSQL("DELETE FROM " + sTable + " WHERE MUSIC_ID=@MusicID", sDBPath, new SQLiteParameter("@MusicID", oMusicID));
                        }
                    }
                    alFileList.RemoveAt(iRow);
                    alTrackList.RemoveAt(iRow);
                    alInDB.RemoveAt(iRow);
                    UpdateList();
                }
            }
            else
            {
                MessageBox.Show("You cannot have less than 1 track in an album.\n\nTo completely remove the album, use\nthe Delete function on the main screen.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, each with its own message; duplicate
        /// track numbers pass.
        /// </summary>
        private bool DetailsCompleted()
        {
            if (dgFileList.RowCount < 1)
            {
                MessageBox.Show("You must have at least one media file added to continue");
                return false;
            }
            if (tbTitle.Text == "" || cboArtist.Text == "" || cboGenre.Text == "")
            {
                MessageBox.Show("You must enter a title, an artist and a genre to continue");
                return false;
            }
            for (int y = 0; y < alFileList.Count; y++)
            {
                int iTrack;
                if (!int.TryParse(alTrackList[y].ToString(), out iTrack))
                {
                    MessageBox.Show("Track numbers must be whole numbers: '" + alTrackList[y] + "' is not.", "Error - Track number.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                string sRealPath = GetRealPath(alFileList[y].ToString());
                // A new file whose relative path is in MUSIC under any album blocks the save;
                // stored rows ('*') are not checked.
                if (alInDB[y].ToString() != "*" && Convert.ToInt32(NMJCommon.GetDBObject("SELECT COUNT(*) FROM MUSIC WHERE PATH=@Path", sDBPath, new SQLiteParameter("@Path", sRealPath))) > 0)
                {
                    MessageBox.Show("Cannot continue, media file " + sRealPath + " is already in the database.", "Error - Media exists.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            return true;
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            if (!DetailsCompleted())
            {
                return;
            }
            // The sortable "s" format with 'T' replaced by a space gives "yyyy-MM-dd HH:mm:ss",
            // and every row inserted by this save gets the same time.
            string sSQLDT = DateTime.Now.ToString("s").Replace("T", " ");
            string sArtist = NMJCommon.MakeSafe(cboArtist.Text);
            string sGenreValue = NMJCommon.MakeSafe(cboGenre.Text);
            // The artist is resolved, and created if new, before any album or track row is
            // written.
            string sArtistID = GetArtistID(sArtist);
            if (sMode == "New Album")
            {
                tsLabel.Text = "Creating MUSIC_ALBUM record";
                statusStrip1.Update();
                string sReleaseDate = dtRelease.Value.ToString("yyyy-MM-dd");
                // The picker's no-date value, 9998-01-01, is stored as 9999-01-01; other dates are
                // stored as shown.
                NMJCommon.ExecuteSQL("INSERT INTO MUSIC_ALBUM (TITLE, SEARCH_TITLE, RELEASE_DATE, DETAIL_POSTER, THUMBNAIL, CREATE_TIME, UPDATE_STATE) VALUES (@Title, @Search, @Date, '', '', @Time, '3')", sDBPath,
                    new SQLiteParameter("@Title", NMJCommon.MakeSafe(tbTitle.Text)), new SQLiteParameter("@Search", NMJCommon.ProcessArticle(NMJCommon.MakeSafe(tbTitle.Text))),
                    new SQLiteParameter("@Date", sReleaseDate == "9998-01-01" ? "9999-01-01" : sReleaseDate), new SQLiteParameter("@Time", sSQLDT));
                // The new album's id is read as the highest id, which assumes the row just
                // inserted has it.
                sAlbumID = NMJCommon.GetDBObject("SELECT MAX(MUSIC_ALBUM_ID) FROM MUSIC_ALBUM", sDBPath).ToString();
                // Album-level attributes have a NULL MUSIC_ID; only the artist row carries a
                // person id.
                AddAttr(null, sAlbumID, "ARTIST", sArtist, sArtistID);
                AddAttr(null, sAlbumID, "GENRE", sGenreValue, null);
                NMJCommon.IndexMusic(sAlbumID, NMJCommon.ProcessArticle(tbTitle.Text), sDBPath);
            }
            for (int i = 0; i < alFileList.Count; i++)
            {
                string sFile = alFileList[i].ToString();
                // A stored track only gets its TRACK_POSITION rewritten from the list, which picks
                // up edits and moves; no new rows are made for it.
                if (alInDB[i].ToString() == "*")
                {
                    NMJCommon.ExecuteSQL("UPDATE MUSIC_ATTR SET VALUE=@Track WHERE TYPE='TRACK_POSITION' AND MUSIC_ID IN (SELECT MUSIC_ID FROM MUSIC WHERE MUSIC_ALBUM_ID=@AlbumID AND PATH=@Path)", sDBPath,
                        new SQLiteParameter("@Track", alTrackList[i].ToString()), new SQLiteParameter("@AlbumID", sAlbumID), new SQLiteParameter("@Path", GetRealPath(sFile)));
                    continue;
                }
                tsLabel.Text = "Adding track: " + sFile;
                statusStrip1.Update();
                string sTrackTitle = NMJCommon.MakeSafe(GetTrackTitle(sFile));
                NMJCommon.ExecuteSQL("INSERT INTO MUSIC (MUSIC_ALBUM_ID, TITLE, SEARCH_TITLE, PATH, DETAIL_POSTER, THUMBNAIL, CREATE_TIME, UPDATE_STATE) VALUES (@AlbumID, @Title, @Search, @Path, '', '', @Time, '2')", sDBPath,
                    new SQLiteParameter("@AlbumID", sAlbumID), new SQLiteParameter("@Title", sTrackTitle), new SQLiteParameter("@Search", NMJCommon.ProcessArticle(sTrackTitle)),
                    new SQLiteParameter("@Path", GetRealPath(sFile)), new SQLiteParameter("@Time", sSQLDT));
                // Like the album id, the new track's id is read as MAX(MUSIC_ID) right after the
                // insert.
                string sMusicID = NMJCommon.GetDBObject("SELECT MAX(MUSIC_ID) FROM MUSIC", sDBPath).ToString();
                AddAttr(sMusicID, null, "ARTIST", sArtist, sArtistID);
                AddAttr(sMusicID, null, "GENRE", sGenreValue, null);
                AddAttr(sMusicID, null, "TRACK_POSITION", alTrackList[i].ToString(), null);
            }
            // Counts every row left in the list, stored and new: 3 stored tracks plus 2 added give
            // 5. Removed tracks have already left the list.
            NMJCommon.ExecuteSQL("UPDATE MUSIC_ALBUM SET TOTAL_ITEM=@Count WHERE MUSIC_ALBUM_ID=@AlbumID", sDBPath,
                new SQLiteParameter("@Count", alFileList.Count.ToString()), new SQLiteParameter("@AlbumID", sAlbumID));
            tsLabel.Text = "";
            this.Close();
        }

        /// <summary>An album row has no MUSIC_ID, a track row no MUSIC_ALBUM_ID.</summary>
        private void AddAttr(string sMusicID, string sAttrAlbumID, string sType, string sValue, string sPersonID)
        {
            // Null arguments are sent as DBNull, so the columns are really NULL, which the
            // "MUSIC_ID IS NULL" lookups in the show handler rely on.
            NMJCommon.ExecuteSQL("INSERT INTO MUSIC_ATTR (MUSIC_ID, MUSIC_ALBUM_ID, TYPE, VALUE, MUSIC_PERSON_ID) VALUES (@MusicID, @AlbumID, @Type, @Value, @PersonID)", sDBPath,
                new SQLiteParameter("@MusicID", (object)sMusicID ?? DBNull.Value), new SQLiteParameter("@AlbumID", (object)sAttrAlbumID ?? DBNull.Value),
                new SQLiteParameter("@Type", sType), new SQLiteParameter("@Value", sValue), new SQLiteParameter("@PersonID", (object)sPersonID ?? DBNull.Value));
        }

        /// <summary>The artist's MUSIC_PERSON_ID; a new artist is added to MUSIC_PERSON and to alArtist and alArtistID.</summary>
        private string GetArtistID(string sArtist)
        {
            // The name is matched exactly, in the MakeSafe form that btOK_Click passes in.
            object oPersonID = NMJCommon.GetDBObject("SELECT MUSIC_PERSON_ID FROM MUSIC_PERSON WHERE NAME=@Name", sDBPath, new SQLiteParameter("@Name", sArtist));
            if (oPersonID == null)
            {
                NMJCommon.ExecuteSQL("INSERT INTO MUSIC_PERSON (NAME) VALUES (@Name)", sDBPath, new SQLiteParameter("@Name", sArtist));
                // A new person's id is read back as the highest MUSIC_PERSON_ID.
                oPersonID = NMJCommon.GetDBObject("SELECT MAX(MUSIC_PERSON_ID) FROM MUSIC_PERSON", sDBPath);
                // Appended so that the new artist appears in the lists the caller reads once the
                // dialog closes.
                alArtist.Add(sArtist);
                alArtistID.Add(oPersonID.ToString());
            }
            return oPersonID.ToString();
        }

        /// <summary>The title tag read by MediaInfo, else the file name without its extension.</summary>
        private string GetTrackTitle(string sFile)
        {
            string sRealFile = Path.GetFullPath(sFile);
            MediaInfo oMediaInfo = new MediaInfo();
            oMediaInfo.Open(sRealFile);
            // MediaInfo returns an empty string when the file has no title tag; then, for example,
            // "\srv\nmt\Music\01 Intro.mp3" gets the title "01 Intro".
            string sTrackTitle = oMediaInfo.Get(StreamKind.General, 0, "Title");
            oMediaInfo.Close();
            if (sTrackTitle == "")
            {
                sTrackTitle = Path.GetFileNameWithoutExtension(sRealFile);
            }
            return sTrackTitle;
        }

        /// <summary>
        /// The path relative to the share root with '/' separators, as stored in MUSIC.PATH: with
        /// sMediaPath "\srv\nmt", "\srv\nmt\Music\Album\01.mp3" becomes "Music/Album/01.mp3". A path
        /// already relative comes back as it is.
        /// </summary>
        private string GetRealPath(string sPath)
        {
            sPath = sPath.Replace(sMediaPath, "");
            // Drops the separator that is left at the start once the root is removed.
            if (sPath.StartsWith(@"\"))
            {
                sPath = sPath.Substring(1);
            }
            return sPath.Replace(@"\", "/");
        }
    }
}
