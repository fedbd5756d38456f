/*
 * Handles the main window's toolbar and grid actions, plus the loading and saving of window
 * settings. Most button handlers follow one pattern: build a child dialog, copy the database path
 * or connection string and the current grid selection into its fields, show it modally, then call
 * RefreshDataView and use JumpTo to put the cursor back on the edited row. Tabs 0 and 1 take the
 * video branch of each handler, and tabs 2 and 3 take the audio branch. GetTable and ExecuteSQL
 * both use the shared sqLiteConnection1, and the shared flags blChangingTabs and sDBSection are
 * set around refreshes. frmMain_Shown restores the persisted window layout and checks for the
 * required DLLs, and frmMain_FormClosing stores the layout again.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Data;
using System.Data.SQLite;


namespace NMJToolbox
{
    public partial class frmMain
    {

            /// <summary>
            /// Opens the bulk genre dialog only when both a database path and a connection string
            /// are set. The connection string is assigned before SetUpForm is called, so the
            /// dialog's setup runs with it available. The grid is refreshed after the modal dialog
            /// closes so that genre changes appear.
            /// </summary>
            void btBulkGenreEdit_Click(object sender, EventArgs e)
            {
                if (tbDBPath.Text != "" && sqLiteConnection1.ConnectionString != "")
                {
                    frmBulkGenres frmGen = new frmBulkGenres();
                    frmGen.sDBConnString = sqLiteConnection1.ConnectionString;
                    frmGen.SetUpForm();
                    frmGen.StartPosition = FormStartPosition.CenterParent;
                    frmGen.ShowDialog();
                    RefreshDataView();
                }
            }

            /// <summary>
            /// A double-click starts the same edit flow as the edit button, but only on the two
            /// video tabs (0 and 1). On the audio tabs it does nothing.
            /// </summary>
            void dataGridView1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
            {
                if (tabControl1.SelectedIndex == 0 || tabControl1.SelectedIndex == 1)
                {
                    btEditVideo_Click(this, EventArgs.Empty);
                }
            }

            /// <summary>
            /// Runs the bulk TMDB dialog against the current connection, then refreshes. sDBSection
            /// is set to "SHOW" only for the length of that refresh and is cleared straight
            /// afterwards.
            /// </summary>
            void button1_Click_2(object sender, EventArgs e)
            {
                if (sqLiteConnection1.ConnectionString != "")
                {
                    frmBulkTMDB frmTMDB = new frmBulkTMDB();
                    frmTMDB.sDBConnString = sqLiteConnection1.ConnectionString;
                    frmTMDB.StartPosition = FormStartPosition.CenterParent;
                    frmTMDB.ShowDialog();
                    sDBSection = "SHOW";
                    RefreshDataView();
                    sDBSection = "";
                }
            }

            /// <summary>
            /// Returns the blMIOK field. This method sets the field to true only when MediaInfo.dll
            /// sits next to the executable and reports a non-empty version. It sets the field back
            /// to false when System.Data.SQLite.dll is missing from the same folder.
            /// </summary>
            bool MediaInfoCheck()
            {
                string sVer;
                string sAPP = Application.ExecutablePath;
                // Removes the executable's file name, leaving its folder. For example,
                // C:\Apps\NMJToolbox.exe becomes C:\Apps.
                sAPP = sAPP.Substring(0, sAPP.LastIndexOf(Path.DirectorySeparatorChar));
                sAPP = sAPP + "\\MediaInfo.dll";
                if (File.Exists(sAPP))
                {
                    MediaInfoLib.MediaInfo MI = new MediaInfoLib.MediaInfo();
                    // Any non-empty result from the Info_Version option counts as a working
                    // MediaInfo library.
                    sVer = MI.Option("Info_Version", "0.7.0.0;NMJToolbox;1.0.2.0");
                    if (sVer != "")
                    {
                        blMIOK = true;
                    }
                }
                // Removes the "\MediaInfo.dll" just appended, so the SQLite DLL is looked up in
                // the same folder.
                sAPP = sAPP.Substring(0, sAPP.LastIndexOf("\\"));
                sAPP = sAPP + "\\System.Data.SQLite.dll";
                if (blMIOK && !File.Exists(sAPP))
                {
                    blMIOK = false;
                }
                return blMIOK;
            }

            /// <summary>
            /// Adds a new show on the video tabs or a new album on the audio tabs. The video branch
            /// needs sPath to be set; the audio branch does not check it. Afterwards the grid is
            /// refreshed and the cursor is moved to the new item by its ID column.
            /// </summary>
            void btNewVideo_Click(object sender, EventArgs e)
            {
                if (!string.IsNullOrEmpty(sPath) && (tabControl1.SelectedIndex == 0 || tabControl1.SelectedIndex == 1))
                {
                    frmAddVideo frmAdd = new frmAddVideo();
                    // When the chosen drive text is the start of the database path, the dialog
                    // gets sPath as its media root. Otherwise it gets the drive text itself. For
                    // example, a drive "Z:" with database "Z:\nmj.db" gives sPath.
                    if (cboActualDrive.Text == tbDBPath.Text.Substring(0, cboActualDrive.Text.Length))
                    {
                        frmAdd.sMediaPath = sPath;
                    }
                    else
                    {
                        frmAdd.sMediaPath = cboActualDrive.Text;
                    }

                    frmAdd.sDBPath = tbDBPath.Text;
                    frmAdd.sMode = "New Video";
                    // Copies every genre filter entry except the "All" pseudo-entry into the
                    // dialog.
                    foreach (string sItem in cboGenreFilter.Items)
                    {
                        if (sItem != "All")
                        {
                            frmAdd.AddGenre(sItem);
                        }
                    }
                    frmAdd.sType = "3";
                    frmAdd.StartPosition = FormStartPosition.CenterParent;
                    frmAdd.ShowDialog();
                    // sSelectedID is only replaced when the dialog reports a show ID, so
                    // cancelling leaves the previous selection as the jump target.
                    if (frmAdd.sShowID != null)
                    {
                        sSelectedID = frmAdd.sShowID;
                    }
                    // blChangingTabs stays true while the grid is refreshed and repositioned, and
                    // is cleared once JumpTo returns.
                    blChangingTabs = true;
                    RefreshDataView();
                    // FindString returns -1 if no search column starts with "SHOW_ID". JumpTo then
                    // falls back to column 1.
                    int Col = cboSearchColumn.FindString("SHOW_ID");
                    JumpTo(sSelectedID, Col);
                    blChangingTabs = false;

                    // The dialog can ask for image selection straight away; that reuses the TMDB
                    // picture flow on the newly selected row.
                    if (frmAdd.bOpenImage)
                    {
                        btTMDBPics_Click(this, EventArgs.Empty);
                    }
                }
                else if (tabControl1.SelectedIndex == 2 || tabControl1.SelectedIndex == 3)
                {
                    frmAddAudio frmAdd = new frmAddAudio();
                    if (cboActualDrive.Text == tbDBPath.Text.Substring(0, cboActualDrive.Text.Length))
                    {
                        frmAdd.sMediaPath = sPath;
                    }
                    else
                    {
                        frmAdd.sMediaPath = cboActualDrive.Text;
                    }
                    frmAdd.sDBPath = tbDBPath.Text;
                    frmAdd.sMode = "New Album";
                    // Makes sure the album dialog has at least one genre to offer, by seeding
                    // "Default" into the combo when it is empty.
                    if (cboAlbumGenre.Items.Count == 0)
                    {
                        cboAlbumGenre.Items.Add("Default");
                    }
                    foreach (string sItem in cboAlbumGenre.Items)
                    {
                        if (sItem != "All")
                        {
                            frmAdd.AddGenre(sItem);
                        }
                    }

                    // The artist lists go into the dialog. After it closes, the form clears its
                    // own lists and adopts the dialog's lists, so artists added in the dialog are
                    // kept.
                    frmAdd.alArtist = alArtist;
                    frmAdd.alArtistID = alArtistID;
                    frmAdd.StartPosition = FormStartPosition.CenterParent;
                    frmAdd.ShowDialog();
                    alArtistID.Clear();
                    alArtist.Clear();
                    alArtist = frmAdd.alArtist;
                    alArtistID = frmAdd.alArtistID;

                    // The album ID is compared to "" here, unlike the null check used for the show
                    // ID in the video branch.
                    if (frmAdd.sAlbumID != "")
                    {
                        sSelectedAlbum = frmAdd.sAlbumID;
                    }
                    blChangingTabs = true;
                    RefreshDataView();
                    int Col = cboSearchColumn.FindString("MUSIC_ALBUM_ID");
                    JumpTo(sSelectedAlbum, Col);
                    blChangingTabs = false;
                }
            }

            /// <summary>
            /// Adds episodes to the selected show, or tracks to the selected album, depending on
            /// the tab. It requires a media path and a selected grid row. Before the dialog opens,
            /// it is primed with the files already stored, so the user can see what is already
            /// there.
            /// </summary>
            void btAddMedia_Click(object sender, EventArgs e)
            {
                if (sPath != "" && dataGridView1.SelectedRows.Count > 0)
                {
                    int Col = cboSearchColumn.FindString("SHOW_ID");
                    if (tabControl1.SelectedIndex == 0 || tabControl1.SelectedIndex == 1)
                    {
                        string sShowID;
                        frmAddVideo frmAdd = new frmAddVideo();
                        if (cboActualDrive.Text == tbDBPath.Text.Substring(0, cboActualDrive.Text.Length))
                        {
                            frmAdd.sMediaPath = sPath;
                        }
                        else
                        {
                            frmAdd.sMediaPath = cboActualDrive.Text;
                        }
                        frmAdd.sDBPath = tbDBPath.Text;
                        // Cell positions differ by tab. On tab 0 the show ID, title, type and TTID
                        // come straight from cells 0, 1, 17 and 21. On tab 1 the show ID is in
                        // cell 19 and the TTID in cell 27, and the title and type are read from
                        // SHOW with a query.
                        if (tabControl1.SelectedIndex == 0)
                        {
                            sShowID = dataGridView1.SelectedCells[0].Value.ToString();
                            frmAdd.sTitle = dataGridView1.SelectedCells[1].Value.ToString();
                            frmAdd.sType = dataGridView1.SelectedCells[17].Value.ToString();
                            frmAdd.sTTID = dataGridView1.SelectedCells[21].Value.ToString();
                        }
                        else
                        {
                            sShowID = dataGridView1.SelectedCells[19].Value.ToString();
                            DataTable dtShow = GetTable("SELECT TITLE, SHOW_TYPE FROM SHOW WHERE SHOW_ID = @ShowID", new SQLiteParameter("@ShowID", sShowID));
                            frmAdd.sTitle = dtShow.Rows[0]["TITLE"].ToString();
                            frmAdd.sType = dtShow.Rows[0]["SHOW_TYPE"].ToString();
                            frmAdd.sTTID = dataGridView1.SelectedCells[27].Value.ToString();
                        }
                        frmAdd.sShowID = sShowID;
                        frmAdd.sDBConnString = sqLiteConnection1.ConnectionString;

                        // For each existing VIDEO row, the dialog gets a "*" marker in alInDB,
                        // plus the episode and path at the same index, so the three lists stay
                        // aligned. sSeason ends up holding the season of the last row in EPISODE
                        // order.
                        DataTable dtLocal = GetTable("SELECT * FROM VIDEO WHERE SHOW_ID = @ShowID ORDER BY EPISODE", new SQLiteParameter("@ShowID", sShowID));
                        foreach (DataRow drw in dtLocal.Rows)
                        {
                            frmAdd.alInDB.Add("*");
                            frmAdd.alEpisodeList.Add(drw["EPISODE"].ToString());
                            frmAdd.alFileList.Add(drw["PATH"].ToString());
                            frmAdd.sSeason = drw["SEASON"].ToString();
                        }
                        frmAdd.sMode = "Add Episode";
                        // Genre entries are passed without "All", the same as for a new video.
                        foreach (string sItem in cboGenreFilter.Items)
                        {
                            if (sItem != "All")
                            {
                                frmAdd.AddGenre(sItem);
                            }
                        }

                        frmAdd.StartPosition = FormStartPosition.CenterParent;
                        frmAdd.ShowDialog();
                        Col = cboSearchColumn.FindString("SHOW_ID");
                    }
                    else if (tabControl1.SelectedIndex == 2 || tabControl1.SelectedIndex == 3)
                    {
                        string sAlbumID;
                        frmAddAudio frmAdd = new frmAddAudio();
                        if (cboActualDrive.Text == tbDBPath.Text.Substring(0, cboActualDrive.Text.Length))
                        {
                            frmAdd.sMediaPath = sPath;
                        }
                        else
                        {
                            frmAdd.sMediaPath = cboActualDrive.Text;
                        }
                        frmAdd.sDBPath = tbDBPath.Text;
                        // On tab 2 the album ID and title are the first two cells. On tab 3 the
                        // album ID is cell 1 and the title is looked up in MUSIC_ALBUM.
                        if (tabControl1.SelectedIndex == 2)
                        {
                            sAlbumID = dataGridView1.SelectedCells[0].Value.ToString();
                            frmAdd.sTitle = dataGridView1.SelectedCells[1].Value.ToString();
                        }
                        else
                        {
                            sAlbumID = dataGridView1.SelectedCells[1].Value.ToString();
                            DataTable dtAlbum = GetTable("SELECT TITLE FROM MUSIC_ALBUM WHERE MUSIC_ALBUM_ID = @AlbumID", new SQLiteParameter("@AlbumID", sAlbumID));
                            frmAdd.sTitle = dtAlbum.Rows[0]["TITLE"].ToString();
                        }
                        frmAdd.sAlbumID = sAlbumID;
                        frmAdd.sDBConnString = sqLiteConnection1.ConnectionString;
                        frmAdd.sAlbumArtist = cboArtistList.Text;
                        frmAdd.sGenre = cboAlbumGenre.Text;
                        // Artist, genre and release date come from the album detail controls, so
                        // the new tracks take the album's current values.
                        frmAdd.dtReleaseDate = dtAlbumRelDate.Value;

                        // The WHERE test on MUSIC_ATTR.TYPE keeps only tracks that have a
                        // TRACK_POSITION attribute. Casting the value to INTEGER sorts positions
                        // 1, 2, 10 in numeric order, not as 1, 10, 2.
                        DataTable dtLocal = GetTable("SELECT MUSIC.PATH, MUSIC_ATTR.VALUE FROM MUSIC LEFT JOIN MUSIC_ATTR ON MUSIC.MUSIC_ID = MUSIC_ATTR.MUSIC_ID WHERE MUSIC.MUSIC_ALBUM_ID = @AlbumID AND MUSIC_ATTR.TYPE = 'TRACK_POSITION' ORDER BY CAST(MUSIC_ATTR.VALUE AS INTEGER)", new SQLiteParameter("@AlbumID", sAlbumID));
                        foreach (DataRow drw in dtLocal.Rows)
                        {
                            // Same parallel-list layout as for episodes: a "*" marker, the track
                            // position and the file path share one index.
                            frmAdd.alInDB.Add("*");
                            frmAdd.alTrackList.Add(drw["VALUE"].ToString());
                            frmAdd.alFileList.Add(drw["PATH"]);
                        }
                        frmAdd.sMode = "Add Track";
                        // Unlike the other branches, every album genre item is passed here, with
                        // no "All" filter.
                        foreach (string sItem in cboAlbumGenre.Items)
                        {
                            frmAdd.AddGenre(sItem);
                        }

                        frmAdd.StartPosition = FormStartPosition.CenterParent;
                        frmAdd.ShowDialog();
                        Col = cboSearchColumn.FindString("MUSIC_ALBUM_ID");
                    }

                    // The refresh reloads the grid, and JumpTo moves to sSelectedID or
                    // sSelectedAlbum, using the ID column found for the active tab.
                    blChangingTabs = true;
                    RefreshDataView();
                    if (tabControl1.SelectedIndex == 0 || tabControl1.SelectedIndex == 1)
                    {
                        JumpTo(sSelectedID, Col);
                    }
                    if (tabControl1.SelectedIndex == 2 || tabControl1.SelectedIndex == 3)
                    {
                        JumpTo(sSelectedAlbum, Col);
                    }
                    blChangingTabs = false;
                }
            }

            /// <summary>
            /// Runs a query and returns its first result table. The connection string is rebuilt
            /// from tbDBPath on every call, so queries always target the path currently shown. On
            /// any error a message box appears and an empty DataTable is returned. The connection
            /// is closed in finally.
            /// </summary>
            DataTable GetTable(string SQL, params SQLiteParameter[] parameters)
            {
                DataTable dtSQLTable = new DataTable();
                sqLiteConnection1.ConnectionString = "data source=" + tbDBPath.Text;
                SQLiteCommand cmdSQLCommand = new SQLiteCommand(SQL);
                cmdSQLCommand.Connection = sqLiteConnection1;
                if (parameters != null)
                {
                    cmdSQLCommand.Parameters.AddRange(parameters);
                }
                SQLiteDataAdapter adsqlDataAdapter = new SQLiteDataAdapter(cmdSQLCommand);
                DataSet dsSQLDataSet = new DataSet();
                try
                {
                    // The data adapter opens the closed connection itself for the fill.
                    adsqlDataAdapter.Fill(dsSQLDataSet);
                    dtSQLTable = dsSQLDataSet.Tables[0];
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    cmdSQLCommand.Dispose();
                    sqLiteConnection1.Close();
                }
                return dtSQLTable;
            }

            /// <summary>
            /// Asks for confirmation, then rebuilds the whole title index by passing the
            /// "**INDEX_ALL**" marker to NMJCommon.IndexTitle.
            /// </summary>
            void btRebuildIndex_Click(object sender, EventArgs e)
            {
                if (tbDBPath.Text != "")
                {
                    DialogResult Rslt = MessageBox.Show("This will clear the index and rebuild all SHOW titles into the index.  Are you sure you want to continue?", "Confirm Rebuild", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Rslt == DialogResult.Yes)
                    {
                        NMJCommon.IndexTitle("", "**INDEX_ALL**", "", "", tbDBPath.Text);
                    }
                }
            }

            /// <summary>
            /// Lets the user pick a poster, thumbnail and wallpaper for the selected row on tab 0.
            /// Each chosen image is downloaded, resized, saved as a JPEG at the trkQuality setting,
            /// and its stored path is written into the grid cell. At the end, one UPDATE writes the
            /// row back.
            /// </summary>
            void btTMDBPics_Click(object sender, EventArgs e)
            {
                // This path requires tab 0, a selected row and a non-empty TTID in cell 21.
                if (tabControl1.SelectedIndex == 0 && dataGridView1.SelectedRows.Count > 0 && dataGridView1.SelectedCells[21].Value.ToString() != "")
                {
                    // Only type values "0", "1" and "3" in cell 17 continue. Any other type shows
                    // the same message as a failed outer check.
                    if (dataGridView1.SelectedCells[17].Value.ToString() == "1" || dataGridView1.SelectedCells[17].Value.ToString() == "0" || dataGridView1.SelectedCells[17].Value.ToString() == "3")
                    {
                        string sInDBFileName;
                        string sSavePath;
                        Image aFile = null;

                        frmSelectShowImages frmImg = new frmSelectShowImages();
                        // Current image paths are built from the selected drive plus the relative
                        // paths in cells 6, 7 and 18. Without a drive the user is warned, but the
                        // flow continues.
                        if (cboActualDrive.SelectedItem != null)
                        {
                            frmImg.sPostPath = cboActualDrive.SelectedItem.ToString() + dataGridView1.SelectedCells[6].Value.ToString();
                            frmImg.sThumbPath = cboActualDrive.SelectedItem.ToString() + dataGridView1.SelectedCells[7].Value.ToString();
                            frmImg.sWallPath = cboActualDrive.SelectedItem.ToString() + dataGridView1.SelectedCells[18].Value.ToString();
                        }
                        else
                        {
                            MessageBox.Show("Warning:  The 'Actual NMT Drive parameter is not set\nThis could cause unexpected results.  Please make sure\nyou have a drive letter mapped to the actual NMT path.", "Path error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        // Type "0" rows also get TheTVDB banner images. The language setting is
                        // cut to its first two letters, so "en-GB" becomes "en".
                        if (dataGridView1.SelectedCells[17].Value.ToString() == "0")
                        {
                            DataSet dsSearchResult = new DataSet();
                            if (dataGridView1.SelectedCells[21].Value.ToString() != "")
                            {
                                // A WebException is reported as information, and dsSearchResult
                                // stays as the empty DataSet, so the Banner check below fails
                                // quietly.
                                try { dsSearchResult = TheTVDB.TVDBSearch(true, dataGridView1.SelectedCells[21].Value.ToString(), NMJCommon.GetParam("Language", "en-GB").Substring(0, 2)); }
                                catch (System.Net.WebException ex)
                                {
                                    MessageBox.Show("TheTVDB could not be reached (" + ex.Message + ").", "TV lookup failed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            else
                            {
                                string sTitle = dataGridView1.SelectedCells[1].Value.ToString();
                                if (sTitle.Contains("Season"))
                                {
                                    sTitle = sTitle.Substring(0, sTitle.LastIndexOf("Season"));
                                }
                                dsSearchResult = TheTVDB.TVDBSearch(false, sTitle, NMJCommon.GetParam("Language", "").Substring(0, 2));
                            }
                            // Banners are copied into the dialog only when the search returned a
                            // "Banner" table. The season comes from the first VIDEO row of the
                            // show.
                            if (dsSearchResult.Tables.Contains("Banner"))
                            {
                                frmImg.dtTVImages = dsSearchResult.Tables["Banner"].Copy();
                                frmImg.SeasonNo = NMJCommon.GetDBObject("SELECT SEASON FROM VIDEO WHERE SHOW_ID='" + dataGridView1.SelectedCells[0].Value.ToString() + "' LIMIT 1", tbDBPath.Text).ToString();
                            }
                        }
                        frmImg.sTTID = dataGridView1.SelectedCells[21].Value.ToString();
                        frmImg.ShowDialog();
                        // The progress maximum is the number of image slots still set after the
                        // dialog, from 0 to 3, so the bar fills once per handled image.
                        int iProgCnt = 0;

                        if (frmImg.sPostPath != "")
                        {
                            iProgCnt++;
                        }
                        if (frmImg.sThumbPath != "")
                        {
                            iProgCnt++;
                        }
                        if (frmImg.sWallPath != "")
                        {
                            iProgCnt++;
                        }
                        ProgressBar1.Maximum = iProgCnt;
                        iProgCnt = 0;
                        ProgressBar1.Value = 0;
                        ProgressBar1.Visible = true;
                        if (frmImg.sPostPath != "")
                        {
                            toolStripStatusLabel1.Text = "Downloading Poster...";
                            // Replaces the "/w92/" segment of the chosen URL with "/original/"
                            // before downloading. The text after the last "/" becomes the stored
                            // file name.
                            sInDBFileName = frmImg.sPostPath.Replace("/w92/", "/original/");
                            aFile = NMJCommon.DownloadImage(sInDBFileName);
                            sInDBFileName = sInDBFileName.Substring(sInDBFileName.LastIndexOf("/") + 1);
                            // A failed download leaves the picture, the file and the grid cell
                            // unchanged, but the progress step still counts.
                            if (aFile != null)
                            {
                                pbPoster.Image = aFile;
                                Size sz = new Size();
                                sz.Height = 185;
                                sz.Width = 124;
                                // Posters and thumbnails are resized to 124 by 185 before they are
                                // saved.
                                aFile = resizeImage(aFile, sz);
                                sSavePath = GetSaveImagePath(iPosterCol, sPicsection, "poster") + sInDBFileName;
                                // GetSaveImagePath gives the folder for the column and section.
                                // GetImageName then decides the final file name from that full
                                // path.
                                sSavePath = GetImageName(sSavePath);

                                // The resized image is copied into a new Bitmap for saving, and
                                // that Bitmap is disposed straight away.
                                using (Bitmap bmSave = new Bitmap(aFile)) { saveJpeg(sSavePath, bmSave, trkQuality.Value); }
                                dataGridView1.SelectedCells[iPosterCol].Value = GetDBImagePath(sSavePath, sInDBFileName);
                            }
                            ProgressBar1.Value += 1;
                            statusStrip1.Update();
                        }
                        if (frmImg.sThumbPath != "")
                        {
                            toolStripStatusLabel1.Text = "Downloading Thumbnail...";

                            sInDBFileName = frmImg.sThumbPath.Replace("/w92/", "/original/");
                            aFile = NMJCommon.DownloadImage(sInDBFileName);
                            sInDBFileName = sInDBFileName.Substring(sInDBFileName.LastIndexOf("/") + 1);
                            if (aFile != null)
                            {
                                pbThumb.Image = aFile;
                                Size sz = new Size();
                                sz.Height = 185;
                                sz.Width = 124;
                                aFile = resizeImage(aFile, sz);
                                sSavePath = GetSaveImagePath(iThumbCol, sPicsection, "thumbnail") + sInDBFileName;
                                sSavePath = GetImageName(sSavePath);

                                using (Bitmap bmSave = new Bitmap(aFile)) { saveJpeg(sSavePath, bmSave, trkQuality.Value); }
                                dataGridView1.SelectedCells[iThumbCol].Value = GetDBImagePath(sSavePath, sInDBFileName);
                            }
                            ProgressBar1.Value += 1;
                            statusStrip1.Update();
                        }
                        if (frmImg.sWallPath != "")
                        {
                            toolStripStatusLabel1.Text = "Downloading Wallpaper...";
                            statusStrip1.Update();

                            // For wallpapers, the "/w300/" segment is replaced with "/original/".
                            sInDBFileName = frmImg.sWallPath.Replace("/w300/", "/original/");
                            aFile = NMJCommon.DownloadImage(sInDBFileName);
                            sInDBFileName = sInDBFileName.Substring(sInDBFileName.LastIndexOf("/") + 1);
                            if (aFile != null)
                            {
                                toolStripStatusLabel1.Text = "Resizing Image...";
                                statusStrip1.Update();

                                pbWall.Image = aFile;
                                Size sz = new Size();
                                sz.Height = 720;
                                sz.Width = 1280;
                                // chkDisableResize is forced off for this one resize and then put
                                // back. Changing Checked raises chkDisableResize_CheckedChanged
                                // each time, so the DisableResize parameter is written twice and
                                // ends at the user's value.
                                bool bDisableResizeBackup = chkDisableResize.Checked;
                                chkDisableResize.Checked = false;
                                aFile = resizeImage(aFile, sz);
                                chkDisableResize.Checked = bDisableResizeBackup;
                                sSavePath = GetSaveImagePath(iWallCol, sPicsection, "wallpaper") + sInDBFileName;
                                sSavePath = GetImageName(sSavePath);

                                using (Bitmap bmSave = new Bitmap(aFile)) { saveJpeg(sSavePath, bmSave, trkQuality.Value); }
                                dataGridView1.SelectedCells[iWallCol].Value = GetDBImagePath(sSavePath, sInDBFileName);
                            }
                            ProgressBar1.Value += 1;
                            statusStrip1.Update();
                        }
                        // Write Changes to DB
                        string sSQL = "UPDATE " + sDBSection + " SET ";
                        // The SET list and its parameters come from ParseRow and
                        // ParseRowParameters, based on the grid row edited above. The WHERE clause
                        // matches the first grid column's name against the value of the first
                        // selected cell. This update runs even when no image was chosen.
                        sSQL += ParseRow();

                        sSQL = sSQL + " WHERE " + dataGridView1.Columns[0].Name.ToString() + "=" + dataGridView1.SelectedCells[0].Value;
                        ExecuteSQL(sSQL, ParseRowParameters());

                        frmImg.Close();
                        frmImg.Dispose();
                    }
                    else
                    {
                        MessageBox.Show("The title must be type 'Movie' and have a valid IMDB TTID.", "Function not available", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show("The title must be type 'Movie' and have a valid IMDB TTID.", "Function not available", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // These final steps run on every path, including the rejection messages, so the
                // status always ends with "Image Update Complete!".
                ProgressBar1.Visible = false;
                toolStripStatusLabel1.Text = "Image Update Complete!";
            }

            /// <summary>
            /// Restores the saved window size, position and splitter distance. Each value is
            /// applied only if the stored parameter is non-empty. It then checks for the required
            /// DLLs and fills the search column list if a grid is loaded and no column is selected.
            /// </summary>
            private void frmMain_Shown(object sender, EventArgs e)
            {
                string sEmpty = "";

                if (NMJCommon.GetParam("MainWindowWidth", sEmpty) != "")
                {
                    this.Width = Convert.ToInt32(NMJCommon.GetParam("MainWindowWidth", sEmpty));
                }

                if (NMJCommon.GetParam("MainWindowHeight", sEmpty) != "")
                {
                    this.Height = Convert.ToInt32(NMJCommon.GetParam("MainWindowHeight", sEmpty));
                }

                if (NMJCommon.GetParam("MainWindowPosX", sEmpty) != "")
                {
                    this.Left = Convert.ToInt32(NMJCommon.GetParam("MainWindowPosX", sEmpty));
                }

                if (NMJCommon.GetParam("MainWindowPosY", sEmpty) != "")
                {
                    this.Top = Convert.ToInt32(NMJCommon.GetParam("MainWindowPosY", sEmpty));
                }

                if (NMJCommon.GetParam("MainSplitterDistance", sEmpty) != "")
                {
                    splitContainer1.SplitterDistance = Convert.ToInt32(NMJCommon.GetParam("MainSplitterDistance", sEmpty));
                }

                if (MediaInfoCheck() == false)
                {
                    MessageBox.Show("Required DLL files are missing, make sure that you have the\nrequired System.Data.SQLite.dll and MediaInfo.dll located \nin the NMJToolbox.exefolder.", "Error - Cannot continue", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Application.Exit does not return from this method, so the rest of the
                    // handler still runs once.
                    Application.Exit();
                }
                if (dataGridView1 != null && dataGridView1.Columns.Count > 0)
                {
                    if (cboSearchColumn.SelectedItem == null || cboSearchColumn.SelectedItem.ToString() == "")
                    {
                        SetSearchCombo();
                    }
                }
                Application.DoEvents();
            }

            /// <summary>
            /// Writes the window geometry, image quality, last database, and the image destination
            /// index through UpdateParam. The single SaveParam call comes last.
            /// </summary>
            void frmMain_FormClosing(object sender, FormClosingEventArgs e)
            {
                NMJCommon.UpdateParam("MainWindowPosX", Location.X.ToString());
                NMJCommon.UpdateParam("MainWindowPosY", Location.Y.ToString());
                NMJCommon.UpdateParam("MainWindowWidth", this.Width.ToString());
                NMJCommon.UpdateParam("MainWindowHeight", this.Height.ToString());
                NMJCommon.UpdateParam("MainSplitterDistance", splitContainer1.SplitterDistance.ToString());
                NMJCommon.UpdateParam("ImageQuality", trkQuality.Value.ToString());
                NMJCommon.UpdateParam("LastDBOpen", tbDBPath.Text);
                NMJCommon.UpdateParam("ImageLocation", cboDestination.SelectedIndex.ToString());
                NMJCommon.SaveParam();
            }

            /// <summary>
            /// Searches forward only, from the row after the current one to the end, for a cell in
            /// the given column that matches sSearchText ignoring case. On the first match it
            /// selects that row and calls UpdateSelected. For example, with 5 rows and the current
            /// row at index 1, rows 2 to 4 are checked.
            /// </summary>
            void JumpTo(string sSearchText, int ColumnNo)
            {
                // A negative column, such as -1 from a failed FindString, falls back to column 1.
                if (ColumnNo < 0)
                {
                    ColumnNo = 1;
                }
                if (dataGridView1.RowCount > 0)
                {
                    // When the current row is the last one there is nothing after it to search, so
                    // the method returns at once.
                    if (dataGridView1.CurrentRow.Index == (dataGridView1.RowCount - 1))
                    {
                        return;
                    }
                    if (dataGridView1.RowCount > 0 && sSearchText != "")
                    {
                        for (int i = dataGridView1.CurrentRow.Index + 1; i < dataGridView1.RowCount; i++)
                        {
                            if (dataGridView1.Rows[i].Cells[ColumnNo].Value.ToString().ToUpper() == sSearchText.ToUpper())
                            {
                                dataGridView1.Rows[i].Selected = true;
                                // Setting CurrentCell to column 0 of the match moves the grid's
                                // current row, which later searches start from.
                                dataGridView1.CurrentCell = dataGridView1[0, i];
                                UpdateSelected();
                                return;
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// The four check-box handlers below only call UpdateParam. SaveParam is called from
            /// frmMain_FormClosing.
            /// </summary>
            private void chkOverwriteImage_CheckedChanged(object sender, EventArgs e)
            {
                NMJCommon.UpdateParam("OverwriteImages", chkOverwriteImage.Checked.ToString());
            }

            private void chkOrigImageName_CheckedChanged(object sender, EventArgs e)
            {
                NMJCommon.UpdateParam("DroppedName", chkOrigImageName.Checked.ToString());
            }

            private void chkAspect_CheckedChanged(object sender, EventArgs e)
            {
                NMJCommon.UpdateParam("KeepAspect", chkAspect.Checked.ToString());
            }

            private void chkDisableResize_CheckedChanged(object sender, EventArgs e)
            {
                NMJCommon.UpdateParam("DisableResize", chkDisableResize.Checked.ToString());
            }

            /// <summary>
            /// Deletes the album in the first selected cell and everything linked to it. First the
            /// track IDs are collected from MUSIC. Then each track's rows are removed from
            /// MUSIC_ATTR, MUSIC_PLS_ITEM and MUSIC_LAST_OPEN. Last come the album rows in
            /// MUSIC_ALBUM, MUSIC_ATTR, MUSIC_GROUP and MUSIC. The track IDs must be read before
            /// MUSIC is cleared, because the per-track deletes depend on them.
            /// </summary>
            private void DeleteAlbum()
            {
                if (tbDBPath.Text != "")
                {
                    ArrayList alTrack = new ArrayList();
                    // Delete Each track in MUSIC
                    SQLiteDataReader dReader = null;
                    sqLiteConnection1.ConnectionString = "data source=" + tbDBPath.Text;
                    SQLiteCommand cmdCom = new SQLiteCommand("SELECT * FROM MUSIC WHERE MUSIC_ALBUM_ID=@AlbumID");
                    cmdCom.Parameters.AddWithValue("@AlbumID", dataGridView1.SelectedCells[0].Value.ToString());
                    cmdCom.Connection = sqLiteConnection1;
                    sqLiteConnection1.Open();
                    try
                    {
                        toolStripStatusLabel1.Text = "Retrieving TRACK ID's";
                        dReader = cmdCom.ExecuteReader();
                        while (dReader.Read())
                        {
                            // The track ID is taken as the first column of each MUSIC row returned
                            // by SELECT *.
                            alTrack.Add(dReader.GetValue(0).ToString());
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        if (dReader != null)
                        {
                            dReader.Dispose();
                        }
                        cmdCom.Dispose();
                        sqLiteConnection1.Close();
                    }
                    toolStripStatusLabel1.Text = "";
                    // An album with no tracks skips the per-track deletes but still has its album
                    // rows removed.
                    if (alTrack.Count > 0)
                    {
                        for (int i = 0; i < alTrack.Count; i++)
                        {
                            toolStripStatusLabel1.Text = "Removing from VIDEO_ATTR";
                            string dSQL = "DELETE FROM MUSIC_ATTR WHERE MUSIC_ID=" + alTrack[i].ToString();
                            ExecuteSQL(dSQL);
                            toolStripStatusLabel1.Text = "Removing from PLAYLISTS";
                            dSQL = "DELETE FROM MUSIC_PLS_ITEM WHERE MUSIC_ID=" + alTrack[i].ToString();
                            ExecuteSQL(dSQL);
                            toolStripStatusLabel1.Text = "Removing from MUSIC_LAST_OPEN";
                            dSQL = "DELETE FROM MUSIC_LAST_OPEN WHERE MUSIC_ID=" + alTrack[i].ToString();

                            ExecuteSQL(dSQL);
                        }
                    }
                    toolStripStatusLabel1.Text = "Removing Album";
                    string sSQL = "DELETE FROM MUSIC_ALBUM WHERE MUSIC_ALBUM_ID=" + dataGridView1.SelectedCells[0].Value.ToString();
                    ExecuteSQL(sSQL);
                    toolStripStatusLabel1.Text = "Removing Album from MUSIC_ATTR";
                    sSQL = "DELETE FROM MUSIC_ATTR WHERE MUSIC_ALBUM_ID=" + dataGridView1.SelectedCells[0].Value.ToString();
                    ExecuteSQL(sSQL);
                    toolStripStatusLabel1.Text = "Removing from MUSIC_GROUP";
                    sSQL = "DELETE FROM MUSIC_GROUP WHERE MUSIC_ALBUM_ID=" + dataGridView1.SelectedCells[0].Value.ToString();
                    ExecuteSQL(sSQL);
                    toolStripStatusLabel1.Text = "Removing tracks from MUSIC";
                    sSQL = "DELETE FROM MUSIC WHERE MUSIC_ALBUM_ID=" + dataGridView1.SelectedCells[0].Value.ToString();

                    ExecuteSQL(sSQL);
                    // The grid is reloaded so the deleted album disappears from the view.
                    RefreshDataView();
                }
            }

            /// <summary>
            /// Asks for confirmation, then rebuilds the whole music index by passing
            /// "**INDEX_ALL**" to NMJCommon.IndexMusic.
            /// </summary>
            private void btRebuildMusicIndex_Click(object sender, System.EventArgs e)
            {
                if (tbDBPath.Text != "")
                {
                    DialogResult Rslt = MessageBox.Show("This will clear the index and rebuild all SHOW titles into the index.  Are you sure you want to continue?", "Confirm Rebuild", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Rslt == DialogResult.Yes)
                    {
                        NMJCommon.IndexMusic("", "**INDEX_ALL**", tbDBPath.Text);
                    }
                }
            }

            /// <summary>
            /// Opens the database in tbDBPath if the file exists and ParseDBName accepts it. If
            /// CheckDBVersion fails, the path box is cleared. On success it enables the media
            /// buttons, refreshes a backup copy, lists the drives, then loads the grid, paths,
            /// artists, selection, genres and search options.
            /// </summary>
            void LoadDB()
            {
                if (tbDBPath.Text != "" && File.Exists(tbDBPath.Text))
                {
                    if (ParseDBName())
                    {
                        // This step is added before the bar's maximum is set for the loading steps
                        // below.
                        ProgressBar1.Value += 10;
                        toolStripStatusLabel1.Text = "Getting Version of DB";
                        Application.DoEvents();
                        if (CheckDBVersion())
                        {
                            ProgressBar1.Hide();
                            toolStripStatusLabel1.Text = "Viewing SHOW (" + dataGridView1.RowCount.ToString() + " Videos)";
                            btAddMedia.Enabled = true;
                            btNewVideo.Enabled = true;
                            btTMDBPics.Enabled = true;

                            // The backup is the database path plus ".NMJBKUP". An old backup is
                            // deleted and replaced. If that fails the user is warned and loading
                            // continues. When no backup exists yet, the copy is made with no error
                            // handling.
                            if (File.Exists(tbDBPath.Text + ".NMJBKUP"))
                            {
                                try
                                {
                                    File.Delete(tbDBPath.Text + ".NMJBKUP");
                                    File.Copy(tbDBPath.Text, tbDBPath.Text + ".NMJBKUP");
                                }
                                catch (Exception)
                                {
                                    MessageBox.Show("Failed to create auto backup.\nContinuing without taking a backup.", "Backup error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                            else
                            {
                                File.Copy(tbDBPath.Text, tbDBPath.Text + ".NMJBKUP");
                            }
                            cboActualDrive.Items.Clear();
                            cboActualDrive.Items.AddRange(GetAvailableDriveLetters());

                            ProgressBar1.Show();
                            // With a maximum of 70, the five steps of 10 below reach 50 before
                            // SetSearchCombo. Application.DoEvents lets the status text repaint
                            // between steps.
                            ProgressBar1.Maximum = 70;
                            ProgressBar1.Value = 0;
                            toolStripStatusLabel1.Text = "Getting Table Data";
                            Application.DoEvents();
                            RefreshDataView();
                            ProgressBar1.Value += 10;
                            toolStripStatusLabel1.Text = "Calculating Paths";
                            Application.DoEvents();
                            GetNMTPath();
                            ProgressBar1.Value += 10;
                            toolStripStatusLabel1.Text = "Retrieving Track Artists";
                            Application.DoEvents();
                            GetArtistList();
                            ProgressBar1.Value += 10;
                            toolStripStatusLabel1.Text = "retrieving Initial Video Data";
                            Application.DoEvents();
                            UpdateSelected();
                            ProgressBar1.Value += 10;
                            toolStripStatusLabel1.Text = "Reading Genres";
                            Application.DoEvents();
                            ReadGenres();
                            ProgressBar1.Value += 10;
                            toolStripStatusLabel1.Text = "Setting Search Options";
                            Application.DoEvents();
                            SetSearchCombo();
                        }
                        else
                        {
                            tbDBPath.Text = "";
                        }
                    }
                }
                // The bar is reset to 0 on every path, whether or not the load succeeded.
                ProgressBar1.Value = 0;
            }

            /// <summary>
            /// The integrity checker gets the path from the text box, even when it is empty.
            /// </summary>
            private void btCheckIntegrity_Click(object sender, EventArgs e)
            {
                CheckIntegrity frmCheck = new CheckIntegrity();
                frmCheck.sDBPath = tbDBPath.Text;
                frmCheck.ShowDialog();
            }

            /// <summary>
            /// The tab images are resized whenever the splitter moves, so they follow the new panel
            /// width.
            /// </summary>
            private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
            {
                ResizeTabImages();
            }

            /// <summary>
            /// Runs SQLite's VACUUM on the open database through ExecuteSQL, which rebuilds the
            /// file to reclaim free space.
            /// </summary>
            private void btVacuum_Click(object sender, EventArgs e)
            {
                if (tbDBPath.Text != "")
                {
                    ExecuteSQL("vacuum;");
                }
            }

            /// <summary>
            /// The scan dialog gets the database path and the drive text as the folder to scan.
            /// </summary>
            private void btScan_Click(object sender, EventArgs e)
            {
                frmScan frmScan = new frmScan();
                frmScan.StartPosition = FormStartPosition.CenterParent;
                frmScan.DBPath = tbDBPath.Text;
                frmScan.ScanPath = cboActualDrive.Text;
                frmScan.ShowDialog();
            }

            /// <summary>
            /// Disposes the designer's component container when disposing, then passes to the base
            /// form's Dispose.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
    }
}
