/*
 * Collects the media files that make up one show or movie, lets the user order them and edit their
 * episode numbers, and on OK writes SHOW, VIDEO, VIDEO_SYNOPSIS and VIDEO_ATTR rows through
 * NMJCommon into the database at sDBPath. The caller fills the public fields and calls AddGenre
 * before showing the form, and the Shown handler copies those values into the controls.
 * alFileList, alEpisodeList and alInDB are parallel lists indexed by grid row, and UpdateList
 * redraws the grid from them. btOK sends the movie types to DoMovie and the others to DoTV. Both
 * read MediaInfo for each file and use lookup results that are left in the form's private fields.
 */
using System;
using System.Collections;
using System.Net;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Diagnostics;
using MediaInfoLib;
using System.Data;
using System.IO;

namespace NMJToolbox
{
    public partial class frmAddVideo : Form
    {
        /// <summary>
        /// IMDB id supplied by the caller. The Shown handler puts it into tbTTID. It is written as
        /// TTID on the VIDEO rows inserted for an existing show. Rows of a newly created show take
        /// tbTTID.Text instead, which a movie lookup may have replaced.
        /// </summary>
        public string sTTID;
        public string sDBConnString;
        /// <summary>
        /// Becomes the window caption in the Shown handler. Any value containing "Add" locks the
        /// title, genre, type, TTID and language controls, so only the file list can change.
        /// </summary>
        public string sMode;
        /// <summary>
        /// Database path passed to every NMJCommon query and statement issued by this form.
        /// </summary>
        public string sDBPath;
        /// <summary>
        /// Media root folder. Files picked in the Add dialog are accepted only when their path
        /// contains it, and GetRealPath removes it to build the relative PATH stored in the
        /// database, so it must use the same backslash form as the selected paths.
        /// </summary>
        public string sMediaPath;
        /// <summary>
        /// Null selects the create branch of DoMovie and DoTV, which inserts a new SHOW row and
        /// then stores its id here. Any other value names an existing show: its new files are
        /// added, and its rows already in the database are only renumbered.
        /// </summary>
        public string sShowID;
        /// <summary>
        /// Initial title. The Shown handler replaces an empty value with "Unknown", and that value
        /// makes the Add button derive the title from the first accepted file name.
        /// </summary>
        public string sTitle;
        /// <summary>
        /// Genre to preselect. A value not found among the items added through AddGenre falls back
        /// to the first item.
        /// </summary>
        public string sGenre;
        /// <summary>
        /// Index into cboVidType, held as text: "0" TV Show, "1" Movie (Multiple Parts), "2"
        /// Unknown (2), "3" Movie. The Shown handler assigns the converted value straight to
        /// SelectedIndex, so it must convert to a short within that range.
        /// </summary>
        public string sType;
        /// <summary>
        /// Season text written to the SEASON column only by the existing-show branch of DoMovie.
        /// DoTV takes the season from each file name instead.
        /// </summary>
        public string sSeason = "";
        /// <summary>
        /// Full paths of the files in grid order. Grid row i always mirrors index i of this list,
        /// alEpisodeList and alInDB, and every add, move and remove changes all three lists
        /// together.
        /// </summary>
        public ArrayList alFileList = new ArrayList();
        /// <summary>
        /// Episode number text for each file. It is first derived from the file name and can later
        /// be changed through EditEpisode. It is empty when the name has no SxxEyy marker.
        /// </summary>
        public ArrayList alEpisodeList = new ArrayList();
        /// <summary>
        /// Marker for each file: "*" for a file already stored in the database, "" for a file added
        /// in this session. On OK, starred rows only get their episode number updated, and removing
        /// a starred row deletes its VIDEO row at once.
        /// </summary>
        public ArrayList alInDB = new ArrayList();
        /// <summary>
        /// Tells the caller whether to open image selection after the dialog closes. The
        /// CheckedChanged handler keeps it in step with chkOpenImages, and it is copied again after
        /// a movie save.
        /// </summary>
        public bool bOpenImage;
        
        /// <summary>
        /// Comma-separated column names and matching quoted values, collected by MovieSearch from
        /// the lookup result. The create branch of DoMovie inserts them into SHOW when sSQLFields
        /// is not empty; otherwise it writes the title alone.
        /// </summary>
        string sSQLFields;
        string sSQLValues;
        /// <summary>
        /// Overview text from the lookup, already passed through NMJCommon.MakeSafe. It is written
        /// as CONTENT for the show and again for each new video. If no lookup has set it, string
        /// concatenation treats the null as empty, so the row gets empty content.
        /// </summary>
        string sSynopsis;
        /// <summary>
        /// Certification, rating and release date from the lookup, with quotes escaped. The empty
        /// defaults keep the new-show VIDEO inserts valid, writing '' when nothing was found.
        /// </summary>
        string sCertificate = "";
        string sRating = "";
        string sReleaseDate = "";
        /// <summary>
        /// Blocks re-entry into btOK_Click while a save runs. DoMovie and DoTV set it first and
        /// reset it to their Completed result. A failed validation therefore lets OK be pressed
        /// again, while a finished save closes the form.
        /// </summary>
        bool OKPressed;
        /// <summary>
        /// Subtitle language names of the file last read by GetMediaInfo. UpdateSubtitles writes
        /// them and then clears the list, so GetMediaInfo must run for a file just before that
        /// file's VIDEO row and subtitles are stored.
        /// </summary>
        ArrayList alSubtitles = new ArrayList();

        /// <summary>
        /// Runs the designer setup only. The data fields are read later, in the Shown handler, so
        /// the caller can set them after construction and before showing the form.
        /// </summary>
        public frmAddVideo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal; for example,
        /// Rock 'n' Roll becomes Rock ''n'' Roll. Null yields an empty string, which the inserts
        /// then store as ''.
        /// </summary>
        private static string EscapeSql(string sValue)
        {
            return sValue == null ? "" : sValue.Replace("'", "''");
        }

        /// <summary>
        /// Clears the grid and refills it from the three parallel lists, using the column order
        /// Added, Episode, Path created by the Shown handler. The row count comes from alFileList,
        /// so the other two lists must be at least as long. The selection is lost, which is why the
        /// move handlers reselect the row afterwards.
        /// </summary>
        private void UpdateList()
        {
            dgFileList.Rows.Clear();
            for (int i = 0; i < alFileList.Count; i++)
            {
                dgFileList.Rows.Add(alInDB[i].ToString(), alEpisodeList[i].ToString(), alFileList[i].ToString());
            }
        }


        /// <summary>
        /// Add button. Lets the user pick one or more files and appends each accepted file to the
        /// three lists as a new entry that is not yet stored, with its episode number taken from
        /// the name. While the title is still "Unknown", each accepted file is also used to infer
        /// the title and, when an episode number is found, the TV Show type. For "My Show
        /// S02E05.mkv" the title becomes "My Show Season 2". Once the title is no longer "Unknown",
        /// later files leave it unchanged.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "All Files (*.*)|*.*";
            openFileDialog1.Multiselect = true;
            // Starts in the folder used last, stored as the LastMediaPath parameter. An empty
            // result falls back to the media root.
            string sStartPath = NMJCommon.GetParam("LastMediaPath", sMediaPath);
            if (sStartPath != "")
            {
                openFileDialog1.InitialDirectory = sStartPath;
            }
            else
            {
                openFileDialog1.InitialDirectory = this.sMediaPath;
            }

            // Clears the designer's placeholder file name so the dialog opens without a preset
            // file.
            openFileDialog1.FileName = "";
            DialogResult result = openFileDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Turns forward slashes into backslashes so the containment test, the folder cut
                // below and GetRealPath all work with one separator.
                foreach (string sFileName in Array.ConvertAll(openFileDialog1.FileNames, sName => sName.Replace("/", @"\")))
                {
                    // A file outside the media root is refused with a warning, one file at a time,
                    // while the other selected files are still added.
                    if (sFileName != "" && sFileName.Contains(sMediaPath))
                    {
                        // Remembers the file's folder, the text before its last backslash, as the
                        // start location for the next Add.
                        NMJCommon.UpdateParam("LastMediaPath", sFileName.Substring(0, sFileName.LastIndexOf(@"\")));
                        alFileList.Add(sFileName);
                        alEpisodeList.Add(GetEpisodeName(sFileName, "EpisodeNo"));
                        // The empty marker means this file is new and will be inserted on OK.
                        alInDB.Add("");
                        if (tbTitle.Text == "Unknown")
                        {
                            // A name with an SxxEyy marker switches the type to TV Show;
                            // FindStringExact returns its index, 0.
                            if (GetEpisodeName(sFileName, "EpisodeNo") != "")
                            {
                                cboVidType.Text = "TV Show";
                                cboVidType.SelectedIndex = cboVidType.FindStringExact("TV Show");
                            }

                            // Without a marker, GetEpisodeName returns the bare file name, which
                            // then becomes the title.
                            tbTitle.Text = GetEpisodeName(sFileName, "Show");

                            // The season suffix is added only for a TV show whose file name
                            // carries a season number. DoTV later strips everything from " Season"
                            // onward before querying TheTVDB.
                            if (cboVidType.Text == "TV Show" && GetEpisodeName(sFileName, "SeasonNo") != "")
                            {
                                tbTitle.Text = tbTitle.Text + " Season " + GetEpisodeName(sFileName, "SeasonNo");
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("The path selected does not appear to be valid\nfor this NMJ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                // Redraws the grid once, after all selected files have been processed.
                UpdateList();
            }
        }

        /// <summary>
        /// Swaps the selected row with the one above it in all three lists and redraws the grid.
        /// Each RemoveAt and Insert uses CurrentRow.Index, which keeps its old value until
        /// UpdateList rebuilds the grid. With row 2 selected, the item is removed at 2 and inserted
        /// at 1, which pushes the former row 1 down to 2.
        /// </summary>
        private void btMoveUp_Click(object sender, EventArgs e)
        {
            string sInDB;
            string sEpisode;
            string sFileName;
            int iCurrentRow;

            // RowCount is tested first so CurrentRow is read only when a row exists. The first row
            // cannot move up.
            if (dgFileList.RowCount > 0 && dgFileList.CurrentRow.Index > 0)
            {
                iCurrentRow = dgFileList.CurrentRow.Index;
                // The cell values are captured before the lists change, because the moved entry is
                // reinserted from these values.
                sInDB = dgFileList.SelectedCells[0].Value.ToString();
                sEpisode = dgFileList.SelectedCells[1].Value.ToString();
                sFileName = dgFileList.SelectedCells[2].Value.ToString();

                alFileList.RemoveAt(dgFileList.CurrentRow.Index);
                alFileList.Insert(dgFileList.CurrentRow.Index - 1, sFileName);
                alEpisodeList.RemoveAt(dgFileList.CurrentRow.Index);
                alEpisodeList.Insert(dgFileList.CurrentRow.Index - 1, sEpisode);
                alInDB.RemoveAt(dgFileList.CurrentRow.Index);
                alInDB.Insert(dgFileList.CurrentRow.Index - 1, sInDB);
                UpdateList();
                // Reselects the moved item at its new position and makes its Path cell current, so
                // repeated clicks keep moving the same file.
                dgFileList.Rows[iCurrentRow - 1].Selected = true;
                dgFileList.CurrentCell = dgFileList[2, iCurrentRow - 1];
            }
        }

        /// <summary>
        /// Mirror of btMoveUp_Click that moves the selected item one place down. With row 0 of
        /// three selected, removing at 0 leaves two items, and inserting at 1 puts the item between
        /// them.
        /// </summary>
        private void btMoveDown_Click(object sender, EventArgs e)
        {
            string sInDB;
            string sEpisode;
            string sFileName;
            int iCurrentRow;

            // The last row cannot move down.
            if (dgFileList.RowCount > 0 && dgFileList.CurrentRow.Index < dgFileList.RowCount - 1)
            {
                sInDB = dgFileList.SelectedCells[0].Value.ToString();
                sEpisode = dgFileList.SelectedCells[1].Value.ToString();
                sFileName = dgFileList.SelectedCells[2].Value.ToString();
                iCurrentRow = dgFileList.CurrentRow.Index;
                alFileList.RemoveAt(dgFileList.CurrentRow.Index);
                alFileList.Insert(dgFileList.CurrentRow.Index + 1, sFileName);
                alEpisodeList.RemoveAt(dgFileList.CurrentRow.Index);
                alEpisodeList.Insert(dgFileList.CurrentRow.Index + 1, sEpisode);
                alInDB.RemoveAt(dgFileList.CurrentRow.Index);
                alInDB.Insert(dgFileList.CurrentRow.Index + 1, sInDB);
                UpdateList();
                dgFileList.Rows[iCurrentRow + 1].Selected = true;
                dgFileList.CurrentCell = dgFileList[2, iCurrentRow + 1];
            }
        }

        /// <summary>
        /// Closes without saving the list. Deletions already made by the Remove button stay in the
        /// database.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {            
            this.Close();
        }

        /// <summary>
        /// Runs when the form first appears and copies the caller's fields into the controls. The
        /// grid columns are added here, so UpdateList, and any code that indexes cells, works only
        /// after this handler has run.
        /// </summary>
        private void frmAddVideo_Shown(object sender, EventArgs e)
        {
            this.Text = sMode;
            dgFileList.Columns.Add("Added", "Added");
            dgFileList.Columns.Add("Episode", "Episode");
            dgFileList.Columns.Add("Path", "Path");
            dgFileList.Columns[0].Width = 30;
            dgFileList.Columns[1].Width = 30;
            tbTitle.Text = sTitle;
            // An empty title becomes "Unknown", the value the Add button checks before inferring a
            // title from file names.
            if (tbTitle.Text == "")
            {
                tbTitle.Text = "Unknown";
            }

            if (sGenre != "")
            {
                cboGenre.SelectedIndex = cboGenre.FindStringExact(sGenre);
            } 
            // A genre missing from the list leaves SelectedIndex at -1 and falls back to the first
            // item. At least one genre must therefore be added through AddGenre before the form is
            // shown.
            if (cboGenre.SelectedIndex == -1)
            {
                cboGenre.SelectedIndex = 0;
            }

            // The caller's type string selects the combo entry directly. Values outside 0 to 3
            // raise an exception here.
            cboVidType.SelectedIndex = (Convert.ToInt16(sType));

            // Add mode locks the show details, so files can only be added, removed, moved or
            // renumbered.
            if (sMode.Contains("Add"))
            {
                tbTitle.Enabled = false;
                cboGenre.Enabled = false;
                cboVidType.Enabled = false;
                tbTTID.Enabled = false;
                cboRegion.Enabled = false;
            }

            // Restores the saved language. An unknown or missing value selects the first entry,
            // "en-GB". Either assignment raises SelectedIndexChanged, which saves the value back
            // as the Language parameter.
            string sLanguage = NMJCommon.GetParam("Language", "");
            int iRegion = cboRegion.FindStringExact(sLanguage);
            if (iRegion > -1)
            {
                cboRegion.SelectedIndex = iRegion;
            }
            else
            {
                cboRegion.SelectedIndex = 0;
            }

            tbTTID.Text = sTTID;
            
            // Fills the grid with any files the caller supplied in the three lists, such as those
            // already stored for an existing show.
            UpdateList();
        }

        /// <summary>
        /// Double-clicking a row opens the episode number editor for the selected row.
        /// </summary>
        private void dgFileList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            EditEpisode();
        }

        /// <summary>
        /// Indexes 1 and 3 are the two movie types and go to DoMovie; 0 and 2 go to DoTV. The
        /// OKPressed guard stops a second click from starting another save while one is running or
        /// after one has finished.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            if (OKPressed != true)
            {
                if (cboVidType.SelectedIndex == 1 || cboVidType.SelectedIndex == 3)
                {
                    DoMovie();
                    // Copies the checkbox state after a movie save. The CheckedChanged handler
                    // already keeps it current for the TV path.
                    this.bOpenImage = chkOpenImages.Checked;
                }
                else
                {
                    DoTV();
                }
            }
        }

        /// <summary>
        /// Appends one genre to cboGenre. The caller fills the list before showing the form, and
        /// the first item added is the fallback when sGenre is not found.
        /// </summary>
        public void AddGenre(string Genre)
        {
            cboGenre.Items.Add(Genre);
        }

        /// <summary>
        /// Turns a full path into the relative, forward-slash PATH value stored in VIDEO, with
        /// single quotes doubled so it can go straight into a SQL literal; callers must not escape
        /// it again. Disc structures are stored by their folder. With sMediaPath "D:\Media",
        /// "D:\Media\Films\Title\VIDEO_TS\VTS_01_1.VOB" is cut to "D:\Media\Films\Title", stripped
        /// to "\Films\Title", trimmed to "Films\Title" and returned as "Films/Title".
        /// </summary>
        private string GetRealPath(string sDGPath)
        {
            string sRealPath = "";

            if (sDGPath.Contains(@"\BDMV\"))
            {
                sRealPath = sDGPath.Substring(0, sDGPath.IndexOf(@"\BDMV\"));
            }
            else if (sDGPath.Contains(@"\VIDEO_TS\"))
            {
                sRealPath = sDGPath.Substring(0, sDGPath.IndexOf(@"\VIDEO_TS\"));
            }
            else
            {
                sRealPath = sDGPath;
            }
            // Removes the media root so the stored value is relative. A leading backslash left
            // over is dropped next.
            sRealPath = sRealPath.Replace(sMediaPath, "");
            // Lets the form process pending messages, which keeps the window responsive while the
            // save loops call this method for each file.
            Application.DoEvents();
            if (sRealPath.Substring(0, 1) == @"\")
            {
                sRealPath = sRealPath.Substring(1);
            }
            sRealPath = sRealPath.Replace(@"\", @"/");
            sRealPath = sRealPath.Replace("'", "''");
            Application.DoEvents();
            return sRealPath;
        }

        /// <summary>
        /// Reads technical details of one file with MediaInfo. Returns eight strings in a fixed
        /// order: width, height, display aspect ratio, container format, video codec, frame rate,
        /// runtime and file size, each with quotes escaped. A missing file or any exception yields
        /// an empty list, and callers test for Count == 8 to choose between the full and the short
        /// VIDEO insert. As a side effect it refills alSubtitles with the language of each text
        /// stream.
        /// </summary>
        private ArrayList GetMediaInfo(string sVideoPath)
        {
            ArrayList alMediaInfo = new ArrayList();
            MediaInfo oMediaInfo = new MediaInfo();
            if (File.Exists(sVideoPath))
            {
                try
                {
                    oMediaInfo.Open(Path.GetFullPath(sVideoPath));
                    oMediaInfo.Option("Complete", "1");

                    alMediaInfo.Add(EscapeSql(oMediaInfo.Get(StreamKind.Video, 0, "Width")));
                    alMediaInfo.Add(EscapeSql(oMediaInfo.Get(StreamKind.Video, 0, "Height")));
                    alMediaInfo.Add(EscapeSql(oMediaInfo.Get(StreamKind.Video, 0, "DisplayAspectRatio")));
                    alMediaInfo.Add(EscapeSql(oMediaInfo.Get(StreamKind.General, 0, "Format")));
                    // Uses the commercial format name when the plain video format is empty.
                    string sVideoCodec = oMediaInfo.Get(StreamKind.Video, 0, "Format");
                    if (sVideoCodec == "")
                    {
                        sVideoCodec = oMediaInfo.Get(StreamKind.Video, 0, "Format_Commercial");
                    }
                    alMediaInfo.Add(EscapeSql(sVideoCodec));
                    alMediaInfo.Add(EscapeSql(oMediaInfo.Get(StreamKind.Video, 0, "FrameRate")));

                    // A numeric duration is divided by 1000, so 5400000 becomes 5400. An empty or
                    // non-numeric value is stored unchanged.
                    string sDuration = oMediaInfo.Get(StreamKind.General, 0, "Duration");
                    if (sDuration == "")
                    {
                        alMediaInfo.Add(EscapeSql(sDuration));
                    }
                    else
                    {
                        Double dbltemp = 0;
                        if ((Double.TryParse(sDuration, out dbltemp)))
                        {
                            alMediaInfo.Add(EscapeSql(Convert.ToString(dbltemp / 1000)));
                        }
                        else
                        {
                            alMediaInfo.Add(EscapeSql(sDuration));
                        }
                    }
                    alMediaInfo.Add(EscapeSql(oMediaInfo.Get(StreamKind.General, 0, "FileSize")));

                    // The stream count read from the first text stream gives the number of
                    // subtitle tracks, and an empty value means none. The loop then reads the
                    // language of each track, from index 0 to count minus 1.
                    string sSubCount = oMediaInfo.Get(StreamKind.Text, 0, "StreamCount");
                    if (sSubCount == "")
                    {
                        sSubCount = "0";
                    }
                    int iSubCount = Convert.ToInt32(sSubCount);
                    // Cleared before filling so subtitles from an earlier file never carry over to
                    // this one.
                    alSubtitles.Clear();
                    if (iSubCount > 0)
                    {
                        for (int x = 0; x < iSubCount; x++)
                        {
                            alSubtitles.Add(oMediaInfo.Get(StreamKind.Text, x, "Language/String"));
                        }
                    }

                }
                catch (Exception)
                {
                    // Any failure, including a non-numeric stream count, discards the partial
                    // results, so the caller falls back to the short insert without technical
                    // columns.
                    System.Windows.Forms.MessageBox.Show("Failed to get valid MediaInfo from file", "MediaInfo Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    alMediaInfo.Clear();
                }

                // Close runs after both the successful and the failed read, but only for files
                // that exist.
                oMediaInfo.Close();
            }
            return alMediaInfo;
        }

        /// <summary>
        /// Validates the form before a new show is created and returns false after showing the
        /// first problem it finds. A TV show with no title stops the check at once. Otherwise it
        /// checks, in order, the file count, a title or TTID, the genre and the type. The duplicate
        /// check below runs even when one of those checks has already failed, so a second message
        /// can follow.
        /// </summary>
        private bool DetailsCompleted()
        {
            bool Completed = true;

            // TV Show is index 0, and a title is required for it before any other check is made.
            if (cboVidType.SelectedIndex == 0 && tbTitle.Text == "")
            {
                MessageBox.Show("The Video type is set to TV show but there is no title.\nYou must enter the title for a TV show as NMJToolbox\n can only retrieve information from TheMovieDB currently\n(which does not contain TV information).", "Error - TV Show and no title.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Completed = false;
            }
            else
            {
                // At least one file is required. The create branches rely on this so that the
                // first-file SHOW update always runs.
                if (dgFileList.RowCount < 1)
                {
                    System.Windows.Forms.MessageBox.Show("You must have at least one media file added to continue");
                    Completed = false;
                }
                else if (tbTitle.Text == "" && tbTTID.Text == "")
                {
                    System.Windows.Forms.MessageBox.Show("You must enter a title or an IMDB TTID to continue");
                    Completed = false;
                }
                else if (cboGenre.SelectedItem.ToString() == "")
                {
                    System.Windows.Forms.MessageBox.Show("You must enter a default genre to continue");
                    Completed = false;
                }
                else if (cboVidType.SelectedItem.ToString() == "")
                {
                    System.Windows.Forms.MessageBox.Show("You must enter a default video type to continue");
                    Completed = false;
                }

                // Each file not marked "*" is converted to its stored PATH form and matched
                // against every VIDEO path with LIKE '%path%', which is a substring test:
                // "Films/Title" also matches an existing "Films/Title 2". The whole PATH column is
                // read again for each row, and the first match ends the loop.
                for (int y = 0; y < dgFileList.RowCount; y++)
                {
                    if (dgFileList.Rows[y].Cells[0].Value.ToString() != "*")
                    {
                        string sQRealPath = GetRealPath(dgFileList.Rows[y].Cells["PATH"].Value.ToString());                        
                        DataTable dt = NMJCommon.GetTable("SELECT PATH FROM VIDEO", sDBPath);
                        DataRow[] foundRows = dt.Select(String.Format("{0} LIKE '%{1}%'", "PATH", NMJCommon.EscapeBrackets(sQRealPath)));
                        if (foundRows.GetLength(0) > 0)
                        {
                            MessageBox.Show("Cannot continue, media file " + sQRealPath + " is already in the database.", "Error - Media exists.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Completed = false;
                            break;
                        }
                    }
                }
            }

            return Completed;
        }

        /// <summary>
        /// Looks a movie up on TheMovieDB, by IMDB id when blIMDBSearch is true and by title
        /// otherwise, with the selected language code in the URL. From the chosen result it fills
        /// sSQLFields and sSQLValues for the SHOW insert, updates tbTitle and tbTTID, sets
        /// sCertificate, sRating, sReleaseDate and sSynopsis, and returns the movie id. An
        /// unreachable service or a response without a movie table returns an empty id and empty
        /// SQL lists. A parse error shows a message and also returns an empty id.
        /// </summary>
        private string MovieSearch(bool blIMDBSearch, string sParameter)
        {
            // Both lists are reset so a repeated lookup does not append to an earlier result.
            sSQLValues = "";
            sSQLFields = "";
            string sMovieID = "";
            DataSet dSet = new DataSet("Movies");
            
            HttpWebRequest oReq;

            if (blIMDBSearch)
            {
                oReq = (HttpWebRequest)HttpWebRequest.Create("http://api.themoviedb.org/2.1/Movie.imdbLookup/" + cboRegion.Text + "/xml/YOUR_TMDB_API_KEY/" + Uri.EscapeDataString(sParameter));
            }
            else
            {
                oReq = (HttpWebRequest)HttpWebRequest.Create("http://api.themoviedb.org/2.1/Movie.search/" + cboRegion.Text + "/xml/YOUR_TMDB_API_KEY/" + Uri.EscapeDataString(sParameter));
            }
            HttpWebResponse oResp;
            // A connection error ends the lookup here with a message, and DoMovie continues
            // without lookup data.
            try { oResp = (HttpWebResponse)oReq.GetResponse(); }
            catch (WebException ex)
            {
                MessageBox.Show("TheMovieDB could not be reached (" + ex.Message + ").", "Movie lookup failed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return sMovieID;
            }
            using (oResp)
            {
                using (StreamReader sr = new StreamReader(oResp.GetResponseStream()))
                {
                    try
                    {
                        dSet.ReadXml(sr);
                        if (dSet.Tables.Contains("movie"))
                        {
                            int iSelectedMovieIndex;
                            // Several matches open frmMovieSelect with their original names, and
                            // its iSelectedMovie picks the row. A single match is used directly.
                            if (dSet.Tables["movie"].Rows.Count > 1)
                            {
                                ArrayList alMovies = new ArrayList();
                                foreach (DataRow rOneMovie in dSet.Tables["movie"].Rows)
                                {
                                    alMovies.Add(rOneMovie["original_name"].ToString());
                                }
                                frmMovieSelect frmMovieSelect = new frmMovieSelect();
                                frmMovieSelect.alMovieList = alMovies;
                                frmMovieSelect.ShowDialog();
                                iSelectedMovieIndex = frmMovieSelect.iSelectedMovie;
                                frmMovieSelect.Close();
                            }
                            else
                            {
                                iSelectedMovieIndex = 0;
                            }

                            // Each non-empty value appends ", COLUMN" to sSQLFields and a matching
                            // ", 'value'" to sSQLValues, so both lists stay in the same order. The
                            // title goes through NMJCommon.MakeSafe, and for SEARCH_TITLE also
                            // through NMJCommon.ProcessArticle. The other values use EscapeSql.
                            if (dSet.Tables["movie"].Rows[iSelectedMovieIndex]["name"].ToString() != "")
                            {
                                sSQLFields += ", TITLE";
                                sSQLValues += ", '" + NMJCommon.MakeSafe(dSet.Tables["movie"].Rows[iSelectedMovieIndex]["name"].ToString()) + "'";
                                sSQLFields += ", SEARCH_TITLE";
                                sSQLValues += ", '" + NMJCommon.MakeSafe(NMJCommon.ProcessArticle(dSet.Tables["movie"].Rows[iSelectedMovieIndex]["name"].ToString())) + "'";
                                tbTitle.Text = NMJCommon.MakeSafe(dSet.Tables["movie"].Rows[iSelectedMovieIndex]["name"].ToString());
                            }

                            if (dSet.Tables["movie"].Rows[iSelectedMovieIndex]["imdb_id"].ToString() != "")
                            {
                                sSQLFields += ", TTID";
                                sSQLValues += ", '" + EscapeSql(dSet.Tables["movie"].Rows[iSelectedMovieIndex]["imdb_id"].ToString()) + "'";
                                tbTTID.Text = dSet.Tables["movie"].Rows[iSelectedMovieIndex]["imdb_id"].ToString();
                            }

                            if (dSet.Tables["movie"].Rows[iSelectedMovieIndex]["certification"].ToString() != "")
                            {
                                sSQLFields += ", PARENTAL_RATING";
                                sSQLValues += ", '" + EscapeSql(dSet.Tables["movie"].Rows[iSelectedMovieIndex]["certification"].ToString()) + "'";
                                sCertificate = EscapeSql(dSet.Tables["movie"].Rows[iSelectedMovieIndex]["certification"].ToString());
                            }

                            if (dSet.Tables["movie"].Rows[iSelectedMovieIndex]["rating"].ToString() != "")
                            {
                                sSQLFields += ", RATING";
                                sSQLValues += ", '" + EscapeSql(dSet.Tables["movie"].Rows[iSelectedMovieIndex]["rating"].ToString()) + "'";
                                sRating = EscapeSql(dSet.Tables["movie"].Rows[iSelectedMovieIndex]["rating"].ToString());
                            }

                            if (dSet.Tables["movie"].Rows[iSelectedMovieIndex]["released"].ToString() != "")
                            {
                                sSQLFields += ", RELEASE_DATE";
                                sSQLValues += ", '" + EscapeSql(dSet.Tables["movie"].Rows[iSelectedMovieIndex]["released"].ToString()) + "'";
                                sReleaseDate = EscapeSql(dSet.Tables["movie"].Rows[iSelectedMovieIndex]["released"].ToString());
                            }

                            if (dSet.Tables["movie"].Rows[iSelectedMovieIndex]["overview"].ToString() != "")
                            {
                                sSynopsis = NMJCommon.MakeSafe(dSet.Tables["movie"].Rows[iSelectedMovieIndex]["overview"].ToString());
                            }
                            else
                            {
                                sSynopsis = "";
                            }

                            // Every pair starts with ", ", so the first two characters are cut
                            // from both lists; for example, ", TITLE, SEARCH_TITLE" becomes
                            // "TITLE, SEARCH_TITLE".
                            if (sSQLValues.Substring(0, 2) == ", ")
                            {
                                sSQLValues = sSQLValues.Substring(2);
                                sSQLFields = sSQLFields.Substring(2);
                            }
                            
                            // The TheMovieDB id is returned so DoMovie can pass it to
                            // NMJCommon.AddCast.
                            if (dSet.Tables["movie"].Rows[iSelectedMovieIndex]["id"].ToString() != "")
                            {
                                sMovieID = dSet.Tables["movie"].Rows[iSelectedMovieIndex]["id"].ToString();
                            }

                        }
                        else
                        {
                            MessageBox.Show("No valid movie info received.", "Movie lookup failed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("TheMovieDB returned an invalid response (" + ex.Message + ").\nTry using 'en' as the language.", "Movie lookup failed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            return sMovieID;
        }

        /// <summary>
        /// Removes the selected file from the list. At least two rows must exist, so a show always
        /// keeps one file. After confirmation, a row already stored ("*") has its VIDEO row deleted
        /// at once by SHOW_ID and relative path, whether or not OK is pressed later. The entry is
        /// then removed from all three lists at the selected row index and the grid is redrawn.
        /// </summary>
        private void btRemoveEpisode_Click(object sender, EventArgs e)
        {
            if (dgFileList.RowCount > 1)
            {
                if (dgFileList.SelectedCells[2].Value.ToString() != "")
                {
                    DialogResult result = System.Windows.Forms.MessageBox.Show("Are you sure you wish to remove this entry?\nIt will be deleted immediately from the database.\nNOTE: Your media files will not be delted.", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        if (dgFileList.SelectedCells[0].Value.ToString() == "*")
                        {
                            // PATH is matched with LIKE against the GetRealPath value, which
                            // carries no wildcards of its own.
                            string sSQL = "DELETE FROM VIDEO WHERE SHOW_ID='" + sShowID + "' AND PATH LIKE '" + GetRealPath(dgFileList.SelectedCells[2].Value.ToString()) + "'";
                            NMJCommon.ExecuteSQL(sSQL, sDBPath);
                        }
                        alFileList.RemoveAt(dgFileList.SelectedCells[0].RowIndex);
                        alEpisodeList.RemoveAt(dgFileList.SelectedCells[0].RowIndex);
                        alInDB.RemoveAt(dgFileList.SelectedCells[0].RowIndex);
                        UpdateList();
                    }
                }
            }
            else
            {
                MessageBox.Show("You cannot have less than 1 video in a show set.\n\nTo completely remove the episode (and show), use \nthe Delete function on the main screen.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Opens frmEpisodeNumber with the selected row's episode text. Afterwards it writes the
        /// value the dialog holds into both the grid cell and alEpisodeList at the current row,
        /// which keeps the two in step without a full redraw. Double-click and Alt+E both call it.
        /// </summary>
        private void EditEpisode()
        {
            frmEpisodeNumber frmEpNum = new frmEpisodeNumber();
            frmEpNum.sTitleType = "Episode";
            frmEpNum.sEpisodeNumber = dgFileList.SelectedCells[1].Value.ToString();
            frmEpNum.StartPosition = FormStartPosition.CenterParent;
            frmEpNum.ShowDialog();
            dgFileList.SelectedCells[1].Value = frmEpNum.sEpisodeNumber;
            alEpisodeList[dgFileList.CurrentRow.Index] = frmEpNum.sEpisodeNumber;
            frmEpNum.Dispose();
        }

        /// <summary>
        /// KeyPreview is on, so the form receives Alt+E even when the grid has focus.
        /// </summary>
        private void frmAddVideo_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Alt && e.KeyCode == Keys.E)
            {
                EditEpisode();
            }
        }

        /// <summary>
        /// Writes one VIDEO_ATTR row of type SUBTITLE with language INTERNAL for each name in
        /// alSubtitles, then clears the list. The VIDEO row must already exist, because the callers
        /// read its VIDEO_ID back by SHOW_ID and PATH before calling this method.
        /// </summary>
        private void UpdateSubtitles(string sVideoID)
        {
            for (int x = 0; x < alSubtitles.Count; x++)
            {
                NMJCommon.ExecuteSQL("INSERT INTO VIDEO_ATTR (VIDEO_ID, TYPE, VALUE, LANGUAGE) VALUES('" + sVideoID + "', 'SUBTITLE', '" + EscapeSql(alSubtitles[x].ToString()) + "', 'INTERNAL')", sDBPath);
            }
            alSubtitles.Clear();
        }

        /// <summary>
        /// Saves the chosen language code as the Language parameter, which the Shown handler
        /// restores the next time the form opens.
        /// </summary>
        private void cboRegion_SelectedIndexChanged(object sender, EventArgs e)
        {
            NMJCommon.UpdateParam("Language", cboRegion.Text);
        }

        /// <summary>
        /// Looks a show up on TheTVDB in two steps. GetSeries searches by name, a selection dialog
        /// appears when several series match, and a second request fetches the chosen series with
        /// all its episodes into the same DataSet. The method then collects SHOW columns and values
        /// in sSQLFields and sSQLValues, as MovieSearch does, and returns a series id, or an empty
        /// string when nothing was found.
        /// </summary>
        private string TVSearch(string SeriesName, string IMDBID)
        {
            DataColumnCollection dcSeriesColumns = null;
            DataColumnCollection dcEpisodeColumns = null;
            sSQLValues = "";
            sSQLFields = "";
            string sSeriesID = "";
            int iSelectedSerie;
            HttpWebResponse oResp;
            StreamReader sr;
            DataSet dSet = new DataSet("TVShow");

            HttpWebRequest oReq = (HttpWebRequest)HttpWebRequest.Create("http://www.thetvdb.com/api/GetSeries.php?seriesname=" + SeriesName);
            using (oResp = (HttpWebResponse)oReq.GetResponse())
            {
                using (sr = new StreamReader(oResp.GetResponseStream()))
                {
                    try
                    {
                        dSet.ReadXml(sr);
                        if (dSet.Tables.Contains("Series"))
                        {
                            if (dSet.Tables["Series"].Rows.Count > 1)
                            {
                                ArrayList alSeries = new ArrayList();
                                foreach (DataRow rOneSeries in dSet.Tables["Series"].Rows)
                                {
                                    alSeries.Add(rOneSeries["SeriesName"].ToString());
                                }
                                frmMovieSelect frmMovieSelect = new frmMovieSelect();
                                frmMovieSelect.alMovieList = alSeries;
                                frmMovieSelect.ShowDialog();
                                iSelectedSerie = frmMovieSelect.iSelectedMovie;
                                frmMovieSelect.Close();
                            }
                            else
                            {
                                iSelectedSerie = 0;
                            }

                            sSeriesID = dSet.Tables["Series"].Rows[iSelectedSerie]["seriesid"].ToString();
                            //Now get more details TV show with all episodes:
                            if (sSeriesID != "")
                            {
                                // Clear removes the rows of the first response, so the second
                                // ReadXml does not mix search results with the full series record.
                                dSet.Clear();
                                oReq = (HttpWebRequest)HttpWebRequest.Create("http://www.thetvdb.com/api/YOUR_TVDB_API_KEY/series/" + sSeriesID + "/all/");
                                using (oResp = (HttpWebResponse)oReq.GetResponse())
                                {
                                    using (sr = new StreamReader(oResp.GetResponseStream()))
                                    {
                                        // Parse errors in the full record are ignored, so
                                        // processing continues with whatever was read.
                                        try
                                        {
                                            dSet.ReadXml(sr);
                                            dcSeriesColumns = dSet.Tables["Series"].Columns;
                                            dcEpisodeColumns = dSet.Tables["Episode"].Columns;
                                            if (dSet.Tables.Contains("Series") && dSet.Tables.Contains("Episode"))
                                            {
                                                Debug.WriteLine("Series: " + dSet.Tables["Series"].Rows[0]["SeriesName"] + " contains " + dSet.Tables["Episode"].Rows.Count + " episodes");
                                            }
                                            else
                                            {
                                                Debug.WriteLine("Serie not found");
                                            }
                                        }
                                        catch { }
                                    }
                                }

                                if (dSet.Tables["Series"].Rows[iSelectedSerie]["SeriesName"].ToString() != "")
                                {
                                    sSQLFields += ", TITLE";
                                    sSQLValues += ", '" + NMJCommon.MakeSafe(dSet.Tables["Series"].Rows[iSelectedSerie]["SeriesName"].ToString()) + "'";
                                    sSQLFields += ", SEARCH_TITLE";
                                    sSQLValues += ", '" + NMJCommon.MakeSafe(NMJCommon.ProcessArticle(dSet.Tables["Series"].Rows[iSelectedSerie]["SeriesName"].ToString())) + "'";
                                    tbTitle.Text = NMJCommon.MakeSafe(dSet.Tables["Series"].Rows[iSelectedSerie]["SeriesName"].ToString());
                                }

                                // The IMDB_ID column is checked first, because reading a column
                                // that the response lacks throws.
                                if (dcSeriesColumns.Contains("IMDB_ID"))
                                {
                                    if (dSet.Tables["Series"].Rows[iSelectedSerie]["IMDB_ID"].ToString() != "")
                                    {
                                        sSQLFields += ", TTID";
                                        sSQLValues += ", '" + EscapeSql(dSet.Tables["Series"].Rows[iSelectedSerie]["IMDB_ID"].ToString()) + "'";
                                        tbTTID.Text = dSet.Tables["Series"].Rows[iSelectedSerie]["IMDB_ID"].ToString();
                                    }
                                }

                                if (dSet.Tables["Series"].Rows[iSelectedSerie]["certification"].ToString() != "")
                                {
                                    sSQLFields += ", PARENTAL_RATING";
                                    sSQLValues += ", '" + EscapeSql(dSet.Tables["movie"].Rows[iSelectedSerie]["certification"].ToString()) + "'";
                                    sCertificate = EscapeSql(dSet.Tables["movie"].Rows[iSelectedSerie]["certification"].ToString());
                                }

                                if (dSet.Tables["movie"].Rows[iSelectedSerie]["rating"].ToString() != "")
                                {
                                    sSQLFields += ", RATING";
                                    sSQLValues += ", '" + EscapeSql(dSet.Tables["movie"].Rows[iSelectedSerie]["rating"].ToString()) + "'";
                                    sRating = EscapeSql(dSet.Tables["movie"].Rows[iSelectedSerie]["rating"].ToString());
                                }

                                if (dSet.Tables["movie"].Rows[iSelectedSerie]["released"].ToString() != "")
                                {
                                    sSQLFields += ", RELEASE_DATE";
                                    sSQLValues += ", '" + EscapeSql(dSet.Tables["movie"].Rows[iSelectedSerie]["released"].ToString()) + "'";
                                    sReleaseDate = EscapeSql(dSet.Tables["movie"].Rows[iSelectedSerie]["released"].ToString());
                                }

                                if (dSet.Tables["movie"].Rows[iSelectedSerie]["overview"].ToString() != "")
                                {
                                    sSynopsis = NMJCommon.MakeSafe(dSet.Tables["movie"].Rows[iSelectedSerie]["overview"].ToString());
                                }
                                else
                                {
                                    sSynopsis = "";
                                }

                                // Strips the leading ", " from both lists, as MovieSearch does.
                                if (sSQLValues.Substring(0, 2) == ", ")
                                {
                                    sSQLValues = sSQLValues.Substring(2);
                                    sSQLFields = sSQLFields.Substring(2);
                                }

                                if (dSet.Tables["movie"].Rows[iSelectedSerie]["id"].ToString() != "")
                                {
                                    sSeriesID = dSet.Tables["movie"].Rows[iSelectedSerie]["id"].ToString();
                                }

                            }
                        }
                        else
                        {
                            MessageBox.Show("No valid movie info received.", "Movie lookup failed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("TheMovieDB returned an invalid response (" + ex.Message + ").\nTry using 'en' as the language.", "Movie lookup failed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            return sSeriesID;
        }

        /// <summary>
        /// Saves a movie. For an existing show (sShowID set) it updates the item totals, renumbers
        /// stored rows and inserts VIDEO rows only for new files. Otherwise it validates the form,
        /// queries TheMovieDB, inserts a SHOW row flagged with UPDATE_STATE '99' and reads its id
        /// back by that flag. It then adds the synopsis, one VIDEO row per file, cast, totals,
        /// genre and title index. The form closes when the save completes.
        /// </summary>
        private void DoMovie()
        {
            // Set before anything else so a second OK click during the save is ignored.
            OKPressed = true;
            string sMovieID = "";
            bool Completed = true;
            ArrayList alMediaInfo = new ArrayList();
            // The sortable "s" format with its 'T' replaced by a space gives yyyy-MM-dd HH:mm:ss
            // for CREATE_TIME.
            string sSQLDT = DateTime.Now.ToString("s");
            sSQLDT = sSQLDT.Replace("T", " ");


            // A non-null id means the show already exists. This path validates nothing and makes
            // no lookup.
            if (sShowID != null)
            {
                tsLabel.Text = "Updating Shows";
                // Type 3, Movie, with more than one file becomes type 1, Movie (Multiple Parts),
                // before anything is written.
                if (dgFileList.RowCount > 1 && cboVidType.SelectedIndex == 3)
                {
                    cboVidType.SelectedIndex = 1;
                }
                statusStrip1.Update();
                // Three steps per file. A stored row adds 3 at once. A new file adds 1 after
                // MediaInfo, 1 after the insert and 1 more unless the bar is at its maximum, so
                // the bar ends exactly at the maximum.
                progressBar1.Maximum = (dgFileList.Rows.Count * 3);
                progressBar1.Value = 0;
                string sSQL;
                for (int i = 0; i < dgFileList.Rows.Count; i++)
                {
                    // The SHOW totals are written once, on the first pass, from the full list
                    // count. The longer form with picture details is used only when alMediaInfo
                    // holds all eight values.
                    if (i == 0)
                    {
                        tsLabel.Text = "Updating SHOW";
                        statusStrip1.Update();
                        if (alMediaInfo.Count == 8)
                        {
                            sSQL = "UPDATE SHOW SET " +
                                    "TOTAL_ITEM='" + alEpisodeList.Count + "'," +
                                    "TOTAL_EPISODES='" + alEpisodeList.Count + "'," +
                                    "WIDTH='" + alMediaInfo[0].ToString() + "'," +
                                    "HEIGHT='" + alMediaInfo[1].ToString() + "'," +
                                    "RESOLUTION='" + alMediaInfo[0].ToString() + "x" + alMediaInfo[1].ToString() + "'," +
                                    "SYSTEM='" + alMediaInfo[3].ToString() + "'," +
                                    "VIDEO_CODEC='" + alMediaInfo[4].ToString() + "'," +
                                    "FPS='" + alMediaInfo[5].ToString() + "' " +
                                    "WHERE SHOW_ID = '" + sShowID + "'";
                        }
                        else
                        {
                            sSQL = "UPDATE SHOW SET " +
                                    "TOTAL_ITEM='" + alEpisodeList.Count + "'," +
                                    "TOTAL_EPISODES='" + alEpisodeList.Count + "' " +
                                    "WHERE SHOW_ID = '" + sShowID + "'";
                        }
                        NMJCommon.ExecuteSQL(sSQL, sDBPath);
                    }
                    // Stored files keep their row and only get the current episode number, found
                    // by SHOW_ID and relative path. This is how reordering and renumbering reach
                    // the database.
                    if (alInDB[i].ToString() == "*")
                    {
                        NMJCommon.ExecuteSQL("UPDATE VIDEO SET EPISODE='" + EscapeSql(alEpisodeList[i].ToString()) + "' " +
                                                 "WHERE SHOW_ID = '" + sShowID + "' AND PATH='" + GetRealPath(dgFileList.Rows[i].Cells[2].Value.ToString()) + "'", sDBPath);
                        progressBar1.Value = progressBar1.Value + 3;
                    }
                    else
                    {
                        string sVideoFile = dgFileList.Rows[i].Cells[2].Value.ToString();
                        alMediaInfo = new ArrayList();
                        // The extension is the text from the last dot onward. Files ending in .iso
                        // are not probed, so they, like files that fail the probe, get the short
                        // insert without technical columns.
                        if (sVideoFile != "" && sVideoFile.Substring(sVideoFile.LastIndexOf(".")) != ".iso")
                        {
                            tsLabel.Text = "Getting MediaInfo:" + dgFileList.Rows[i].Cells[2].Value.ToString();
                            alMediaInfo = GetMediaInfo(dgFileList.Rows[i].Cells[2].Value.ToString());
                        }

                        progressBar1.Value = progressBar1.Value + 1;
                        tsLabel.Text = "Adding VIDEO to DB";
                        statusStrip1.Update();
                        // Eight values mean the probe succeeded, so the insert also fills the
                        // picture, runtime and size columns; RESOLUTION is width and height joined
                        // by "x", such as 1920x1080. Rows added to an existing show use the
                        // text-box title for every file, the caller's sTTID and sSeason, and
                        // UPDATE_STATE '2'.
                        if (alMediaInfo.Count == 8)
                        {
                            sSQL = "INSERT INTO VIDEO (" +
                                    "SHOW_ID, " +
                                    "TITLE, " +
                                    "SEARCH_TITLE, " +
                                    "EPISODE, " +
                                    "PATH, " +
                                    "WIDTH, " +
                                    "HEIGHT, " +
                                    "RESOLUTION, " +
                                    "ASPECT_RATIO, " +
                                    "SYSTEM, " +
                                    "VIDEO_CODEC, " +
                                    "FPS, " +
                                    "RUNTIME, " +
                                    "SIZE, " +
                                    "CREATE_TIME, " +
                                    "UPDATE_STATE, " +
                                    "TTID, " +
                                    "SEASON" +
                                    ") VALUES (" +
                                    "'" + sShowID + "', " +
                                    "'" + NMJCommon.MakeSafe(tbTitle.Text) + "', " +
                                    "'" + NMJCommon.MakeSafe(NMJCommon.ProcessArticle(tbTitle.Text)) + "', " +
                                    "'" + EscapeSql(alEpisodeList[i].ToString()) + "', " +
                                    "'" + GetRealPath(dgFileList.Rows[i].Cells[2].Value.ToString()) + "', " +
                                    "'" + alMediaInfo[0].ToString() + "', " +
                                    "'" + alMediaInfo[1].ToString() + "', " +
                                    "'" + alMediaInfo[0].ToString() + "x" + alMediaInfo[1].ToString() + "', " +
                                    "'" + alMediaInfo[2].ToString() + "', " +
                                    "'" + alMediaInfo[3].ToString() + "', " +
                                    "'" + alMediaInfo[4].ToString() + "', " +
                                    "'" + alMediaInfo[5].ToString() + "', " +
                                    "'" + alMediaInfo[6].ToString() + "', " +
                                    "'" + alMediaInfo[7].ToString() + "', " +
                                    "'" + sSQLDT + "', " +
                                    "'2'," +
                                    "'" + EscapeSql(sTTID) + "', " +
                                    "'" + EscapeSql(sSeason) + "')";
                        }
                        else
                        {
                            sSQL = "INSERT INTO VIDEO (" +
                                                "SHOW_ID, " +
                                                "TITLE, " +
                                                "SEARCH_TITLE, " +
                                                "EPISODE, " +
                                                "PATH, " +
                                                "CREATE_TIME, " +
                                                "UPDATE_STATE, " +
                                                "TTID, " +
                                                "SEASON" +
                                                ") VALUES (" +
                                                "'" + sShowID + "', " +
                                                "'" + NMJCommon.MakeSafe(tbTitle.Text) + "', " +
                                                "'" + NMJCommon.MakeSafe(NMJCommon.ProcessArticle(tbTitle.Text)) + "', " +
                                                "'" + EscapeSql(alEpisodeList[i].ToString()) + "', " +
                                                "'" + GetRealPath(dgFileList.Rows[i].Cells[2].Value.ToString()) + "', " +
                                                "'" + sSQLDT + "', " +
                                                "'2'," +
                                                "'" + EscapeSql(sTTID) + "', " +
                                                "'" + EscapeSql(sSeason) + "')";
                        }
                        NMJCommon.ExecuteSQL(sSQL, sDBPath);

                        // Subtitles need the VIDEO_ID, which is read back by SHOW_ID and relative
                        // path right after the insert.
                        if (alSubtitles.Count > 0)
                        {
                            sSQL = "SELECT VIDEO_ID FROM VIDEO WHERE SHOW_ID='" + sShowID + "' AND PATH='" + GetRealPath(dgFileList.Rows[i].Cells[2].Value.ToString()) + "' LIMIT 1";
                            DataTable dt = NMJCommon.GetTable(sSQL, sDBPath);
                            string sVideoID = dt.Rows[0]["VIDEO_ID"].ToString();
                            UpdateSubtitles(sVideoID);
                        }

                        progressBar1.Value = progressBar1.Value + 1;
                        if (progressBar1.Value < progressBar1.Maximum)
                        {
                            progressBar1.Value = progressBar1.Value + 1;
                        }
                        tsLabel.Text = "";
                    }
                }
                // Resets the bar for the next use.
                progressBar1.Value = 0;
            }
            else
            {
                // Cleared before validation; MovieSearch fills them again when a lookup succeeds.
                sSQLFields = "";
                sSQLValues = "";
                // Nothing is written when validation fails, and OKPressed is reset below so OK can
                // be tried again.
                Completed = DetailsCompleted();
                if (Completed == true)
                {
                    if (dgFileList.RowCount > 1 && cboVidType.SelectedIndex == 3)
                    {
                        cboVidType.SelectedIndex = 1;
                    }

                    // Three steps per file plus seven fixed steps. Each increment below is capped
                    // at the maximum, so the bar never exceeds it.
                    progressBar1.Maximum = (dgFileList.Rows.Count * 3) + 7;
                    progressBar1.Value = 0;

                    tsLabel.Text = "Querying TheMovieDB";
                    statusStrip1.Update();
                    // An entered TTID takes priority over the title for the lookup. If neither is
                    // entered, DetailsCompleted has already refused the save.
                    if (tbTTID.Text != "")
                    {
                        sMovieID = MovieSearch(true, tbTTID.Text);
                    }
                    else if (tbTitle.Text != "")
                    {
                        sMovieID = MovieSearch(false, tbTitle.Text);
                    }


                    if (progressBar1.Value < progressBar1.Maximum)
                    {
                        progressBar1.Value = progressBar1.Value + 1;
                    }
                    tsLabel.Text = "Creating SHOW record";
                    statusStrip1.Update();
                    string sSQL;
                    // With lookup results, the SHOW row takes their columns; otherwise it gets
                    // only the title and its search form. Both forms add the file count as
                    // TOTAL_ITEM and TOTAL_EPISODES, the type index as SHOW_TYPE, and UPDATE_STATE
                    // '99' as a marker.
                    if (sSQLFields != "")
                    {
                        sSQL = "INSERT INTO SHOW (" + sSQLFields + ", TOTAL_ITEM, TOTAL_EPISODES, SHOW_TYPE, CREATE_TIME, UPDATE_STATE) " +
                                    "VALUES (" + sSQLValues + "," +
                                        "'" + dgFileList.RowCount + "'," +
                                        "'" + dgFileList.RowCount + "'," +
                                        "'" + cboVidType.SelectedIndex + "', '" + sSQLDT + "', '99')";
                    }
                    else
                    {
                        sSQL = "INSERT INTO SHOW (TITLE, SEARCH_TITLE, TOTAL_ITEM, TOTAL_EPISODES, SHOW_TYPE, CREATE_TIME, UPDATE_STATE) " +
                                    "VALUES ('" + NMJCommon.MakeSafe(tbTitle.Text) + "','" + NMJCommon.ProcessArticle(NMJCommon.MakeSafe(tbTitle.Text)) + "'," +
                                        "'" + dgFileList.RowCount + "'," +
                                        "'" + dgFileList.RowCount + "'," +
                                        "'" + cboVidType.SelectedIndex + "', '" + sSQLDT + "', '99')";
                    }
                    NMJCommon.ExecuteSQL(sSQL, sDBPath);
                    if (progressBar1.Value < progressBar1.Maximum)
                    {
                        progressBar1.Value = progressBar1.Value + 1;
                    }

                    // The new SHOW_ID is found by the '99' marker, taking the first match. The
                    // first file below sets the state to '3', which clears the marker before
                    // another show can be created. DetailsCompleted guarantees at least one file,
                    // so that update always runs.
                    DataTable dtSHOW = NMJCommon.GetTable("SELECT SHOW_ID FROM SHOW WHERE UPDATE_STATE = '99'", sDBPath);
                    sShowID = dtSHOW.Rows[0]["SHOW_ID"].ToString();
                    if (progressBar1.Value < progressBar1.Maximum)
                    {
                        progressBar1.Value = progressBar1.Value + 1;
                    }
                    tsLabel.Text = "Adding Show Synopsis";
                    statusStrip1.Update();
                    // The synopsis is stored once for the show here, and again for each video in
                    // the loop.
                    sSQL = "INSERT INTO VIDEO_SYNOPSIS (SHOW_ID, CONTENT) VALUES ('" + sShowID + "', '" + sSynopsis + "')";
                    NMJCommon.ExecuteSQL(sSQL, sDBPath);
                    if (progressBar1.Value < progressBar1.Maximum)
                    {
                        progressBar1.Value = progressBar1.Value + 1;
                    }
                    tsLabel.Text = "Processing Episode records";
                    statusStrip1.Update();
                    ArrayList alIDs = new ArrayList();
                    // Handles each file in grid order: probe it, insert its VIDEO row, read its id
                    // back, then store the synopsis and subtitles and clear its cast.
                    for (int i = 0; i < dgFileList.Rows.Count; i++)
                    {
                        string sVideoFile = dgFileList.Rows[i].Cells[2].Value.ToString();
                        alMediaInfo = new ArrayList();
                        if (sVideoFile != "" && sVideoFile.Substring(sVideoFile.LastIndexOf(".")) != ".iso")
                        {
                            tsLabel.Text = "Getting MediaInfo:" + sVideoFile;
                            statusStrip1.Update();
                            alMediaInfo = GetMediaInfo(sVideoFile);
                        }
                        if (progressBar1.Value < progressBar1.Maximum)
                        {
                            progressBar1.Value = progressBar1.Value + 1;
                        }
                        tsLabel.Text = "Adding Episode";
                        statusStrip1.Update();
                        // For the first file, the SHOW row also gets that file's picture details
                        // along with the state change.
                        if (alMediaInfo.Count == 8)
                        {
                            if (i == 0)
                            {
                                sSQL = "UPDATE SHOW SET UPDATE_STATE='3'," +
                                    "WIDTH='" + alMediaInfo[0].ToString() + "'," +
                                    "HEIGHT='" + alMediaInfo[1].ToString() + "'," +
                                    "RESOLUTION='" + alMediaInfo[0].ToString() + "x" + alMediaInfo[1].ToString() + "'," +
                                    "SYSTEM='" + alMediaInfo[3].ToString() + "'," +
                                    "VIDEO_CODEC='" + alMediaInfo[4].ToString() + "'," +
                                    "FPS='" + alMediaInfo[5].ToString() + "'" +
                                    " WHERE SHOW_ID='" + sShowID + "'";
                                NMJCommon.ExecuteSQL(sSQL, sDBPath);
                            }
                            // VIDEO rows of a new show also carry the lookup's certification,
                            // rating and release date, plus the TTID from the text box, which the
                            // lookup may have filled.
                            sSQL = "INSERT INTO VIDEO (" +
                                                    "SHOW_ID, " +
                                                    "TITLE, " +
                                                    "SEARCH_TITLE, " +
                                                    "EPISODE, " +
                                                    "PATH, " +
                                                    "WIDTH, " +
                                                    "HEIGHT, " +
                                                    "RESOLUTION, " +
                                                    "ASPECT_RATIO, " +
                                                    "SYSTEM, " +
                                                    "VIDEO_CODEC, " +
                                                    "FPS, " +
                                                    "RUNTIME, " +
                                                    "PARENTAL_RATING, " +
                                                    "RATING, " +
                                                    "TTID, " +
                                                    "CREATE_TIME, " +
                                                    "SIZE, " +
                                                    "RELEASE_DATE, " +
                                                    "UPDATE_STATE" +
                                                    ") VALUES (" +
                                                    "'" + sShowID + "', " +
                                                    "'" + NMJCommon.MakeSafe(tbTitle.Text) + "', " +
                                                    "'" + NMJCommon.ProcessArticle(NMJCommon.MakeSafe(tbTitle.Text)) + "', " +
                                                    "'" + EscapeSql(alEpisodeList[i].ToString()) + "', " +
                                                    "'" + GetRealPath(dgFileList.Rows[i].Cells[2].Value.ToString()) + "', " +
                                                    "'" + alMediaInfo[0].ToString() + "', " +
                                                    "'" + alMediaInfo[1].ToString() + "', " +
                                                    "'" + alMediaInfo[0].ToString() + "x" + alMediaInfo[1].ToString() + "', " +
                                                    "'" + alMediaInfo[2].ToString() + "', " +
                                                    "'" + alMediaInfo[3].ToString() + "', " +
                                                    "'" + alMediaInfo[4].ToString() + "', " +
                                                    "'" + alMediaInfo[5].ToString() + "', " +
                                                    "'" + alMediaInfo[6].ToString() + "', " +
                                                    "'" + sCertificate + "', " +
                                                    "'" + sRating + "', " +
                                                    "'" + EscapeSql(tbTTID.Text) + "', " +
                                                    "'" + sSQLDT + "', " +
                                                    "'" + alMediaInfo[7].ToString() + "', " +
                                                    "'" + sReleaseDate + "', " +
                                                    "'2')";
                        }
                        else
                        {
                            if (i == 0)
                            {
                                sSQL = "UPDATE SHOW SET UPDATE_STATE='3' WHERE SHOW_ID='" + sShowID + "'";
                                NMJCommon.ExecuteSQL(sSQL, sDBPath);
                            }
                            sSQL = "INSERT INTO VIDEO (" +
                                                "SHOW_ID, " +
                                                "TITLE, " +
                                                "SEARCH_TITLE, " +
                                                "EPISODE, " +
                                                "PATH, " +
                                                "PARENTAL_RATING, " +
                                                "RATING, " +
                                                "TTID, " +
                                                "CREATE_TIME, " +
                                                "RELEASE_DATE, " +
                                                "UPDATE_STATE" +
                                                ") VALUES (" +
                                                "'" + sShowID + "', " +
                                                "'" + NMJCommon.MakeSafe(tbTitle.Text) + "', " +
                                                "'" + NMJCommon.ProcessArticle(NMJCommon.MakeSafe(tbTitle.Text)) + "', " +
                                                "'" + EscapeSql(alEpisodeList[i].ToString()) + "', " +
                                                "'" + GetRealPath(dgFileList.Rows[i].Cells[2].Value.ToString()) + "', " +
                                                "'" + sCertificate + "', " +
                                                "'" + sRating + "', " +
                                                "'" + EscapeSql(tbTTID.Text) + "', " +
                                                "'" + sSQLDT + "', " +
                                                "'" + sReleaseDate + "', " +
                                                "'2')";
                        }

                        NMJCommon.ExecuteSQL(sSQL, sDBPath);

                        // The VIDEO_ID of the row just inserted is read back for the synopsis,
                        // subtitles and cast.
                        sSQL = "SELECT VIDEO_ID FROM VIDEO WHERE SHOW_ID='" + sShowID + "' AND PATH='" + GetRealPath(dgFileList.Rows[i].Cells[2].Value.ToString()) + "' LIMIT 1";
                        DataTable dt = NMJCommon.GetTable(sSQL, sDBPath);
                        string sVideoID = dt.Rows[0]["VIDEO_ID"].ToString();
                        tsLabel.Text = "Adding Show Synopsis";
                        statusStrip1.Update();
                        sSQL = "INSERT INTO VIDEO_SYNOPSIS (VIDEO_ID, CONTENT) VALUES ('" + sVideoID + "', '" + sSynopsis + "')";
                        NMJCommon.ExecuteSQL(sSQL, sDBPath);

                        if (alSubtitles.Count > 0)
                        {
                            UpdateSubtitles(sVideoID);
                        }
                        if (progressBar1.Value < progressBar1.Maximum)
                        {
                            progressBar1.Value = progressBar1.Value + 1;
                        }
                        // NMJCommon.DeleteCast runs for each new video, and the video's id is
                        // collected. AddCast then runs once for all collected ids with the
                        // TheMovieDB id.
                        NMJCommon.DeleteCast(sShowID, sVideoID, sDBPath);
                        alIDs.Add(sVideoID);
                    }
                    tsLabel.Text = "Adding CAST Info";
                    statusStrip1.Update();
                    NMJCommon.AddCast(sMovieID, sShowID, alIDs, sDBPath);
                    if (progressBar1.Value < progressBar1.Maximum)
                    {
                        progressBar1.Value = progressBar1.Value + 1;
                    }
                    tsLabel.Text = "Updating Episode Count";
                    statusStrip1.Update();
                    // The totals are rewritten from the list count after all files are stored.
                    sSQL = "UPDATE SHOW SET " +
                                "TOTAL_ITEM='" + alEpisodeList.Count + "'," +
                                "TOTAL_EPISODES='" + alEpisodeList.Count + "' " +
                                "WHERE SHOW_ID = '" + sShowID + "'";
                    NMJCommon.ExecuteSQL(sSQL, sDBPath);
                    if (progressBar1.Value < progressBar1.Maximum)
                    {
                        progressBar1.Value = progressBar1.Value + 1;
                    }
                    tsLabel.Text = "Updating GENRE";
                    statusStrip1.Update();
                    // The genre and the title index both receive the selected type index as text.
                    NMJCommon.AddGenre(cboGenre.SelectedItem.ToString(), sShowID, cboVidType.SelectedIndex.ToString(), sDBPath);
                    if (progressBar1.Value < progressBar1.Maximum)
                    {
                        progressBar1.Value = progressBar1.Value + 1;
                    }
                    tsLabel.Text = "Updating INDEX";
                    statusStrip1.Update();
                    // Add title to the NMJ Index
                    NMJCommon.IndexTitle(sShowID, NMJCommon.ProcessArticle(tbTitle.Text), "", cboVidType.SelectedIndex.ToString(), sDBPath);
                    if (progressBar1.Value < progressBar1.Maximum)
                    {
                        progressBar1.Value = progressBar1.Value + 1;
                    }
                }
            }

            tsLabel.Text = "";
            // True after a completed save or an existing-show update; false only after failed
            // validation.
            OKPressed = Completed;
            if (Completed == true)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Saves a TV show or the Unknown (2) type. It first asks TheTVDB for the show's episode
        /// list, then follows the same two branches as DoMovie: add new files to an existing show,
        /// or validate and create a new SHOW row. Each VIDEO title comes from the file's episode
        /// name and is replaced by TheTVDB's name when an episode with the same season and episode
        /// number is found. SEASON comes from the file name.
        /// </summary>
        private void DoTV()
        {
            DataSet dSet = new DataSet();
            string sSeasonNo = "";
            string sEpisodeNo = "";
            OKPressed = true;
            bool Completed = true;
            ArrayList alMediaInfo = new ArrayList();
            string sSQLDT = DateTime.Now.ToString("s");
            sSQLDT = sSQLDT.Replace("T", " ");

            tsLabel.Text = "Querying TheTVDB";
            statusStrip1.Update();
            if (tbTitle.Text != "")
            {
                string sShow = tbTitle.Text;
                // A title like "My Show Season 2", as built by the Add button, is searched as "My
                // Show".
                if (sShow.Contains(" Season"))
                {
                    sShow = sShow.Substring(0, sShow.LastIndexOf(" Season"));
                }
                // The language is the first two characters of the region code, so "en-GB" gives
                // "en". A connection error leaves dSet as the empty DataSet created above, and
                // episode names then fall back to the file names.
                try { dSet = TheTVDB.TVDBSearch(false, sShow, cboRegion.Text.Substring(0, 2)); }
                catch (WebException ex)
                {
                    MessageBox.Show("TheTVDB could not be reached (" + ex.Message + ").", "TV lookup failed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            // Existing-show branch, the same as in DoMovie except for the episode titles and the
            // season taken from each file name.
            if (sShowID != null)
            {
                tsLabel.Text = "Updating Shows";
                if (dgFileList.RowCount > 1 && cboVidType.SelectedIndex == 3)
                {
                    cboVidType.SelectedIndex = 1;
                }
                statusStrip1.Update();
                progressBar1.Maximum = (dgFileList.Rows.Count * 3);
                progressBar1.Value = 0;
                string sSQL;
                for (int i = 0; i < dgFileList.Rows.Count; i++)
                {
                    if (i == 0)
                    {
                        tsLabel.Text = "Updating SHOW";
                        statusStrip1.Update();
                        if (alMediaInfo.Count == 8)
                        {
                            sSQL = "UPDATE SHOW SET " +
                                    "TOTAL_ITEM='" + alEpisodeList.Count + "'," +
                                    "TOTAL_EPISODES='" + alEpisodeList.Count + "'," +
                                    "WIDTH='" + alMediaInfo[0].ToString() + "'," +
                                    "HEIGHT='" + alMediaInfo[1].ToString() + "'," +
                                    "RESOLUTION='" + alMediaInfo[0].ToString() + "x" + alMediaInfo[1].ToString() + "'," +
                                    "SYSTEM='" + alMediaInfo[3].ToString() + "'," +
                                    "VIDEO_CODEC='" + alMediaInfo[4].ToString() + "'," +
                                    "FPS='" + alMediaInfo[5].ToString() + "' " +
                                    "WHERE SHOW_ID = '" + sShowID + "'";
                        }
                        else
                        {
                            sSQL = "UPDATE SHOW SET " +
                                    "TOTAL_ITEM='" + alEpisodeList.Count + "'," +
                                    "TOTAL_EPISODES='" + alEpisodeList.Count + "' " +
                                    "WHERE SHOW_ID = '" + sShowID + "'";
                        }
                        NMJCommon.ExecuteSQL(sSQL, sDBPath);
                    }
                    if (alInDB[i].ToString() == "*")
                    {
                        NMJCommon.ExecuteSQL("UPDATE VIDEO SET EPISODE='" + EscapeSql(alEpisodeList[i].ToString()) + "' " +
                                                 "WHERE SHOW_ID = '" + sShowID + "' AND PATH='" + GetRealPath(dgFileList.Rows[i].Cells[2].Value.ToString()) + "'", sDBPath);
                        progressBar1.Value = progressBar1.Value + 3;
                    }
                    else
                    {
                        string sVideoFile = dgFileList.Rows[i].Cells[2].Value.ToString();
                        // Fallback name from the file: the text after SxxEyy, or "Episode N" when
                        // nothing follows the marker, or the bare name when there is no marker.
                        string sEpisodeName = GetEpisodeName(sVideoFile, "EpisodeTitle");

                        sSeasonNo = GetEpisodeName(sVideoFile, "SeasonNo");
                        // The episode number comes from the list, so a number edited in the grid
                        // is used for the match. The season still comes from the file name.
                        sEpisodeNo = alEpisodeList[i].ToString();
                        if (dSet != null && dSet.Tables.Count > 0 && dSet.Tables.Contains("Episode"))
                            if (sSeasonNo != "" && sEpisodeNo != "")
                            {
                                // Matches as text. For "My Show S02E05.mkv" with episode "5", the
                                // filter is EpisodeNumber='5' AND SeasonNumber='2', and the first
                                // match with a non-empty name wins.
                                DataRow[] drEpisodes = dSet.Tables["Episode"].Select("EpisodeNumber='" + sEpisodeNo + "' AND SeasonNumber='" + sSeasonNo + "'");
                                if (drEpisodes.Length > 0 && drEpisodes[0]["EpisodeName"].ToString() != "")
                                {
                                    sEpisodeName = drEpisodes[0]["EpisodeName"].ToString();
                                }
                            }

                        alMediaInfo = new ArrayList();
                        if (sVideoFile != "" && sVideoFile.Substring(sVideoFile.LastIndexOf(".")) != ".iso")
                        {
                            tsLabel.Text = "Getting MediaInfo:" + dgFileList.Rows[i].Cells[2].Value.ToString();
                            alMediaInfo = GetMediaInfo(dgFileList.Rows[i].Cells[2].Value.ToString());
                        }

                        progressBar1.Value = progressBar1.Value + 1;
                        tsLabel.Text = "Adding VIDEO to DB";
                        statusStrip1.Update();
                        if (alMediaInfo.Count == 8)
                        {
                            // The title is the resolved episode name. SEASON stores the season
                            // number from the file name without leading zeros, or an empty string
                            // when the name has no marker.
                            sSQL = "INSERT INTO VIDEO (" +
                                    "SHOW_ID, " +
                                    "TITLE, " +
                                    "SEARCH_TITLE, " +
                                    "EPISODE, " +
                                    "PATH, " +
                                    "WIDTH, " +
                                    "HEIGHT, " +
                                    "RESOLUTION, " +
                                    "ASPECT_RATIO, " +
                                    "SYSTEM, " +
                                    "VIDEO_CODEC, " +
                                    "FPS, " +
                                    "RUNTIME, " +
                                    "SIZE, " +
                                    "CREATE_TIME, " +
                                    "UPDATE_STATE, " +
                                    "TTID, " +
                                    "SEASON" +
                                    ") VALUES (" +
                                    "'" + sShowID + "', " +
                                    "'" + NMJCommon.MakeSafe(sEpisodeName) + "', " +
                                    "'" + NMJCommon.MakeSafe(NMJCommon.ProcessArticle(sEpisodeName)) + "', " +
                                    "'" + EscapeSql(alEpisodeList[i].ToString()) + "', " +
                                    "'" + GetRealPath(dgFileList.Rows[i].Cells[2].Value.ToString()) + "', " +
                                    "'" + alMediaInfo[0].ToString() + "', " +
                                    "'" + alMediaInfo[1].ToString() + "', " +
                                    "'" + alMediaInfo[0].ToString() + "x" + alMediaInfo[1].ToString() + "', " +
                                    "'" + alMediaInfo[2].ToString() + "', " +
                                    "'" + alMediaInfo[3].ToString() + "', " +
                                    "'" + alMediaInfo[4].ToString() + "', " +
                                    "'" + alMediaInfo[5].ToString() + "', " +
                                    "'" + alMediaInfo[6].ToString() + "', " +
                                    "'" + alMediaInfo[7].ToString() + "', " +
                                    "'" + sSQLDT + "', " +
                                    "'2'," +
                                    "'" + EscapeSql(sTTID) + "', " +
                                    "'" + GetEpisodeName(sVideoFile, "SeasonNo") + "')";
                        }
                        else
                        {
                            sSQL = "INSERT INTO VIDEO (" +
                                                "SHOW_ID, " +
                                                "TITLE, " +
                                                "SEARCH_TITLE, " +
                                                "EPISODE, " +
                                                "PATH, " +
                                                "CREATE_TIME, " +
                                                "UPDATE_STATE, " +
                                                "TTID, " +
                                                "SEASON" +
                                                ") VALUES (" +
                                                "'" + sShowID + "', " +
                                                "'" + NMJCommon.MakeSafe(sEpisodeName) + "', " +
                                                "'" + NMJCommon.MakeSafe(NMJCommon.ProcessArticle(sEpisodeName)) + "', " +
                                                "'" + EscapeSql(alEpisodeList[i].ToString()) + "', " +
                                                "'" + GetRealPath(dgFileList.Rows[i].Cells[2].Value.ToString()) + "', " +
                                                "'" + sSQLDT + "', " +
                                                "'2'," +
                                                "'" + EscapeSql(sTTID) + "', " +
                                                "'" + GetEpisodeName(sVideoFile, "SeasonNo") + "')";
                        }
                        NMJCommon.ExecuteSQL(sSQL, sDBPath);

                        if (alSubtitles.Count > 0)
                        {
                            sSQL = "SELECT VIDEO_ID FROM VIDEO WHERE SHOW_ID='" + sShowID + "' AND PATH='" + GetRealPath(dgFileList.Rows[i].Cells[2].Value.ToString()) + "' LIMIT 1";
                            DataTable dt = NMJCommon.GetTable(sSQL, sDBPath);
                            string sVideoID = dt.Rows[0]["VIDEO_ID"].ToString();
                            UpdateSubtitles(sVideoID);
                        }

                        progressBar1.Value = progressBar1.Value + 1;
                        if (progressBar1.Value < progressBar1.Maximum)
                        {
                            progressBar1.Value = progressBar1.Value + 1;
                        }
                        tsLabel.Text = "";
                    }
                }
                progressBar1.Value = 0;
            }
            else
            {
                // Nothing between this reset and the test below fills sSQLFields, so the new SHOW
                // row is created with the title from tbTitle.
                sSQLFields = "";
                sSQLValues = "";
                Completed = DetailsCompleted();
                if (Completed == true)
                {
                    // Same progress scheme as DoMovie; the first step stands for the TheTVDB query
                    // that has already run.
                    progressBar1.Maximum = (dgFileList.Rows.Count * 3) + 7;
                    progressBar1.Value = 0;

                    if (progressBar1.Value < progressBar1.Maximum)
                    {
                        progressBar1.Value = progressBar1.Value + 1;
                    }
                    tsLabel.Text = "Creating SHOW record";
                    statusStrip1.Update();
                    string sSQL;
                    if (sSQLFields != "")
                    {
                        sSQL = "INSERT INTO SHOW (" + sSQLFields + ", TOTAL_ITEM, TOTAL_EPISODES, SHOW_TYPE, CREATE_TIME, UPDATE_STATE) " +
                                    "VALUES (" + sSQLValues + "," +
                                        "'" + dgFileList.RowCount + "'," +
                                        "'" + dgFileList.RowCount + "'," +
                                        "'" + cboVidType.SelectedIndex + "', '" + sSQLDT + "', '99')";
                    }
                    else
                    {
                        sSQL = "INSERT INTO SHOW (TITLE, SEARCH_TITLE, TOTAL_ITEM, TOTAL_EPISODES, SHOW_TYPE, CREATE_TIME, UPDATE_STATE) " +
                                    "VALUES ('" + NMJCommon.MakeSafe(tbTitle.Text) + "','" + NMJCommon.ProcessArticle(NMJCommon.MakeSafe(tbTitle.Text)) + "'," +
                                        "'" + dgFileList.RowCount + "'," +
                                        "'" + dgFileList.RowCount + "'," +
                                        "'" + cboVidType.SelectedIndex + "', '" + sSQLDT + "', '99')";
                    }
                    NMJCommon.ExecuteSQL(sSQL, sDBPath);
                    if (progressBar1.Value < progressBar1.Maximum)
                    {
                        progressBar1.Value = progressBar1.Value + 1;
                    }

                    // Same '99' marker lookup as in DoMovie; the first file's update to '3' clears
                    // the marker.
                    DataTable dtSHOW = NMJCommon.GetTable("SELECT SHOW_ID FROM SHOW WHERE UPDATE_STATE = '99'", sDBPath);
                    sShowID = dtSHOW.Rows[0]["SHOW_ID"].ToString();
                    if (progressBar1.Value < progressBar1.Maximum)
                    {
                        progressBar1.Value = progressBar1.Value + 1;
                    }
                    tsLabel.Text = "Adding Show Synopsis";
                    statusStrip1.Update();
                    sSQL = "INSERT INTO VIDEO_SYNOPSIS (SHOW_ID, CONTENT) VALUES ('" + sShowID + "', '" + sSynopsis + "')";
                    NMJCommon.ExecuteSQL(sSQL, sDBPath);
                    if (progressBar1.Value < progressBar1.Maximum)
                    {
                        progressBar1.Value = progressBar1.Value + 1;
                    }
                    tsLabel.Text = "Processing Episode records";
                    statusStrip1.Update();
                    ArrayList alIDs = new ArrayList();
                    for (int i = 0; i < dgFileList.Rows.Count; i++)
                    {
                        string sVideoFile = dgFileList.Rows[i].Cells[2].Value.ToString();
                        alMediaInfo = new ArrayList();
                        if (sVideoFile != "" && sVideoFile.Substring(sVideoFile.LastIndexOf(".")) != ".iso")
                        {
                            tsLabel.Text = "Getting MediaInfo:" + sVideoFile;
                            statusStrip1.Update();
                            alMediaInfo = GetMediaInfo(sVideoFile);
                        }
                        if (progressBar1.Value < progressBar1.Maximum)
                        {
                            progressBar1.Value = progressBar1.Value + 1;
                        }
                        tsLabel.Text = "Adding Episode";
                        statusStrip1.Update();

                        // Resolves the episode title the same way as the existing-show branch.
                        string sEpisodeName = GetEpisodeName(sVideoFile, "EpisodeTitle");

                        sSeasonNo = GetEpisodeName(sVideoFile, "SeasonNo");
                        sEpisodeNo = alEpisodeList[i].ToString();
                        if (dSet != null && dSet.Tables.Count > 0 && dSet.Tables.Contains("Episode"))
                            if (sSeasonNo != "" && sEpisodeNo != "")
                            {
                                DataRow[] drEpisodes = dSet.Tables["Episode"].Select("EpisodeNumber='" + sEpisodeNo + "' AND SeasonNumber='" + sSeasonNo + "'");
                                if (drEpisodes.Length > 0 && drEpisodes[0]["EpisodeName"].ToString() != "")
                                {
                                    sEpisodeName = drEpisodes[0]["EpisodeName"].ToString();
                                }
                            }

                        if (alMediaInfo.Count == 8)
                        {
                            if (i == 0)
                            {
                                sSQL = "UPDATE SHOW SET UPDATE_STATE='3'," +
                                    "WIDTH='" + alMediaInfo[0].ToString() + "'," +
                                    "HEIGHT='" + alMediaInfo[1].ToString() + "'," +
                                    "RESOLUTION='" + alMediaInfo[0].ToString() + "x" + alMediaInfo[1].ToString() + "'," +
                                    "SYSTEM='" + alMediaInfo[3].ToString() + "'," +
                                    "VIDEO_CODEC='" + alMediaInfo[4].ToString() + "'," +
                                    "FPS='" + alMediaInfo[5].ToString() + "'" +
                                    " WHERE SHOW_ID='" + sShowID + "'";
                                NMJCommon.ExecuteSQL(sSQL, sDBPath);
                            }
                            sSQL = "INSERT INTO VIDEO (" +
                                                    "SHOW_ID, " +
                                                    "TITLE, " +
                                                    "SEARCH_TITLE, " +
                                                    "EPISODE, " +
                                                    "PATH, " +
                                                    "WIDTH, " +
                                                    "HEIGHT, " +
                                                    "RESOLUTION, " +
                                                    "ASPECT_RATIO, " +
                                                    "SYSTEM, " +
                                                    "VIDEO_CODEC, " +
                                                    "FPS, " +
                                                    "RUNTIME, " +
                                                    "PARENTAL_RATING, " +
                                                    "RATING, " +
                                                    "TTID, " +
                                                    "CREATE_TIME, " +
                                                    "SIZE, " +
                                                    "RELEASE_DATE, " +
                                                    "SEASON, " +
                                                    "UPDATE_STATE" +
                                                    ") VALUES (" +
                                                    "'" + sShowID + "', " +
                                                    "'" + NMJCommon.MakeSafe(sEpisodeName) + "', " +
                                                    "'" + NMJCommon.ProcessArticle(NMJCommon.MakeSafe(sEpisodeName)) + "', " +
                                                    "'" + EscapeSql(alEpisodeList[i].ToString()) + "', " +
                                                    "'" + GetRealPath(dgFileList.Rows[i].Cells[2].Value.ToString()) + "', " +
                                                    "'" + alMediaInfo[0].ToString() + "', " +
                                                    "'" + alMediaInfo[1].ToString() + "', " +
                                                    "'" + alMediaInfo[0].ToString() + "x" + alMediaInfo[1].ToString() + "', " +
                                                    "'" + alMediaInfo[2].ToString() + "', " +
                                                    "'" + alMediaInfo[3].ToString() + "', " +
                                                    "'" + alMediaInfo[4].ToString() + "', " +
                                                    "'" + alMediaInfo[5].ToString() + "', " +
                                                    "'" + alMediaInfo[6].ToString() + "', " +
                                                    "'" + sCertificate + "', " +
                                                    "'" + sRating + "', " +
                                                    "'" + EscapeSql(tbTTID.Text) + "', " +
                                                    "'" + sSQLDT + "', " +
                                                    "'" + alMediaInfo[7].ToString() + "', " +
                                                    "'" + sReleaseDate + "', " +
                                                    "'" + GetEpisodeName(sVideoFile, "SeasonNo") + "', " +
                                                    "'2')";
                        }
                        else
                        {
                            if (i == 0)
                            {
                                sSQL = "UPDATE SHOW SET UPDATE_STATE='3' WHERE SHOW_ID='" + sShowID + "'";
                                NMJCommon.ExecuteSQL(sSQL, sDBPath);
                            }
                            sSQL = "INSERT INTO VIDEO (" +
                                                "SHOW_ID, " +
                                                "TITLE, " +
                                                "SEARCH_TITLE, " +
                                                "EPISODE, " +
                                                "PATH, " +
                                                "PARENTAL_RATING, " +
                                                "RATING, " +
                                                "TTID, " +
                                                "CREATE_TIME, " +
                                                "RELEASE_DATE, " +
                                                "SEASON, " +
                                                "UPDATE_STATE" +
                                                ") VALUES (" +
                                                "'" + sShowID + "', " +
                                                "'" + NMJCommon.MakeSafe(sEpisodeName) + "', " +
                                                "'" + NMJCommon.ProcessArticle(NMJCommon.MakeSafe(sEpisodeName)) + "', " +
                                                "'" + EscapeSql(alEpisodeList[i].ToString()) + "', " +
                                                "'" + GetRealPath(dgFileList.Rows[i].Cells[2].Value.ToString()) + "', " +
                                                "'" + sCertificate + "', " +
                                                "'" + sRating + "', " +
                                                "'" + EscapeSql(tbTTID.Text) + "', " +
                                                "'" + sSQLDT + "', " +
                                                "'" + sReleaseDate + "', " +
                                                "'" + GetEpisodeName(sVideoFile, "SeasonNo") + "', " +
                                                "'2')";
                        }

                        NMJCommon.ExecuteSQL(sSQL, sDBPath);

                        sSQL = "SELECT VIDEO_ID FROM VIDEO WHERE SHOW_ID='" + sShowID + "' AND PATH='" + GetRealPath(dgFileList.Rows[i].Cells[2].Value.ToString()) + "' LIMIT 1";
                        DataTable dt = NMJCommon.GetTable(sSQL, sDBPath);
                        string sVideoID = dt.Rows[0]["VIDEO_ID"].ToString();
                        tsLabel.Text = "Adding Show Synopsis";
                        statusStrip1.Update();
                        sSQL = "INSERT INTO VIDEO_SYNOPSIS (VIDEO_ID, CONTENT) VALUES ('" + sVideoID + "', '" + sSynopsis + "')";
                        NMJCommon.ExecuteSQL(sSQL, sDBPath);

                        if (alSubtitles.Count > 0)
                        {
                            UpdateSubtitles(sVideoID);
                        }
                        if (progressBar1.Value < progressBar1.Maximum)
                        {
                            progressBar1.Value = progressBar1.Value + 1;
                        }
                        NMJCommon.DeleteCast(sShowID, sVideoID, sDBPath);
                        alIDs.Add(sVideoID);
                    }
                    tsLabel.Text = "Adding CAST Info";
                    statusStrip1.Update();
                    if (progressBar1.Value < progressBar1.Maximum)
                    {
                        progressBar1.Value = progressBar1.Value + 1;
                    }
                    tsLabel.Text = "Updating Episode Count";
                    statusStrip1.Update();
                    sSQL = "UPDATE SHOW SET " +
                                "TOTAL_ITEM='" + alEpisodeList.Count + "'," +
                                "TOTAL_EPISODES='" + alEpisodeList.Count + "' " +
                                "WHERE SHOW_ID = '" + sShowID + "'";
                    NMJCommon.ExecuteSQL(sSQL, sDBPath);
                    if (progressBar1.Value < progressBar1.Maximum)
                    {
                        progressBar1.Value = progressBar1.Value + 1;
                    }
                    tsLabel.Text = "Updating GENRE";
                    statusStrip1.Update();
                    NMJCommon.AddGenre(cboGenre.SelectedItem.ToString(), sShowID, cboVidType.SelectedIndex.ToString(), sDBPath);
                    if (progressBar1.Value < progressBar1.Maximum)
                    {
                        progressBar1.Value = progressBar1.Value + 1;
                    }
                    tsLabel.Text = "Updating INDEX";
                    statusStrip1.Update();
                    // Add title to the NMJ Index
                    NMJCommon.IndexTitle(sShowID, NMJCommon.ProcessArticle(tbTitle.Text), "", cboVidType.SelectedIndex.ToString(), sDBPath);
                    if (progressBar1.Value < progressBar1.Maximum)
                    {
                        progressBar1.Value = progressBar1.Value + 1;
                    }
                }
            }

            tsLabel.Text = "";
            // True after a completed save or an existing-show update; false only after failed
            // validation, which allows another OK.
            OKPressed = Completed;
            if (Completed == true)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Keeps bOpenImage current whenever the box changes, so the caller sees the latest state
        /// after any close.
        /// </summary>
        private void chkOpenImages_CheckedChanged(object sender, EventArgs e)
        {
            bOpenImage = chkOpenImages.Checked;
        }

        /// <summary>
        /// Extracts parts of a file name with an "SxxEyy" marker. The text between the last
        /// backslash and the last dot is matched, and because the first group is greedy, the last
        /// marker wins. The marker needs a capital S and a capital E with exactly two digits each.
        /// For "C:\TV\My Show S01E03 - The Trip.avi": Show is "My Show", SeasonNo is "1", EpisodeNo
        /// is "3" and EpisodeTitle is "The Trip". Without a match, Show and EpisodeTitle return the
        /// bare name and the number types return "".
        /// </summary>
        private string GetEpisodeName(string sFilename, string sExtractType)
        {
            // Expects the last dot to come after the last backslash, that is, a file name with an
            // extension. Otherwise the length is negative and Substring throws.
            string sFileTitle = sFilename.Substring(sFilename.LastIndexOf(@"\") + 1, sFilename.LastIndexOf(".") - (sFilename.LastIndexOf(@"\") + 1));

            string pattern = @"^(.*)S(\d{2})E(\d{2})(.*)";
            Match m = Regex.Match(sFileTitle, pattern);

            if (m.Success)
            {
                if (sExtractType == "Show")
                {
                    return m.Groups[1].Value.Trim();
                }
                if (sExtractType == "SeasonNo")
                {
                    // Converting to int drops leading zeros, so "05" becomes "5", the form used in
                    // DoTV's Episode filter.
                    return Convert.ToInt32(m.Groups[2].Value).ToString();
                }
                if (sExtractType == "EpisodeNo")
                {
                    return Convert.ToInt32(m.Groups[3].Value).ToString();
                }
                if (sExtractType == "EpisodeTitle")
                {
                    // No text after the marker gives "Episode N". A leading " - " separator is cut
                    // off, and any other remainder is trimmed.
                    if (m.Groups[4].Value == "")
                    {
                        return "Episode " + Convert.ToInt32(m.Groups[3].Value).ToString();
                    }
                    else if (m.Groups[4].Value.StartsWith(" - "))
                    {
                        return m.Groups[4].Value.Substring(3);
                    }
                    else
                    {
                        return m.Groups[4].Value.Trim();
                    }
                }
            }
            if (sExtractType == "Show" || sExtractType == "EpisodeTitle")
            {
                return sFileTitle;
            }
            else
            {
                return "";
            }
        }

    }
}
