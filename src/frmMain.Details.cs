/*
 * Manages the detail panels for the record selected in dataGridView1: the selected row's cells act
 * as the current record, with cell 0 as its key. Image files dropped on picture boxes are resized,
 * shown, written out as JPEG and their path is stored back into the row before the row is written
 * to the database. The album and track update buttons copy edited text back into grid cells, write
 * the row, and then add or update the GENRE, ARTIST and TRACK_POSITION rows in MUSIC_ATTR. Plot
 * and synopsis text is read into flags (bEpisodePlotExists, bShowPlotExists) that the matching
 * save buttons later use to choose UPDATE or INSERT, so a read must come before a save. Text goes
 * through MakeSafe on its way into the database and MakeUnsafe on its way out, and dates pass
 * through a string form with a sentinel year.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace NMJToolbox
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Accepts only file drops, shown with the Copy cursor; setting None for anything else
        /// keeps WinForms from raising DragDrop on this box.
        /// </summary>
        private void pbAlbumPost_DragEnter(object sender, DragEventArgs e)
        {
            //check for filedrop
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Takes only the first dropped file, shows it at 124 wide by 185 high, saves it as a JPEG
        /// in the thumbnail location and writes the new path into the selected row's thumbnail
        /// column and the database. The poster and track drop handlers below follow the same steps
        /// with their own column, folder name and size.
        /// </summary>
        private void pbEpisodeThumb_DragDrop(object sender, DragEventArgs e)
        {
            string sFilename, sName;
            Image img;
            Size newSize = new Size();
            newSize.Height = 185;
            newSize.Width = 124;
            //Get file path from drag drop
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            // The picture box briefly holds the full-size image so it can be handed to
            // resizeImage.
            pbEpisodeThumb.Image = Image.FromFile(files[0]);
            img = resizeImage(pbEpisodeThumb.Image, newSize);
            // resizeImage may hand back the same object; the original is disposed only when a new
            // image came back, so the box never ends up showing a disposed image.
            if (img != pbEpisodeThumb.Image) pbEpisodeThumb.Image.Dispose();
            pbEpisodeThumb.Image = img;
            // The final path is built from the save folder for this column plus the extracted
            // name, and then passed through GetImageName.
            sName = ExtractImageName(iThumbCol, files);
            sFilename = GetSaveImagePath(iThumbCol, sPicsection, "thumbnail") + sName;
            sFilename = GetImageName(sFilename);
            // Dropped paths may use forward slashes, so they are turned into backslashes before
            // the comparison; when source and destination match, nothing is written, which stops
            // the dropped file from being overwritten by its own resized copy.
            if (sFilename == files[0].Replace("/", "\\"))
            {
                MessageBox.Show("Dropped image path is the same as the\ndestination, image NOT saved.", "Save Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // The JPEG quality comes from the trkQuality slider. The grid cell is set before
                // the UPDATE is built from the row, and the row is keyed by the first column's
                // name and the first selected cell, with the key left unquoted here.
                saveJpeg(sFilename, new Bitmap(img), trkQuality.Value);
                dataGridView1.SelectedCells[iThumbCol].Value = GetDBImagePath(sFilename, sName);
                string sSQL = "UPDATE " + sDBSection + " SET ";
                sSQL += ParseRow();
                sSQL += " WHERE " + dataGridView1.Columns[0].Name + "=" +
                    dataGridView1.SelectedCells[0].Value;
                ExecuteSQL(sSQL, ParseRowParameters());
            }
        }

        private void pbEpisodeThumb_DragEnter(object sender, DragEventArgs e)
        {
            //check for filedrop
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Same flow as the episode thumbnail drop, but for the poster column and the "poster" save
        /// folder; the target size is also 124 by 185.
        /// </summary>
        private void pbEpisodePost_DragDrop(object sender, DragEventArgs e)
        {
            string sFilename, sName;
            Image img;
            Size newSize = new Size();
            newSize.Height = 185;
            newSize.Width = 124;
            //Get file path from drag drop
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            pbEpisodePost.Image = Image.FromFile(files[0]);
            img = resizeImage(pbEpisodePost.Image, newSize);
            if (img != pbEpisodePost.Image) pbEpisodePost.Image.Dispose();
            pbEpisodePost.Image = img;
            sName = ExtractImageName(iPosterCol, files);
            sFilename = GetSaveImagePath(iPosterCol, sPicsection, "poster") + sName;
            sFilename = GetImageName(sFilename);
            if (sFilename == files[0].Replace("/", "\\"))
            {
                MessageBox.Show("Dropped image path is the same as the\ndestination, image NOT saved.", "Save Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                saveJpeg(sFilename, new Bitmap(img), trkQuality.Value);
                dataGridView1.SelectedCells[iPosterCol].Value = GetDBImagePath(sFilename, sName);
                string sSQL = "UPDATE " + sDBSection + " SET ";
                sSQL += ParseRow();
                sSQL += " WHERE " + dataGridView1.Columns[0].Name + "=" +
                    dataGridView1.SelectedCells[0].Value;
                ExecuteSQL(sSQL, ParseRowParameters());
            }
        }

        private void pbEpisodePost_DragEnter(object sender, DragEventArgs e)
        {
            //check for filedrop
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Fills the album fields from cells 1, 4, 2 and 5 of the selected row and loads its
        /// attributes; with no current row the fields keep their old values.
        /// </summary>
        private void DisplayAlbumDetails()
        {
            if (dataGridView1.CurrentRow != null)
            {
                tbAlbumTitle.Text = MakeUnsafe(dataGridView1.SelectedCells[1].Value.ToString());
                tbAlbumSearch.Text = MakeUnsafe(dataGridView1.SelectedCells[4].Value.ToString());
                tbAlbumLanguage.Text = MakeUnsafe(dataGridView1.SelectedCells[2].Value.ToString());
                RetrieveAlbumAttr();
                // The stored "9999-01-01" is shown as 9998-01-01 because a WinForms DateTimePicker
                // cannot go past the year 9998; DateToString maps it back on save.
                if (dataGridView1.SelectedCells[5].Value.ToString() == "9999-01-01")
                                      dtAlbumRelDate.Value = StringToDate("9998-01-01");
                else
                {
                    // Only the first four characters are read as the year; a year below 1800 is
                    // replaced by 1800 and the month and day are kept, e.g. "1700-05-06" is shown
                    // as 1800-05-06. A non-numeric year makes Convert.ToInt16 throw.
                    string sReleaseDate = dataGridView1.SelectedCells[5].Value.ToString().Substring(0, 4);
                    if (Convert.ToInt16(sReleaseDate) < 1800)
                        dtAlbumRelDate.Value = StringToDate("1800" + dataGridView1.SelectedCells[5].Value.ToString().Substring(4));
                    else
                        dtAlbumRelDate.Value = StringToDate(dataGridView1.SelectedCells[5].Value.ToString());
                }
            }
        }

        /// <summary>
        /// Parses a fixed "yyyy-MM-dd" layout by position (year 0-3, month 5-6, day 8-9) and clamps
        /// the year to 1800..9998, e.g. "2011-07-04" gives 4 July 2011 and "1650-03-02" gives 2
        /// March 1800. An empty string gives 1 January 9998. A month or day out of range makes the
        /// DateTime constructor throw.
        /// </summary>
        private DateTime StringToDate(string sDate)
        {
            int iYear, iMonth, iDay;
            if (sDate != "")
            {
                iYear = Convert.ToInt16(sDate.Substring(0, 4));
                iMonth = Convert.ToInt16(sDate.Substring(5, 2));
                iDay = Convert.ToInt16(sDate.Substring(8, 2));
                if (iYear < 1800)
                    iYear = 1800;
                if (iYear > 9998)
                    iYear = 9998;
                DateTime dtOutput = new DateTime(iYear, iMonth, iDay);
                return dtOutput;
            }
            else
                return Convert.ToDateTime("9998-01-01");
        }

        /// <summary>
        /// Builds "yyyy-MM-dd" by hand, padding one-digit months and days with a zero, e.g. 4 July
        /// 2011 becomes "2011-07-04". The picker's 9998-01-01 is turned back into the stored
        /// sentinel "9999-01-01", so it round-trips with DisplayAlbumDetails.
        /// </summary>
        private string DateToString(DateTime dtInput)
        {
            string sOutput;
            sOutput = dtInput.Year.ToString() + "-";
            if (dtInput.Month.ToString().Length == 1)
                sOutput += "0";
            sOutput += dtInput.Month.ToString() + "-";
            if (dtInput.Day.ToString().Length == 1)
                sOutput += "0";
            sOutput += dtInput.Day.ToString();
            if (sOutput == "9998-01-01")
                sOutput = "9999-01-01";
            return sOutput;
        }

        /// <summary>
        /// Saves the album panel. A combo fore colour that differs from the title box's colour
        /// marks an album with several artists. Changing the artist text in that state asks
        /// Yes/No/Cancel. Cancel saves nothing. No saves title, search, language, date and genre
        /// but leaves the artist alone. Yes, or no prompt at all, also rewrites the artist whenever
        /// the text differs from sOrigAlbumArtist.
        /// </summary>
        private void btUpdateAlbum_Click(object sender, EventArgs e)
        {
            if (dataGridView1.RowCount > 0)
            {
                DialogResult drUpdateAlbumArtist = DialogResult.Yes;
                if (cboArtistList.ForeColor != tbAlbumTitle.ForeColor && sOrigAlbumArtist != cboArtistList.Text)
                {
                    drUpdateAlbumArtist = MessageBox.Show("There are multiple artists for this album.\nAre you sure you want to change the artists to the text entered?",
"Confirm Artist Change", MessageBoxButtons.YesNoCancel);
                }
               
                if (drUpdateAlbumArtist != DialogResult.Cancel)
                {
                    // Edited text is escaped into cells 1, 4 and 2 and the date into cell 5 before
                    // the row's UPDATE is built, so the statement carries the new values.
                    dataGridView1.SelectedCells[1].Value = MakeSafe(tbAlbumTitle.Text);
                    dataGridView1.SelectedCells[4].Value = MakeSafe(tbAlbumSearch.Text);
                    dataGridView1.SelectedCells[2].Value = MakeSafe(tbAlbumLanguage.Text);
                    if (DateToString(dtAlbumRelDate.Value) == "9998-01-01")
                        dataGridView1.SelectedCells[5].Value = "9999-01-01";
                    else
                        dataGridView1.SelectedCells[5].Value = DateToString(dtAlbumRelDate.Value);
                    string sSQL = "UPDATE " + sDBSection + " SET ";
                    sSQL += ParseRow();
                    sSQL += " WHERE " + dataGridView1.Columns[0].Name + "=" +
                        dataGridView1.SelectedCells[0].Value;
                    ExecuteSQL(sSQL, ParseRowParameters());
                    // Update Genre
                    DataTable dtGenreSearch = NMJCommon.GetTable("SELECT * FROM MUSIC_ATTR where MUSIC_ALBUM_ID='" +
                        dataGridView1.SelectedCells[0].Value + "' AND TYPE='GENRE'", tbDBPath.Text);
                    // An album may or may not already have a GENRE row, so one is looked up first
                    // and then either updated or inserted, leaving at most the one row this code
                    // creates.
                    if (dtGenreSearch.Rows.Count > 0)
                    {
                        sSQL = "UPDATE MUSIC_ATTR SET VALUE='";
                        sSQL += MakeSafe(cboAlbumGenre.Text);
                        sSQL += "' WHERE MUSIC_ALBUM_ID='" + dataGridView1.SelectedCells[0].Value +
                            "' AND TYPE='GENRE'";
                    }
                    else
                        sSQL = "INSERT INTO MUSIC_ATTR (MUSIC_ALBUM_ID,VALUE , TYPE) VALUES('" +
                                dataGridView1.SelectedCells[0].Value + "', '" +
                                MakeSafe(cboAlbumGenre.Text) + "', 'GENRE')";
                    ExecuteSQL(sSQL);
                    if (drUpdateAlbumArtist == DialogResult.Yes && sOrigAlbumArtist != cboArtistList.Text)
                    {
                        // Update Artist
                        string sArtistID;
                        // An empty ID from CheckArtistExists means no such person exists yet. The
                        // new name is inserted and its ID read back; taking the highest matching
                        // MUSIC_PERSON_ID returns the row just added even if the name already
                        // appeared more than once.
                        sArtistID = CheckArtistExists(MakeSafe(cboArtistList.Text));
                        if (sArtistID == "")
                        {
                            sSQL = "INSERT INTO MUSIC_PERSON (NAME) VALUES ('" + MakeSafe(cboArtistList.Text) + "')";
                            ExecuteSQL(sSQL);
                            sSQL = "SELECT MUSIC_PERSON_ID FROM MUSIC_PERSON WHERE NAME='" + MakeSafe(cboArtistList.Text) +
                                "' ORDER BY MUSIC_PERSON_ID DESC LIMIT 1";
                            object sArtistCol = GetDBObject(sSQL);
                            sArtistID = sArtistCol.ToString();
                        }
                        tbArtistID.Text = sArtistID;
                        // In the several-artists state, DeleteUpdateArtist is called with the
                        // album and artist IDs and the colour is reset, which clears the marker,
                        // so a later save of the same album skips this step.
                        if (cboArtistList.ForeColor != tbAlbumTitle.ForeColor)
                        {
                            DeleteUpdateArtist(dataGridView1.SelectedCells[0].Value.ToString(), tbArtistID.Text);
                            cboArtistList.ForeColor = tbAlbumTitle.ForeColor;
                        }
                        DataTable dtArtistSearch = NMJCommon.GetTable("SELECT * FROM MUSIC_ATTR WHERE MUSIC_ALBUM_ID='" + 
                            dataGridView1.SelectedCells[0].Value + "' AND TYPE='ARTIST'", tbDBPath.Text);
                        // As with genre, the album's ARTIST attribute is updated when present and
                        // inserted otherwise, pointing at the chosen person and holding the
                        // escaped name.
                        if (dtArtistSearch.Rows.Count > 0)
                        {
                            sSQL = "UPDATE MUSIC_ATTR SET MUSIC_PERSON_ID='" + sArtistID +
                                   "', VALUE='" + MakeSafe(cboArtistList.Text) + 
                                   "' WHERE MUSIC_ALBUM_ID='" + dataGridView1.SelectedCells[0].Value + 
                                   "' AND TYPE='ARTIST'";
                        }
                        else
                        {
                            sSQL = "INSERT INTO MUSIC_ATTR (MUSIC_PERSON_ID, VALUE, TYPE, MUSIC_ALBUM_ID) VALUES('" +
                                    sArtistID + "', '" + MakeSafe(cboArtistList.Text) + "', 'ARTIST','" +
                                    dataGridView1.SelectedCells[0].Value + "')";
                        }
                        ExecuteSQL(sSQL);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the episode poster drop but scaled to 400 by 400 for track artwork, saved
        /// under the "poster" folder and stored in the poster column.
        /// </summary>
        private void pbTrackPost_DragDrop(object sender, DragEventArgs e)
        {
            string sFilename, sName;
            Image img;
            Size newSize = new Size();
            newSize.Height = 400;
            newSize.Width = 400;
            //Get file path from drag drop
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            pbTrackPost.Image = Image.FromFile(files[0]);
            img = resizeImage(pbTrackPost.Image, newSize);
            if (img != pbTrackPost.Image) pbTrackPost.Image.Dispose();
            pbTrackPost.Image = img;
            sName = ExtractImageName(iPosterCol, files);
            sFilename = GetSaveImagePath(iPosterCol, sPicsection, "poster") + sName;
            sFilename = GetImageName(sFilename);
            if (sFilename == files[0].Replace("/", "\\"))
            {
                MessageBox.Show("Dropped image path is the same as the\ndestination, image NOT saved.", "Save Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                saveJpeg(sFilename, new Bitmap(img), trkQuality.Value);
                dataGridView1.SelectedCells[iPosterCol].Value = GetDBImagePath(sFilename, sName);
                string sSQL = "UPDATE " + sDBSection + " SET ";
                sSQL += ParseRow();
                sSQL += " WHERE " + dataGridView1.Columns[0].Name + "=" +
                    dataGridView1.SelectedCells[0].Value;
                ExecuteSQL(sSQL, ParseRowParameters());
            }
        }

        /// <summary>
        /// Track thumbnail drop: same flow, scaled to 124 by 124 and stored in the thumbnail
        /// column.
        /// </summary>
        private void pbTrackThumb_DragDrop(object sender, DragEventArgs e)
        {
            string sFilename, sName;
            Image img;
            Size newSize = new Size();
            newSize.Height = 124;
            newSize.Width = 124;
            //Get file path from drag drop
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            pbTrackThumb.Image = Image.FromFile(files[0]);
            img = resizeImage(pbTrackThumb.Image, newSize);
            if (img != pbTrackThumb.Image) pbTrackThumb.Image.Dispose();
            pbTrackThumb.Image = img;
            sName = ExtractImageName(iThumbCol, files);
            sFilename = GetSaveImagePath(iThumbCol, sPicsection, "thumbnail") + sName;
            sFilename = GetImageName(sFilename);
            if (sFilename == files[0].Replace("/", "\\"))
            {
                MessageBox.Show("Dropped image path is the same as the\ndestination, image NOT saved.", "Save Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                saveJpeg(sFilename, new Bitmap(img), trkQuality.Value);
                dataGridView1.SelectedCells[iThumbCol].Value = GetDBImagePath(sFilename, sName);
                string sSQL = "UPDATE " + sDBSection + " SET ";
                sSQL += ParseRow();
                sSQL += " WHERE " + dataGridView1.Columns[0].Name + "=" +
                    dataGridView1.SelectedCells[0].Value;
                ExecuteSQL(sSQL, ParseRowParameters());
            }
        }

        private void pbTrackThumb_DragEnter(object sender, DragEventArgs e)
        {
            //check for filedrop
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void pbTrackPost_DragEnter(object sender, DragEventArgs e)
        {
            //check for filedrop
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Loads title and search text from cells 2 and 3, then the track's attributes; unlike
        /// DisplayAlbumDetails it does not check CurrentRow, so a selected row must exist.
        /// </summary>
        private void DisplayTrackDetails()
        {
            tbTrackTitle.Text = MakeUnsafe(dataGridView1.SelectedCells[2].Value.ToString());
            tbTrackSearch.Text = MakeUnsafe(dataGridView1.SelectedCells[3].Value.ToString());
            RetrieveMusicAttr();
        }

        /// <summary>
        /// Saves the track panel only when the track number passes VerifyInteger. It writes the row
        /// (key quoted this time) and then genre, artist and track position.
        /// </summary>
        private void btUpdateTrack_Click(object sender, EventArgs e)
        {
            if (dataGridView1.RowCount > 0)
            {
                if (VerifyInteger(tbTrackNo.Text))
                {
                    dataGridView1.SelectedCells[2].Value = MakeSafe(tbTrackTitle.Text);
                    dataGridView1.SelectedCells[3].Value = MakeSafe(tbTrackSearch.Text);
                    string sSQL = "UPDATE " + sDBSection + " SET ";
                    sSQL += ParseRow();
                    sSQL += " WHERE " + dataGridView1.Columns[0].Name + "='" +
                        dataGridView1.SelectedCells[0].Value + "'";
                    ExecuteSQL(sSQL, ParseRowParameters());
                    // Genre and track position are only updated, never inserted, so a track with
                    // no GENRE or TRACK_POSITION row in MUSIC_ATTR gets none from this handler.
                    sSQL = "UPDATE MUSIC_ATTR SET VALUE='";
                    sSQL += MakeSafe(cboTrackGenre.Text);
                    sSQL += "' WHERE MUSIC_ID='" + dataGridView1.SelectedCells[0].Value +
                        "' AND TYPE='GENRE'";
                    ExecuteSQL(sSQL);
                    // The artist is touched only when the combo text differs from the value
                    // recorded in sOrigTrackArtist. A new name gets a MUSIC_PERSON row first, the
                    // same way as in the album update.
                    if (sOrigTrackArtist != cboTrackArtist.Text)
                    {
                        string sArtistID;
                        sArtistID = CheckArtistExists(MakeSafe(cboTrackArtist.Text));
                        if (sArtistID == "")
                        {
                            sSQL = "INSERT INTO MUSIC_PERSON (NAME) VALUES ('" + MakeSafe(cboTrackArtist.Text) + "')";
                            ExecuteSQL(sSQL);
                            sSQL = "SELECT MUSIC_PERSON_ID FROM MUSIC_PERSON WHERE NAME='" + MakeSafe(cboTrackArtist.Text) +
                                "' ORDER BY MUSIC_PERSON_ID DESC LIMIT 1";
                            object sArtistCol = GetDBObject(sSQL);
                            sArtistID = sArtistCol.ToString();
                        }
                        sSQL = "UPDATE MUSIC_ATTR SET MUSIC_PERSON_ID='" + sArtistID +
                            "', VALUE='" + MakeSafe(cboTrackArtist.Text) + 
                            "' WHERE MUSIC_ID='" + dataGridView1.SelectedCells[0].Value +
                            "' AND TYPE='ARTIST'";
                        ExecuteSQL(sSQL);
                    }
                    sSQL = "UPDATE MUSIC_ATTR SET VALUE='";
                    sSQL += MakeSafe(tbTrackNo.Text);
                    sSQL += "' WHERE MUSIC_ID='" + dataGridView1.SelectedCells[0].Value +
                        "' AND TYPE='TRACK_POSITION'";
                    ExecuteSQL(sSQL);
                    // Runs after the new position is stored, passing cell 1 of the row and the
                    // entered number to CheckDupeTracks.
                    CheckDupeTracks(dataGridView1.SelectedCells[1].Value.ToString(), tbTrackNo.Text);
                }
                else
                    MessageBox.Show("The track Number must be null or\nnumeric to update track details.");
            }
        }

        /// <summary>
        /// Opens a web page with the shell's default handler; a Win32Exception, such as when no
        /// handler is registered, is caught so the click just does nothing.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            try { System.Diagnostics.Process.Start("http://www.networkedmediatank.com/showthread.php?tid=46103"); } catch (System.ComponentModel.Win32Exception) { }
        }

        /// <summary>
        /// Loads the episode plot for the selected row's VIDEO_ID with a parameterised query and
        /// records in bEpisodePlotExists whether a synopsis row exists.
        /// </summary>
        private void ReadPlot()
        {
            if (tbDBPath.Text != "")
            {
                SQLiteConnection cnnSQLite = new SQLiteConnection(sqLiteConnection1);
                cnnSQLite.Open();
                SQLiteCommand cmdSQLite = new SQLiteCommand(cnnSQLite);
                cmdSQLite.CommandText = "SELECT CONTENT FROM VIDEO_SYNOPSIS WHERE VIDEO_ID=@id";
                cmdSQLite.Parameters.AddWithValue("@id", dataGridView1.SelectedCells[0].Value.ToString());
                try
                {
                    object sPlot = cmdSQLite.ExecuteScalar();
                    // ExecuteScalar returns null when no row matches. A row whose CONTENT is NULL
                    // gives DBNull instead, which turns into an empty string while the flag is
                    // still set to true. If the query throws, the flag keeps its previous value.
                    if (sPlot != null)
                    {
                        string sPlotContent = sPlot.ToString();
                        txtPlot.Text = MakeUnsafe(sPlotContent);
                        bEpisodePlotExists = true;
                    }
                    else
                    {
                        txtPlot.Text = "";
                        bEpisodePlotExists = false;
                    }
                }
                catch (Exception exec)
                {
                    MessageBox.Show(exec.ToString(), "Error retrieving plot.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // The connection is opened before the try, so a failure to open is not caught
                    // here; the command and connection are released on every path once the query
                    // has run.
                    cmdSQLite.Dispose();
                    cnnSQLite.Close();
                }
            }
        }

        /// <summary>
        /// Writes the plot text, escaped by MakeSafe, as an UPDATE when ReadPlot found a row and as
        /// an INSERT otherwise. The flag is then set so a second click updates the row just
        /// inserted instead of adding another.
        /// </summary>
        private void btUpdatePlot_Click(object sender, EventArgs e)
        {
            string sSQL;
            string sPlot = MakeSafe(txtPlot.Text);

            if (bEpisodePlotExists)
            {
                sSQL = "UPDATE VIDEO_SYNOPSIS SET CONTENT='" + sPlot +
                    "'";
                sSQL += " WHERE VIDEO_ID='" +
                    dataGridView1.SelectedCells[0].Value + "'";
            }
            else
                sSQL = "INSERT INTO VIDEO_SYNOPSIS (VIDEO_ID, CONTENT) VALUES('" +
                    dataGridView1.SelectedCells[0].Value + "', '" + sPlot + "')";

            this.ExecuteSQL(sSQL);
            bEpisodePlotExists = true;
        }

        /// <summary>
        /// When a database path is set, the second destination entry is chosen and ParseDBName
        /// returns true, the drive holding sPath is checked and a reminder about the actual drive
        /// setting is shown if it is a local fixed drive.
        /// </summary>
        private void cboDestination_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tbDBPath.Text != "" && cboDestination.SelectedIndex == 1)
            {
                if (ParseDBName())
                {
                    DriveInfo di = new DriveInfo(Path.GetFullPath(sPath));
                    if (di.DriveType.ToString().ToUpper() == "FIXED")
                        MessageBox.Show("Please check the drive letter in `Actual NMT Drive' \nto " +
                            "make sure it points to the drive that \nactually contains your media",
                            "Please Check", MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Returns the PATH of one VIDEO row whose SHOW_ID matches the selected key, unescaped. It
        /// returns "" when no row is current, nothing matches or the query fails. Without ORDER BY,
        /// which matching row LIMIT 1 picks is up to SQLite.
        /// </summary>
        private string GetVideoLocation()
        {
            string sVideoLocation = "";
            if (dataGridView1.CurrentRow != null)
            {
                SQLiteConnection cnnSQLite = new SQLiteConnection(sqLiteConnection1);
                cnnSQLite.Open();
                SQLiteCommand cmdSQLite = new SQLiteCommand(cnnSQLite);
                cmdSQLite.CommandText = "SELECT PATH FROM VIDEO WHERE SHOW_ID=@id LIMIT 1";
                cmdSQLite.Parameters.AddWithValue("@id", dataGridView1.SelectedCells[0].Value.ToString());
                try
                {
                    object sLocation = cmdSQLite.ExecuteScalar();
                    if (sLocation != null)
                    {
                        sVideoLocation = sLocation.ToString();
                        sVideoLocation = MakeUnsafe(sVideoLocation);
                    }
                }
                catch (Exception exec)
                {
                    MessageBox.Show(exec.ToString(), "Error retrieving video location.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    sVideoLocation = "";
                }
                finally
                {
                    cmdSQLite.Dispose();
                    cnnSQLite.Close();
                }
            }
            return sVideoLocation;
        }

        /// <summary>
        /// Same lookup against MUSIC by MUSIC_ALBUM_ID, giving "" on no row, no match or error; the
        /// error caption is shared with the video lookup.
        /// </summary>
        private string GetAlbumLocation()
        {
            string sAlbumLocation = "";
            if (dataGridView1.CurrentRow != null)
            {
                SQLiteConnection cnnSQLite = new SQLiteConnection(sqLiteConnection1);
                cnnSQLite.Open();
                SQLiteCommand cmdSQLite = new SQLiteCommand(cnnSQLite);
                cmdSQLite.CommandText = "SELECT PATH FROM MUSIC WHERE MUSIC_ALBUM_ID=@id LIMIT 1";
                cmdSQLite.Parameters.AddWithValue("@id", dataGridView1.SelectedCells[0].Value.ToString());
                try
                {
                    object sLocation = cmdSQLite.ExecuteScalar();
                    if (sLocation != null)
                    {
                        sAlbumLocation = sLocation.ToString();
                        sAlbumLocation = MakeUnsafe(sAlbumLocation);
                    }
                }
                catch (Exception exec)
                {
                    MessageBox.Show(exec.ToString(), "Error retrieving video location.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    sAlbumLocation = "";
                }
                finally
                {
                    cmdSQLite.Dispose();
                    cnnSQLite.Close();
                }
            }
            return sAlbumLocation;
        }

        /// <summary>
        /// Lists the root name of every drive the system reports, e.g. "C:\", in the order
        /// DriveInfo.GetDrives returns them.
        /// </summary>
        public string[] GetAvailableDriveLetters()
        {
            List<string> drives = new List<string>();
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                drives.Add(drive.Name);
            }
            return drives.ToArray();
        }

        /// <summary>
        /// Picks the actual drive by taking one stored video path and testing it under each entry
        /// of cboActualDrive. For an entry "E:\" and a stored "Movies/x.avi" it checks
        /// "E:\Movies\x.avi". The first entry where a file or folder exists is selected; if none
        /// matches, the selection is left as it was.
        /// </summary>
        private void GetNMTPath()
        {
            string sVideoPath = "";
            if (dataGridView1.Rows.Count > 0)
            {
                SQLiteConnection cnnSQLite = new SQLiteConnection(sqLiteConnection1);
                cnnSQLite.Open();
                SQLiteCommand cmdSQLite = new SQLiteCommand(cnnSQLite);
                cmdSQLite.CommandText = "SELECT PATH FROM VIDEO LIMIT 1";
                try
                {
                    object sLocation = cmdSQLite.ExecuteScalar();
                    if (sLocation != null)
                    {
                        sVideoPath = sLocation.ToString();
                        sVideoPath = MakeUnsafe(sVideoPath);
                        sVideoPath = sVideoPath.Replace("/", @"\");
                        foreach (string sDrive in cboActualDrive.Items)
                        {
                            if (File.Exists(sDrive + sVideoPath) || Directory.Exists(sDrive + sVideoPath))
                            {
                                // FindString matches on the first three characters, so the first
                                // item that begins with that drive root is selected.
                                cboActualDrive.SelectedIndex = cboActualDrive.FindString(sDrive.Substring(0, 3));
                                break;
                            }
                        }
                    }
                }
                catch (Exception exec)
                {
                    MessageBox.Show(exec.ToString(), "Error retrieving an example video location.", 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    sVideoPath = "";
                }
                finally
                {
                    cmdSQLite.Dispose();
                    cnnSQLite.Close();
                }
            }
        }

        /// <summary>
        /// Refreshes the detail panels after a header click, since sorting the grid can change
        /// which record sits in the selected row.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            UpdateSelected();
        }

    /// <summary>
    /// Reverses MakeSafe's entity replacements for display. "&amp;amp;" is turned back only when it
    /// stands between spaces, matching how MakeSafe writes it.
    /// </summary>
    private string MakeUnsafe(string sText)
    {
        sText = sText.Replace("&quot;", "\"");
        sText = sText.Replace("&apos;", "'");
        sText = sText.Replace("&lt;", "<");
        sText = sText.Replace("&gt;", ">");
        sText = sText.Replace(" &amp; ", " & ");
        return sText;
    }

        /// <summary>
        /// Escapes text for storage, e.g. Tom's &lt;A &amp; B&gt; becomes Tom&amp;apos;s &amp;lt;A
        /// &amp;amp; B&amp;gt;. The ampersand is handled last and only when it has a space on each
        /// side, so the entities added just before are not escaped again and "R&amp;B" is left as
        /// is. Since every ' becomes &amp;apos;, the result contains no apostrophe to end the
        /// single-quoted SQL literals built elsewhere in this class.
        /// </summary>
        private string MakeSafe(string sText)
        {
            sText = sText.Replace("\"", "&quot;");
            sText = sText.Replace("'", "&apos;");
            sText = sText.Replace("<", "&lt;");
            sText = sText.Replace(">", "&gt;");
            sText = sText.Replace(" & ", " &amp; ");
            return sText;
        }

        /// <summary>
        /// Show-level counterpart of btUpdatePlot: it is keyed by SHOW_ID and uses bShowPlotExists,
        /// which ReadShowPlot sets, to choose UPDATE or INSERT, and then sets the flag for later
        /// clicks.
        /// </summary>
        private void btUpdShowSynopsis_Click(object sender, EventArgs e)
        {
            string sSQL;
            string sPlot = MakeSafe(txtShowSynopsis.Text);

            if (bShowPlotExists)
            {
                sSQL = "UPDATE VIDEO_SYNOPSIS SET CONTENT='" + sPlot +
                    "'";
                sSQL += " WHERE SHOW_ID='" +
                    dataGridView1.SelectedCells[0].Value + "'";
            }
            else
                sSQL = "INSERT INTO VIDEO_SYNOPSIS (SHOW_ID, CONTENT) VALUES ('" +
                    dataGridView1.SelectedCells[0].Value + "', '" + sPlot + "')";
            

            this.ExecuteSQL(sSQL);
            bShowPlotExists = true;
        }

        /// <summary>
        /// Loads the show synopsis by SHOW_ID into txtShowSynopsis and sets bShowPlotExists,
        /// following the same null, DBNull and error rules as ReadPlot.
        /// </summary>
        private void ReadShowPlot()
        {
            if (tbDBPath.Text != "")
            {
                SQLiteConnection cnnSQLite = new SQLiteConnection(sqLiteConnection1);
                cnnSQLite.Open();
                SQLiteCommand cmdSQLite = new SQLiteCommand(cnnSQLite);
                cmdSQLite.CommandText = "SELECT CONTENT FROM VIDEO_SYNOPSIS WHERE SHOW_ID=@id";
                cmdSQLite.Parameters.AddWithValue("@id", dataGridView1.SelectedCells[0].Value.ToString());
                try
                {
                    object sPlot = cmdSQLite.ExecuteScalar();
                    if (sPlot != null)
                    {
                        string sPlotContent = sPlot.ToString();
                        txtShowSynopsis.Text = MakeUnsafe(sPlotContent);
                        bShowPlotExists = true;
                    }
                    else
                    {
                        txtShowSynopsis.Text = "";
                        bShowPlotExists = false;
                    }
                }
                catch (Exception exec)
                {
                    MessageBox.Show(exec.ToString(), "Error retrieving show plot.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    cmdSQLite.Dispose();
                    cnnSQLite.Close();
                }
            }
        }

        /// <summary>
        /// Keeps the split container filling the form minus fixed margins, e.g. a 1000 by 700 form
        /// gives 982 by 633, and then lets ResizeTabImages adjust the tab images.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            splitContainer1.Width = this.Width - 18;
            splitContainer1.Height = this.Height - 67;
            ResizeTabImages();
        }

        /// <summary>
        /// SelectedRows counts only whole selected rows, so changes that select single cells do not
        /// refresh the details.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count > 0)
                UpdateSelected();
        }
    }
}
