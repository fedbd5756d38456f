/*
 * Handles artwork and row editing for the main form's data grid: it shows the selected row's
 * poster, takes dropped image files, scales them, saves them as JPEG and writes the new path back
 * to the SQLite database. A dropped image goes through resizeImage, then saveJpeg, which also
 * picks a free file name. The selected grid cell is then changed, and the whole selected row is
 * rewritten with an UPDATE whose text comes from ParseRow and whose values come from
 * ParseRowParameters, run by ExecuteSQL. The same row UPDATE follows edits made in the video and
 * episode dialogs, while the search buttons walk the grid rows and the delete path removes a show
 * table by table. ExecuteSQL resets the shared connection's string from tbDBPath on every call and
 * opens and closes it around each single statement.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Data.Common;
using System.Data.SQLite;

namespace NMJToolbox
{
    public partial class frmMain : Form
    {
        #region picture drop events

        /// <summary>
        /// Points the active tab's picture box at the image named in the selected row's poster
        /// column, and does nothing while sPicsection is empty. A value containing "nmj_database"
        /// is put under sPath with a backslash between them; any other value is appended directly
        /// to the cboActualDrive text with no separator added. Forward slashes become backslashes
        /// either way, so "nmj_database/a/b.jpg" with sPath "D:\x" gives
        /// "D:\x\nmj_database\a\b.jpg". Setting ImageLocation leaves the PictureBox to load the
        /// file itself.
        /// </summary>
        private void DisplayPoster()
        {
            if (sPicsection != "")
            {
                switch (tabControl1.SelectedIndex)
                {
                    case 0:
                        // A null or empty cell clears both Image and ImageLocation, so no poster
                        // from a previously selected row stays on screen.
                        if (dataGridView1.SelectedCells[iPosterCol].Value != null && dataGridView1.SelectedCells[iPosterCol].Value.ToString() != "")
                        {
                            if (dataGridView1.SelectedCells[iPosterCol].Value.ToString().Contains("nmj_database"))
                            {
                                pbPoster.ImageLocation = sPath + "\\" + dataGridView1.SelectedCells[iPosterCol].Value.ToString().Replace("/", "\\");
                            }
                            else
                            {
                                pbPoster.ImageLocation = cboActualDrive.Text + dataGridView1.SelectedCells[iPosterCol].Value.ToString().Replace("/", "\\");
                            }
                        }
                        else
                        {
                            pbPoster.Image = null;
                            pbPoster.ImageLocation = null;
                        }
                        break;
                    // Tabs 1 to 3 repeat the tab 0 resolution for the episode, album and track
                    // boxes, and all of them read the same iPosterCol column index.
                    case 1:
                        if (dataGridView1.SelectedCells[iPosterCol].Value.ToString() != "")
                        {
                            if (dataGridView1.SelectedCells[iPosterCol].Value.ToString().Contains("nmj_database"))
                            {
                                pbEpisodePost.ImageLocation = sPath + "\\" + dataGridView1.SelectedCells[iPosterCol].Value.ToString().Replace("/", "\\");
                            }
                            else
                            {
                                pbEpisodePost.ImageLocation = cboActualDrive.Text + dataGridView1.SelectedCells[iPosterCol].Value.ToString().Replace("/", "\\");
                            }
                        }
                        else
                        {
                            pbEpisodePost.Image = null;
                            pbEpisodePost.ImageLocation = null;
                        }
                        break;
                    case 2:
                        if (dataGridView1.SelectedCells[iPosterCol].Value.ToString() != "")
                        {
                            if (dataGridView1.SelectedCells[iPosterCol].Value.ToString().Contains("nmj_database"))
                            {
                                pbAlbumPost.ImageLocation = sPath + "\\" + dataGridView1.SelectedCells[iPosterCol].Value.ToString().Replace("/", "\\");
                            }
                            else
                            {
                                pbAlbumPost.ImageLocation = cboActualDrive.Text + dataGridView1.SelectedCells[iPosterCol].Value.ToString().Replace("/", "\\");
                            }
                        }
                        else
                        {
                            pbAlbumPost.Image = null;
                            pbAlbumPost.ImageLocation = null;
                        }
                        break;
                    case 3:
                        if (dataGridView1.SelectedCells[iPosterCol].Value.ToString() != "")
                        {
                            if (dataGridView1.SelectedCells[iPosterCol].Value.ToString().Contains("nmj_database"))
                            {
                                pbTrackPost.ImageLocation = sPath + "\\" + dataGridView1.SelectedCells[iPosterCol].Value.ToString().Replace("/", "\\");
                            }
                            else
                            {
                                pbTrackPost.ImageLocation = cboActualDrive.Text + dataGridView1.SelectedCells[iPosterCol].Value.ToString().Replace("/", "\\");
                            }
                        }
                        else
                        {
                            pbTrackPost.Image = null;
                            pbTrackPost.ImageLocation = null;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Saves img as a JPEG at path, creating the target folder first; callers pass the quality
        /// trackbar value. If no JPEG encoder is installed it returns without writing anything. A
        /// failed save shows a message box and does not throw, so the drop handlers go on to update
        /// the grid and database in either case.
        /// </summary>
        private void saveJpeg(string path, Bitmap img, long quality)
        {
            // The quality goes in as a long, which selects the Int64 overload of EncoderParameter;
            // GDI+ reads JPEG quality on a 0 to 100 scale.
            EncoderParameter qualityParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);

            ImageCodecInfo jpegCodec = getEncoderInfo("image/jpeg");
            if (jpegCodec == null)
                return;

            EncoderParameters encoderParams = new EncoderParameters(1);
            encoderParams.Param[0] = qualityParam;

            // The folder is everything before the last backslash. This step runs outside the try,
            // so a path without a backslash, or a folder that cannot be created, raises an
            // exception to the caller instead of a message box.
            if (!Directory.Exists(path.Substring(0, path.LastIndexOf("\\"))))
            {
                Directory.CreateDirectory(path.Substring(0, path.LastIndexOf("\\")));
            }

            try
            {
                string sSavePath = path;
                // With overwrite off, any existing file forces a new name. With overwrite on, only
                // a read-only file does. The loop keeps trying until it finds a name that is free.
                while (!chkOverwriteImage.Checked && File.Exists(sSavePath) || chkOverwriteImage.Checked && (File.Exists(sSavePath) && (File.GetAttributes(sSavePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly))
                {
                    // The timestamp is inserted before ".jpg": 24-hour hour, minute, second and
                    // millisecond. At 22:34:05.120, "poster.jpg" becomes "poster223405120.jpg".
                    sSavePath = path.Substring(0, path.LastIndexOf(".jpg")) + DateTime.Now.ToString("HHmmssfff") + ".jpg";
                }
                // GetFullPath resolves a relative path against the process's current directory
                // before the encoder writes the file.
                img.Save(Path.GetFullPath(sSavePath), jpegCodec, encoderParams);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Scans the installed GDI+ encoders in order and returns the first whose MIME type matches
        /// exactly, or null when none matches.
        /// </summary>
        private ImageCodecInfo getEncoderInfo(string mimeType)
        {
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
            for (int j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }
        #endregion

        #region image upload
        /// <summary>
        /// Only file drops are accepted, shown with the copy cursor; any other data gets None, so
        /// no DragDrop event follows for it.
        /// </summary>
        private void pbThumb_DragEnter(object sender, DragEventArgs e)
        {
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
        /// Scales a dropped file into the thumbnail box, saves it as a JPEG, stores its path in the
        /// thumbnail column and rewrites the whole selected row in the database.
        /// </summary>
        private void pbThumb_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped file is used; any further files in the drop are ignored.
            string[] imageURI = (string[])e.Data.GetData(DataFormats.FileDrop);
            string sDestImgPath;
            string sFileName;

            // The thumbnail target box is 124 wide by 185 high; with aspect kept, the result fits
            // inside it.
            Size newSize = new Size();
            newSize.Height = 185;
            newSize.Width = 124;

            // Image.FromFile keeps the source file open until that Image is disposed.
            pbThumb.Image = Image.FromFile(imageURI[0]);
            Image newImage = resizeImage(pbThumb.Image, newSize);

            // resizeImage returns the very same object when resizing is off, so the loaded image
            // is disposed only when a new bitmap came back; otherwise the displayed image itself
            // would be destroyed.
            if (newImage != pbThumb.Image) pbThumb.Image.Dispose();
            pbThumb.Image = newImage;

            // The destination is the save folder for this column and section plus the extracted
            // file name, and GetImageName then has the final say on the full path.
            sFileName = ExtractImageName(iThumbCol, imageURI);
            sDestImgPath = GetSaveImagePath(iThumbCol, sPicsection, "thumbnail") + sFileName;
            sDestImgPath = GetImageName(sDestImgPath);

            // An exact, case-sensitive string match against the source path with its slashes
            // turned into backslashes; on a match nothing is saved and the database is left alone.
            if (sDestImgPath == imageURI[0].Replace("/", "\\"))
            {
                MessageBox.Show("Dropped image path is the same as the\ndestination, image NOT saved.", "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // new Bitmap copies the scaled image into a fresh bitmap, and that copy is what
                // gets encoded.
                saveJpeg(sDestImgPath, new Bitmap(newImage), trkQuality.Value);
                // The cell is set before the SQL is built because ParseRowParameters reads every
                // value from the selected cells, so this is how the new path reaches the UPDATE.
                dataGridView1.SelectedCells[iThumbCol].Value = GetDBImagePath(sDestImgPath, sFileName);

                // Produces UPDATE <section> SET "col1"=@p1,... WHERE "col0"=@p0. Column names are
                // quoted by QuoteIdentifier, but sDBSection is inserted as it stands.
                string sSQL = "UPDATE " + sDBSection + " SET ";
                sSQL += ParseRow();
                sSQL = sSQL + " WHERE " + QuoteIdentifier(dataGridView1.Columns[0].Name) + "=@p0";

                ExecuteSQL(sSQL, ParseRowParameters());
            }
        }

        private void pbPoster_DragEnter(object sender, DragEventArgs e)
        {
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
        /// Same flow as the thumbnail drop, but for the poster column, with "poster" passed to
        /// GetSaveImagePath and the same 124 by 185 box.
        /// </summary>
        private void pbPoster_DragDrop(object sender, DragEventArgs e)
        {
            string[] imageURI = (string[])e.Data.GetData(DataFormats.FileDrop);
            string sDestImgPath;
            string sFileName;

            Size newSize = new Size();
            newSize.Height = 185;
            newSize.Width = 124;

            pbPoster.Image = Image.FromFile(imageURI[0]);
            Image newImage = resizeImage(pbPoster.Image, newSize);

            if (newImage != pbPoster.Image) pbPoster.Image.Dispose();
            pbPoster.Image = newImage;

            //prepping destination paths
            sFileName = ExtractImageName(iPosterCol, imageURI);
            sDestImgPath = GetSaveImagePath(iPosterCol, sPicsection, "poster") + sFileName;
            sDestImgPath = GetImageName(sDestImgPath);

            if (sDestImgPath == imageURI[0].Replace("/", "\\"))
            {
                MessageBox.Show("Dropped image path is the same as the\ndestination, image NOT saved.", "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                saveJpeg(sDestImgPath, new Bitmap(newImage), trkQuality.Value);
                dataGridView1.SelectedCells[iPosterCol].Value = GetDBImagePath(sDestImgPath, sFileName);
                string sSQL = "UPDATE " + sDBSection + " SET ";
                sSQL += ParseRow();
                sSQL = sSQL + " WHERE " + QuoteIdentifier(dataGridView1.Columns[0].Name) + "=@p0";
                ExecuteSQL(sSQL, ParseRowParameters());
            }


        }

        private void pbWall_DragEnter(object sender, DragEventArgs e)
        {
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
        /// Same flow again for the wallpaper column, fitted into a 1280 by 720 box.
        /// </summary>
        private void pbWall_DragDrop(object sender, DragEventArgs e)
        {
            string[] imageURI = (string[])e.Data.GetData(DataFormats.FileDrop);
            string sDestImgPath;
            string sFileName;

            Size newSize = new Size();
            newSize.Height = 720;
            newSize.Width = 1280;

            pbWall.Image = Image.FromFile(imageURI[0]);
            Image newImage = resizeImage(pbWall.Image, newSize);
            
            if (newImage != pbWall.Image) pbWall.Image.Dispose();
            pbWall.Image = newImage;

            //prepping destination paths
            sFileName = ExtractImageName(iWallCol, imageURI);
            sDestImgPath = GetSaveImagePath(iWallCol, sPicsection, "wallpaper") + sFileName;
            sDestImgPath = GetImageName(sDestImgPath);
            
            
            if (sDestImgPath == imageURI[0].Replace("/", "\\"))
            {
                MessageBox.Show("Dropped image path is the same as the\ndestination, image NOT saved.", "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                saveJpeg(sDestImgPath, new Bitmap(newImage), trkQuality.Value);
                dataGridView1.SelectedCells[iWallCol].Value = GetDBImagePath(sDestImgPath, sFileName);
                string sSQL = "UPDATE " + sDBSection + " SET ";
                sSQL += ParseRow();
                sSQL = sSQL + " WHERE " + QuoteIdentifier(dataGridView1.Columns[0].Name) + "=@p0";
                
                ExecuteSQL(sSQL, ParseRowParameters());
            }
        }
        
        #endregion
        
        #region Generic Functions
        // Generic resize image routine, the initial image is resized to fit the canvas
        // with the option of maintaining aspect ratio or to resize to fit the canvas
        private System.Drawing.Image resizeImage(Image imgToResize, Size size)
        {
            // When resizing is on, both scale factors are worked out and the smaller one is kept,
            // so the whole image fits the box. For example, 2560x2560 into 1280x720 gives ratioW
            // 0.5 and ratioH 0.28125, and with aspect kept the result is 720x720. A 640x360 source
            // gets 2.0 both ways and is enlarged to 1280x720. The int casts truncate, so
            // fractional pixels are dropped.
            if (chkDisableResize.Checked == false)
            {
                int origWF = imgToResize.Width;
                int origHF = imgToResize.Height;

                int destWF;             // destination width
                int destHF;

                float ratioF = 0;
                float ratioW = 0;
                float ratioH = 0;

                ratioW = ((float)size.Width / origWF);
                ratioH = ((float)size.Height / origHF);

                if (ratioH < ratioW)
                {
                    ratioF = ratioH;
                }
                else
                {
                    ratioF = ratioW;
                }

                if (chkAspect.Checked)
                {
                    destWF = (int)(origWF * ratioF);
                    destHF = (int)(origHF * ratioF);
                }
                else
                {
                    // With aspect off, the image is stretched to exactly the box size, whatever
                    // its original proportions.
                    destWF = size.Width;
                    destHF = size.Height;
                }

                // The caller owns the returned bitmap. imgToResize is not disposed here, which is
                // why the drop handlers dispose it themselves.
                Bitmap b = new Bitmap(destWF, destHF);
                Graphics g = Graphics.FromImage(b);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(imgToResize, 0, 0, destWF, destHF);
                g.Dispose();
                return b;
            }
            else
            {
                // Returns the input object itself; the callers' reference comparison depends on
                // this identity to decide whether to dispose.
                return imgToResize;
            }
        }

        /// <summary>
        /// Runs one non-query statement with optional parameters, and does nothing while tbDBPath
        /// is empty. Open sits outside the try, so a failure to open propagates to the caller.
        /// Errors while executing are shown in a message box and swallowed, and the finally always
        /// disposes the command and closes the shared connection.
        /// </summary>
        private void ExecuteSQL(string SQL, params SQLiteParameter[] parameters)
        {
            if (tbDBPath.Text != "")
            {
                sqLiteConnection1.ConnectionString = "data source=" + tbDBPath.Text;

                SQLiteCommand sqLiteCommand = new SQLiteCommand(SQL);
                sqLiteCommand.Connection = sqLiteConnection1;
                if (parameters != null)
                {
                    sqLiteCommand.Parameters.AddRange(parameters);
                }

                sqLiteConnection1.Open();

                try
                {
                    sqLiteCommand.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                finally
                {
                    sqLiteCommand.Dispose();
                    sqLiteConnection1.Close();
                }
            }
        }

        private string ParseRow()
        {
            int iCounter;
            string sInsert = "";
            for (iCounter = 1; iCounter < dataGridView1.ColumnCount; iCounter++)
            {
                sInsert = sInsert + QuoteIdentifier(dataGridView1.Columns[iCounter].Name) + "=";

                sInsert = sInsert + "@p" + iCounter.ToString() + ",";
            }
            sInsert = sInsert.Substring(0, sInsert.LastIndexOf(","));
            return sInsert;
        }

        // values of the selected row: @p0 is the key column, @p1.. match the placeholders from ParseRow
        private SQLiteParameter[] ParseRowParameters()
        {
            SQLiteParameter[] parameters = new SQLiteParameter[dataGridView1.ColumnCount];
            // @p0 keeps the key cell's value as the grid holds it, so its type is passed to SQLite
            // unchanged. Each column's value is read from SelectedCells at that column's index.
            parameters[0] = new SQLiteParameter("@p0", dataGridView1.SelectedCells[0].Value);
            for (int iCounter = 1; iCounter < dataGridView1.ColumnCount; iCounter++)
            {
                // Every non-key value is sent as text through ToString, so a null cell value
                // throws here.
                parameters[iCounter] = new SQLiteParameter("@p" + iCounter.ToString(), dataGridView1.SelectedCells[iCounter].Value.ToString());
            }
            return parameters;
        }

        /// <summary>
        /// Wraps a name in double quotes and doubles any embedded quote, as SQL identifier quoting
        /// requires; a column my"col becomes "my""col".
        /// </summary>
        private static string QuoteIdentifier(string sName)
        {
            return "\"" + sName.Replace("\"", "\"\"") + "\"";
        }

        private void trkQuality_Scroll(object sender, EventArgs e)
        {
            // The label shows the same trackbar value that the drop handlers pass to saveJpeg as
            // JPEG quality.
            lblQuality.Text = "Image quality: " + trkQuality.Value.ToString() + "%";
        }

        #endregion

        #region Single-Tabbed Mode Functions

        /// <summary>
        /// Opens the edit dialog for the selected row on the movies tab (0) or the episodes tab
        /// (1), filling its record list with every cell as a string; other tabs get an information
        /// message. When the dialog hands back a non-empty record list, UpdateDGRow copies it into
        /// the grid and writes the row to the database.
        /// </summary>
        private void btEditVideo_Click(object sender, EventArgs e)
        {
            if (dataGridView1.RowCount > 0)
            {
                string sSQL = "";
                ArrayList alBackupRow = new ArrayList();
                switch (tabControl1.SelectedIndex)   // movies section
                {
                    case 0:
                        if (dataGridView1.SelectedCells[0].Value.ToString() != "")
                        {
                            frmVideoEdit frmVE = new frmVideoEdit();
                            for (int i = 0; i < dataGridView1.ColumnCount; i++)
                            {
                                frmVE.alRecordset.Add(dataGridView1.SelectedCells[i].Value.ToString());
                                alBackupRow.Add(dataGridView1.SelectedCells[i].Value.ToString());
                            }
                            frmVE.sShowID = dataGridView1.SelectedCells[0].Value.ToString();
                            frmVE.sConnString = sqLiteConnection1.ConnectionString;
                            frmVE.bShowPlotExists = bShowPlotExists;
                            frmVE.LoadVideoRec();
                            frmVE.StartPosition = FormStartPosition.CenterParent;
                            frmVE.ShowDialog();
                            // A non-empty record list is taken as the signal to apply the dialog's
                            // changes.
                            if (frmVE.alRecordset.Count > 0)
                            {
                                UpdateDGRow(ref frmVE);
                                if (frmVE.blUpdateVideo)
                                {
                                    // Only when column 17 holds 3 and column 4 holds 1 does the
                                    // edit also rewrite TITLE and SEARCH_TITLE on the VIDEO rows
                                    // sharing this SHOW_ID. NMJCommon.IndexTitle then receives the
                                    // id, the title, columns 12 and 17 and the database path.
                                    // Convert.ToInt16 throws on a value that is not numeric.
                                    if (Convert.ToInt16(dataGridView1.SelectedCells[17].Value) == 3 && Convert.ToInt16(dataGridView1.SelectedCells[4].Value) == 1)
                                    {
                                        sSQL = "UPDATE VIDEO SET TITLE=@Title";
                                        sSQL = sSQL + ",SEARCH_TITLE=@SearchTitle";
                                        sSQL = sSQL + " WHERE SHOW_ID=@ShowID";
                                        ExecuteSQL(sSQL, new SQLiteParameter("@Title", Convert.ToString(dataGridView1.SelectedCells[1].Value)), new SQLiteParameter("@SearchTitle", Convert.ToString(dataGridView1.SelectedCells[2].Value)), new SQLiteParameter("@ShowID", dataGridView1.SelectedCells[0].Value));
                                        NMJCommon.IndexTitle(dataGridView1.SelectedCells[0].Value.ToString(), dataGridView1.SelectedCells[1].Value.ToString(), dataGridView1.SelectedCells[12].Value.ToString(), dataGridView1.SelectedCells[17].Value.ToString(), tbDBPath.Text);
                                    }
                                }
                            }
                            frmVE.Dispose();
                            // UpdateSelected runs after the dialog is disposed, and only on the
                            // movies tab.
                            UpdateSelected();
                        }
                        break;
                    case 1:
                        if (dataGridView1.SelectedCells[0].Value.ToString() != "")
                        {
                            frmEditEpisode frmEE = new frmEditEpisode();
                            for (int i = 0; i < dataGridView1.ColumnCount; i++)
                            {
                                frmEE.alRecordset.Add(dataGridView1.SelectedCells[i].Value.ToString());
                                alBackupRow.Add(dataGridView1.SelectedCells[i].Value.ToString());
                            }
                            frmEE.sVideoPath = "";
                            // The video path is looked up only when blMIOK is set: first under the
                            // drive text, then under sPath, and otherwise it stays empty.
                            if (blMIOK)
                            {
                                if (File.Exists(cboActualDrive.Text + dataGridView1.SelectedCells[4].Value.ToString()))
                                {
                                    frmEE.sVideoPath = cboActualDrive.Text + dataGridView1.SelectedCells[4].Value.ToString();
                                }
                                else
                                    if (File.Exists(sPath + "\\" + dataGridView1.SelectedCells[4].Value.ToString()))
                                    {
                                        frmEE.sVideoPath = sPath + "\\" + dataGridView1.SelectedCells[4].Value.ToString();
                                    }
                                    else
                                        frmEE.sVideoPath = "";
                            }
                            // Slashes are changed only after the File.Exists checks, which tested
                            // the path with its original separators.
                            frmEE.sVideoPath = frmEE.sVideoPath.Replace(@"/", "\\");

                            frmEE.sConnString = sqLiteConnection1.ConnectionString;
                            frmEE.LoadVideoRec();
                            frmEE.StartPosition = FormStartPosition.CenterParent;
                            frmEE.ShowDialog();
                            if (frmEE.alRecordset.Count > 0)
                            {
                                UpdateDGRow(ref frmEE);
                            }
                            frmEE.Dispose();
                        }
                        break;
                    default:
                        MessageBox.Show("Edit on this section is not currently implemented.", "Edit Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                }
            }
        }


        // used then from a grid row select and the Edit EpisodeForm has been clicked, to repopulate the current grid row
        private void UpdateDGRow(ref frmEditEpisode frmVERef)
        {
            // Copies the episode dialog's values back into the selected row's cells and then saves
            // the whole row.
            try
            {
                string sColumnType;
                // Starts at 1 so the key cell in column 0 is never overwritten, and runs up to the
                // length of the dialog's list.
                for (int iCounter = 1; iCounter < frmVERef.alRecordset.Count; iCounter++)
                {
                    // String-typed cells take the text as it is, and other cells are parsed as
                    // Int64. An empty value sets a non-empty cell to 0 and leaves an empty cell
                    // empty, so "" against "5" gives 0 while "" against "" stays "".
                    sColumnType = dataGridView1.SelectedCells[iCounter].FormattedValueType.ToString();
                    if (sColumnType == "System.String")
                    {
                        dataGridView1.SelectedCells[iCounter].Value = frmVERef.alRecordset[iCounter].ToString();
                    }
                    else
                    {
                        if (frmVERef.alRecordset[iCounter].ToString() != "")
                        {
                            dataGridView1.SelectedCells[iCounter].Value = Convert.ToInt64(frmVERef.alRecordset[iCounter]);
                        }
                        else
                        {
                            if (dataGridView1.SelectedCells[iCounter].Value.ToString() != "")
                            {
                                dataGridView1.SelectedCells[iCounter].Value = 0;
                            }
                        }
                    }
                }
                // The UPDATE runs only after every cell has been changed, so it writes the
                // dialog's values.
                string sSQL = "UPDATE " + sDBSection + " SET ";
                sSQL += ParseRow();
                sSQL = sSQL + " WHERE " + QuoteIdentifier(dataGridView1.Columns[0].Name) + "=@p0";
                ExecuteSQL(sSQL, ParseRowParameters());
            }
            catch (Exception ex)
            {
                // A conversion failure such as "abc" in a numeric column lands here. Cells changed
                // before the failure keep their new values, and no UPDATE is run.
                MessageBox.Show("Error updating grid: \n" + ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        // used when from a grid row select and the Edit Video has been clicked, to repopulate the grid current row
        private void UpdateDGRow(ref frmVideoEdit frmVERef)
        {
            // Identical to the episode overload, but it reads from the video dialog's record list.
            try
            {
                string sColumnType;
                for (int iCounter = 1; iCounter < frmVERef.alRecordset.Count; iCounter++)
                {
                    sColumnType = dataGridView1.SelectedCells[iCounter].FormattedValueType.ToString();
                    if (sColumnType == "System.String")
                    {
                        dataGridView1.SelectedCells[iCounter].Value = frmVERef.alRecordset[iCounter].ToString();
                    }
                    else
                    {
                        if (frmVERef.alRecordset[iCounter].ToString() != "")
                        {
                            dataGridView1.SelectedCells[iCounter].Value = Convert.ToInt64(frmVERef.alRecordset[iCounter]);
                        }
                        else
                        {
                            if (dataGridView1.SelectedCells[iCounter].Value.ToString() != "")
                            {
                                dataGridView1.SelectedCells[iCounter].Value = 0;
                            }
                        }
                    }
                }
                string sSQL = "UPDATE " + sDBSection + " SET ";
                sSQL += ParseRow();
                sSQL = sSQL + " WHERE " + QuoteIdentifier(dataGridView1.Columns[0].Name) + "=@p0";
                ExecuteSQL(sSQL, ParseRowParameters());
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error updating grid: \n" + ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void btSearchBack_Click(object sender, EventArgs e)
        {
            // Apostrophes in the search text are replaced with &apos; before matching. A plain
            // apostrophe therefore only matches cells that store that entity.
            string sSearch = txtSearch.Text.Replace("'", "&apos;");
            // Searches upward, starting at the row above the current one, for a case-insensitive
            // substring match. Tab 3 searches column 2 and every other tab searches column 1. The
            // first match is selected, made current and passed to UpdateSelected. There is no
            // wrap-around, and nothing happens on the first row or with an empty search.
            if (dataGridView1.RowCount > 0)
            {
                if (dataGridView1.CurrentRow.Index > 0 && sSearch != "")
                {
                    int iSearchCol;
                    int iCounter;

                    if (tabControl1.SelectedIndex == 3)
                    {
                        iSearchCol = 2;
                    }
                    else
                    {
                        iSearchCol = 1;
                    }
                    for (iCounter = dataGridView1.CurrentRow.Index - 1; iCounter >= 0; iCounter--)
                    {
                        // Both sides are upper-cased on each comparison, and a null cell in the
                        // searched column would throw at ToString.
                        if (dataGridView1.Rows[iCounter].Cells[iSearchCol].Value.ToString().ToUpper().Contains(sSearch.ToUpper()))
                        {
                            dataGridView1.Rows[iCounter].Selected = true;
                            dataGridView1.CurrentCell = dataGridView1[iSearchCol, iCounter];
                            UpdateSelected();
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirror image of the backward search: starts at the row below the current one, stops at
        /// the first match, does nothing on the last row and does not wrap.
        /// </summary>
        private void btSearchFwd_Click(object sender, EventArgs e)
        {
            string sSearch = txtSearch.Text.Replace("'", "&apos;");
            if (dataGridView1.RowCount > 0)
            {
                if (dataGridView1.CurrentRow.Index < dataGridView1.RowCount - 1 && sSearch != "")
                {
                    int iSearchCol;
                    int iCounter;

                    if (tabControl1.SelectedIndex == 3)
                    {
                        iSearchCol = 2;
                    }
                    else
                    {
                        iSearchCol = 1;
                    }
                    for (iCounter = dataGridView1.CurrentRow.Index + 1; iCounter < dataGridView1.RowCount; iCounter++)
                    {
                        if (dataGridView1.Rows[iCounter].Cells[iSearchCol].Value.ToString().ToUpper().Contains(sSearch.ToUpper()))
                        {
                            dataGridView1.Rows[iCounter].Selected = true;
                            dataGridView1.CurrentCell = dataGridView1[iSearchCol, iCounter];
                            UpdateSelected();
                            break;
                        }
                    }
                }
            }
        }
        #endregion

        #region DELETE METHODS


        /// <summary>
        /// Only tabs 0 and 2 delete anything, and only after an OK in the confirmation box. Tabs 1
        /// and 3 point to their own modify buttons, and an empty grid gets an explanatory message.
        /// </summary>
        private void btDelete_Click(object sender, EventArgs e)
        {
            if (dataGridView1.RowCount > 0)
            {
                DialogResult YesClicked;
                switch (tabControl1.SelectedIndex)
                {
                    case 0:
                        YesClicked = MessageBox.Show("Are you sure you wish to delete the selected entry \n(all episodes will be deleted as well!)?", "Confirm Delete", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        if (YesClicked == DialogResult.OK)
                        {
                            DeleteVideo();
                        }
                        break;
                    case 1:
                        MessageBox.Show("Please use the 'Modify Episode' button to remove individual episodes.", "Delete Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 2:
                        YesClicked = MessageBox.Show("Are you sure you wish to delete the selected entry \n(all linked tracks will be deleted as well!)?", "Confirm Delete", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        if (YesClicked == DialogResult.OK)
                        {
                            DeleteAlbum();
                        }
                        break;
                    case 3:
                        MessageBox.Show("Please use the 'Modify Tracks' button to remove individual tracks.", "Delete Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                }
            }
            else
            {
                MessageBox.Show("A database must be loaded and a row must \nbe selected to use the delete option.", "Delete Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Deletes the selected show and everything linked to it. It first collects the first
        /// column of each VIDEO row with this SHOW_ID, then clears four child tables for each
        /// collected id, then clears the tables keyed by SHOW_ID and removes VIDEO and SHOW last.
        /// Each DELETE goes through ExecuteSQL on its own, so an error in one is shown in a message
        /// box and the next one still runs. Nothing happens while tbDBPath is empty.
        /// </summary>
        private void DeleteVideo()
        {
            if (tbDBPath.Text != "")
            {
                string sSQL;
                ArrayList alVideoID = new ArrayList();

                SQLiteDataReader sqLiteDataReader = null;
                sqLiteConnection1.ConnectionString = "data source=" + tbDBPath.Text;

                SQLiteCommand sqLiteCommand = new SQLiteCommand("SELECT * FROM VIDEO WHERE SHOW_ID=@ShowID");
                sqLiteCommand.Connection = sqLiteConnection1;
                sqLiteCommand.Parameters.Add(new SQLiteParameter("@ShowID", dataGridView1.SelectedCells[0].Value));

                // This read opens the connection itself instead of using ExecuteSQL, because it
                // needs a data reader; like ExecuteSQL, it opens outside the try.
                sqLiteConnection1.Open();


                try
                {
                    toolStripStatusLabel1.Text = "Retrieving VIDEO ID's";
                    sqLiteDataReader = sqLiteCommand.ExecuteReader();
                    while (sqLiteDataReader.Read())
                    {
                        // GetValue(0) takes whatever column comes first in the VIDEO table's
                        // layout, since the query uses SELECT *.
                        alVideoID.Add(sqLiteDataReader.GetValue(0));
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                finally
                {
                    // The reader exists only if ExecuteReader succeeded, hence the null check
                    // before disposing it.
                    if (sqLiteDataReader != null)
                    {
                        sqLiteDataReader.Dispose();
                    }
                    sqLiteCommand.Dispose();
                    sqLiteConnection1.Close();
                }
                toolStripStatusLabel1.Text = "";

                // With no matching VIDEO rows the per-id deletes are skipped, and the SHOW_ID
                // deletes still run.
                if (alVideoID.Count > 0)
                {
                    for (int iCounter = 0; iCounter < alVideoID.Count; iCounter++)
                    {
                        toolStripStatusLabel1.Text = "Removing from VIDEO_ATTR";
                        sSQL = "DELETE FROM VIDEO_ATTR WHERE VIDEO_ID=@VideoID";
                        ExecuteSQL(sSQL, new SQLiteParameter("@VideoID", alVideoID[iCounter]));

                        toolStripStatusLabel1.Text = "Removing from VIDEO_BOOKMARK";
                        sSQL = "DELETE FROM VIDEO_BOOKMARK WHERE VIDEO_ID=@VideoID";
                        ExecuteSQL(sSQL, new SQLiteParameter("@VideoID", alVideoID[iCounter]));

                        toolStripStatusLabel1.Text = "Removing from VIDEO_CHAPTER";
                        sSQL = "DELETE FROM VIDEO_CHAPTER WHERE VIDEO_ID=@VideoID";
                        ExecuteSQL(sSQL, new SQLiteParameter("@VideoID", alVideoID[iCounter]));

                        toolStripStatusLabel1.Text = "Removing from VIDEO_SYNOPSIS";
                        sSQL = "DELETE FROM VIDEO_SYNOPSIS WHERE VIDEO_ID=@VideoID";
                        ExecuteSQL(sSQL, new SQLiteParameter("@VideoID", alVideoID[iCounter]));
                    }
                }

                // The key is captured once so every delete below uses the same value.
                object oShowID = dataGridView1.SelectedCells[0].Value;

                // VIDEO_SYNOPSIS and VIDEO_ATTR are cleared again here by SHOW_ID, which also
                // reaches rows not tied to a collected video id.
                sSQL = "DELETE FROM VIDEO_SYNOPSIS WHERE SHOW_ID=@ShowID";
                ExecuteSQL(sSQL, new SQLiteParameter("@ShowID", oShowID));

                toolStripStatusLabel1.Text = "Removing from VIDEO_ATTR";
                sSQL = "DELETE FROM VIDEO_ATTR WHERE SHOW_ID=@ShowID";
                ExecuteSQL(sSQL, new SQLiteParameter("@ShowID", oShowID));

                toolStripStatusLabel1.Text = "Removing from VIDEO_GENRE";
                // In VIDEO_GENRE the show id is stored in VIDEO_SHOW_ID, not SHOW_ID.
                sSQL = "DELETE FROM VIDEO_GENRE WHERE VIDEO_SHOW_ID=@ShowID";
                ExecuteSQL(sSQL, new SQLiteParameter("@ShowID", oShowID));

                toolStripStatusLabel1.Text = "Removing from VIDEO_GROUP";
                sSQL = "DELETE FROM VIDEO_GROUP WHERE SHOW_ID=@ShowID";
                ExecuteSQL(sSQL, new SQLiteParameter("@ShowID", oShowID));

                toolStripStatusLabel1.Text = "Removing from VIDEO_LAST_OPEN";
                sSQL = "DELETE FROM VIDEO_LAST_OPEN WHERE SHOW_ID=@ShowID";
                ExecuteSQL(sSQL, new SQLiteParameter("@ShowID", oShowID));

                toolStripStatusLabel1.Text = "Removing from VIDEO";
                sSQL = "DELETE FROM VIDEO WHERE SHOW_ID=@ShowID";
                ExecuteSQL(sSQL, new SQLiteParameter("@ShowID", oShowID));

                toolStripStatusLabel1.Text = "Removing from SHOW";
                sSQL = "DELETE FROM SHOW WHERE SHOW_ID=@ShowID";
                ExecuteSQL(sSQL, new SQLiteParameter("@ShowID", oShowID));

                // Reloads the grid only after every delete has run, so the deleted row disappears
                // from view.
                RefreshDataView();
            }
        }
        #endregion

        #region album image upload

        /// <summary>
        /// Same flow as the poster drop for the album poster box, fitted into a 400 by 400 square
        /// and stored in the poster column.
        /// </summary>
        private void pbAlbumPost_DragDrop(object sender, DragEventArgs e)
        {
            string[] imageURI = (string[])e.Data.GetData(DataFormats.FileDrop);
            string sDestImgPath;
            string sFileName;

            Size newSize = new Size();
            newSize.Height = 400;
            newSize.Width = 400;

            pbAlbumPost.Image = Image.FromFile(imageURI[0]);
            Image newImage = resizeImage(pbAlbumPost.Image, newSize);

            if (newImage != pbAlbumPost.Image) pbAlbumPost.Image.Dispose();
            pbAlbumPost.Image = newImage;

            //prepping destination paths
            sFileName = ExtractImageName(iPosterCol, imageURI);
            sDestImgPath = GetSaveImagePath(iPosterCol, sPicsection, "poster") + sFileName;
            sDestImgPath = GetImageName(sDestImgPath);

            if (sDestImgPath == imageURI[0].Replace("/", "\\"))
            {
                MessageBox.Show("Dropped image path is the same as the\ndestination, image NOT saved.", "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                saveJpeg(sDestImgPath, new Bitmap(newImage), trkQuality.Value);
                dataGridView1.SelectedCells[iPosterCol].Value = GetDBImagePath(sDestImgPath, sFileName);
                string sSQL = "UPDATE " + sDBSection + " SET ";
                sSQL += ParseRow();
                sSQL = sSQL + " WHERE " + QuoteIdentifier(dataGridView1.Columns[0].Name) + "=@p0";
                ExecuteSQL(sSQL, ParseRowParameters());
            }
        }

        /// <summary>
        /// Album thumbnail drop: fitted into a 124 by 124 square and stored in the thumbnail
        /// column, following the same save and UPDATE sequence.
        /// </summary>
        private void pbAlbumThumb_DragDrop(object sender, DragEventArgs e)
        {
            string[] imageURI = (string[])e.Data.GetData(DataFormats.FileDrop);
            string sDestImgPath;
            string sFileName;

            Size newSize = new Size();
            newSize.Height = 124;
            newSize.Width = 124;

            pbAlbumThumb.Image = Image.FromFile(imageURI[0]);
            Image newImage = resizeImage(pbAlbumThumb.Image, newSize);

            if (newImage != pbAlbumThumb.Image) pbAlbumThumb.Image.Dispose();
            pbAlbumThumb.Image = newImage;

            //prepping destination paths
            sFileName = ExtractImageName(iThumbCol, imageURI);
            sDestImgPath = GetSaveImagePath(iThumbCol, sPicsection, "thumbnail") + sFileName;
            sDestImgPath = GetImageName(sDestImgPath);

            if (sDestImgPath == imageURI[0].Replace("/", "\\"))
            {
                MessageBox.Show("Dropped image path is the same as the\ndestination, image NOT saved.", "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                saveJpeg(sDestImgPath, new Bitmap(newImage), trkQuality.Value);
                dataGridView1.SelectedCells[iThumbCol].Value = GetDBImagePath(sDestImgPath, sFileName);
                string sSQL = "UPDATE " + sDBSection + " SET ";
                sSQL += ParseRow();
                sSQL = sSQL + " WHERE " + QuoteIdentifier(dataGridView1.Columns[0].Name) + "=@p0";
                ExecuteSQL(sSQL, ParseRowParameters());
            }
        }

        private void pbAlbumThumb_DragEnter(object sender, DragEventArgs e)
        {
            // As with the other picture boxes, only file drops are accepted for the album
            // thumbnail.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        #endregion
    }
}
