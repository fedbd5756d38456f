/*
 * Loads and checks music track and album details from the SQLite media database whose path is in
 * tbDBPath, places and names artwork image files, and moves video artwork that no database row
 * points to into backup folders. Each query opens the shared sqLiteConnection1 and closes it
 * again, so only one reader is open on it at a time. Where a second query must run while the first
 * is in use, a separate connection is built from it. GetArtistList fills alArtist and alArtistID,
 * and CheckArtistExists depends on them. Image clean-up runs from the button handler through
 * GetFileList and CleanUpImages to EntryExists (via GetDBObject) and BackupImage for each file.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SQLite;
using System.IO;
using System.Diagnostics;
using System.Collections;
using System.Data.Common;
using System.Xml.XPath;  
using Ini;

namespace NMJToolbox
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// The scale factor comes from the selected tab, but it is applied to the artwork boxes of
		/// all four tabs. Each box's base size is multiplied by that factor, and each box after the
		/// first in a row is placed 4 pixels to the right of the one before it.
		/// </summary>
		private void ResizeTabImages()
		{
			// Both factors scale the artwork boxes: dWidthAR by available width against a reference
			// width, dHeightAR by available height against 200. The smaller one wins, so the images
			// fit both ways.
			double dWidthAR, dHeightAR;
			switch (tabControl1.SelectedIndex)
			{
				case 0:
					// Video tabs leave 273 pixels of width for other controls, so a width of 896
					// gives (896-273)/623 = 1.0.
					dWidthAR = System.Convert.ToDouble(tpVideo.Width - 273) / 623.0;
					dHeightAR = (tpVideo.Height - 31);
					break;
				case 1:
					dWidthAR = System.Convert.ToDouble(tpVidEpisode.Width - 273) / 623.0;
					dHeightAR = (tpVidEpisode.Height - 31);
					break;
				case 2:
					// Music tabs measure their full width against 896.
					dWidthAR = System.Convert.ToDouble(tpMusicA.Width) / 896.0;
					dHeightAR = (tpMusicA.Height - 31);
					break;
				case 3:
					dWidthAR = System.Convert.ToDouble(tpMusicTrack.Width) / 896.0;
					dHeightAR = (tpMusicTrack.Height - 31);
					break;
				default:
					// Any other tab index leaves every size as it was.
					return;
			}
			dHeightAR = dHeightAR / 200;
			double dAR;
			// Example: tab 0 at 1519 by 331 gives a width factor of (1519-273)/623 = 2.0 and a
			// height factor of (331-31)/200 = 1.5, so dAR is 1.5.
			if (dWidthAR > dHeightAR) { dAR = dHeightAR; }
			else { dAR = dWidthAR; }
			// With dAR 1.5 the thumbnail becomes 270 by 186 pixels. Convert.ToInt32 rounds to the
			// nearest whole number, and halves go to the even one.
			pbThumb.Height = System.Convert.ToInt32(180 * dAR);
			pbThumb.Width = System.Convert.ToInt32(124 * dAR);
			pbPoster.Left = pbThumb.Left + pbThumb.Width + 4;
			pbPoster.Height =  System.Convert.ToInt32(185 * dAR);
			pbPoster.Width =  System.Convert.ToInt32(124 * dAR);
			pbWall.Left = pbPoster.Left + pbPoster.Width + 4;
			pbWall.Height = System.Convert.ToInt32(200 * dAR);
			pbWall.Width = System.Convert.ToInt32(355 * dAR);
			// The labels follow the new left edges of their boxes so they stay lined up with them.
			label1.Left = pbPoster.Left;
			label3.Left = pbWall.Left;
			pbEpisodeThumb.Height = System.Convert.ToInt32(185 * dAR);
			pbEpisodeThumb.Width =  System.Convert.ToInt32(124 * dAR);
			pbEpisodePost.Left = pbThumb.Left + pbThumb.Width + 4;
			pbEpisodePost.Height = System.Convert.ToInt32(205 * dAR);
			pbEpisodePost.Width =  System.Convert.ToInt32(145 * dAR);
			pbAlbumThumb.Height = System.Convert.ToInt32(150 * dAR);
			pbAlbumThumb.Width = System.Convert.ToInt32(150 * dAR);
			pbAlbumPost.Left = pbAlbumThumb.Left + pbAlbumThumb.Width + 4;
			pbAlbumPost.Height = System.Convert.ToInt32(200 * dAR);
			pbAlbumPost.Width = System.Convert.ToInt32(200 * dAR);
			label7.Left = pbAlbumPost.Left;
			label6.Left = pbEpisodePost.Left;
			
			pbTrackThumb.Height = System.Convert.ToInt32(150 * dAR);
			pbTrackThumb.Width = System.Convert.ToInt32(150 * dAR);
			pbTrackPost.Left = pbTrackThumb.Left + pbTrackThumb.Width + 4;
			pbTrackPost.Height = System.Convert.ToInt32(200 * dAR);
			pbTrackPost.Width = System.Convert.ToInt32(200 * dAR);
			label18.Left = pbTrackPost.Left;
		}
		
		// Create and read recordset for music attributes
		private void RetrieveMusicAttr()
		{
			if (tbDBPath.Text != "")			
			{
				SQLiteDataReader SQLReader = null;
				// The connection string is rebuilt from the path box on every call, so a changed
				// path takes effect here.
				sqLiteConnection1.ConnectionString = "data source=" + tbDBPath.Text;			
				SQLiteCommand SQLQuery = new SQLiteCommand("SELECT * FROM MUSIC_ATTR WHERE MUSIC_ID=@musicId");
				// The first selected grid cell is used as MUSIC_ID, so at least one cell must be
				// selected or SelectedCells[0] throws.
				SQLQuery.Parameters.AddWithValue("@musicId", dataGridView1.SelectedCells[0].Value.ToString());
				SQLQuery.Connection = sqLiteConnection1;			
				// Open is called before the try block, so a failure to open reaches the caller
				// rather than the message box.
				sqLiteConnection1.Open();
				try
				{
					toolStripStatusLabel1.Text = "Retrieving Track Details";					
					SQLReader = SQLQuery.ExecuteReader();
					// Each row is one attribute of the track. Rows with other TYPE values are
					// skipped, and a repeated type leaves the value of the last row read.
					while (SQLReader.Read())
					{
						// 3 = TYPE
						// 4 = VALUE
						switch (SQLReader.GetValue(3).ToString())
						{
							case "ARTIST":
								cboTrackArtist.Text = MakeUnsafe(SQLReader.GetValue(4).ToString());
								// sOrigTrackArtist keeps the artist exactly as loaded.
								sOrigTrackArtist = cboTrackArtist.Text; 
								break;
							case "GENRE":
								// The stored genre is shown as text, so one missing from the list
								// (new since the database was opened) is kept, not cleared.
								cboTrackGenre.Text = MakeUnsafe(SQLReader.GetValue(4).ToString());
								break;
							case "TRACK_POSITION":
								tbTrackNo.Text = MakeUnsafe(SQLReader.GetValue(4).ToString());
								break;
						}
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show (ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				finally
				{
					// The finally block releases the reader, the command and the connection
					// whether or not reading failed. Without it the next method could not open
					// sqLiteConnection1, which is shared.
					if (SQLReader != null) SQLReader.Dispose();
					SQLQuery.Dispose();
					sqLiteConnection1.Close();
				}
			
			// The album artist comes from a separate query, using the album id in the second
			// selected cell. Single quotes are doubled so an id like O'Brien becomes O''Brien and
			// stays inside the literal. LIMIT 1 picks one row when the album has several artists.
			DataTable MusicData = NMJCommon.GetTable("SELECT VALUE FROM MUSIC_ATTR WHERE TYPE='ARTIST'" + 
			                                         " AND MUSIC_ALBUM_ID='" + dataGridView1.SelectedCells[1].Value.ToString().Replace("'", "''") + "' LIMIT 1", tbDBPath.Text);
			if(MusicData.Rows.Count > 0)
			{
				tbAlbumArtist.Text = MusicData.Rows[0][0].ToString();
			}
			else
			{
				// The box is cleared when the album has no artist, so the value from an earlier
				// track does not remain.
				tbAlbumArtist.Text = "";
			}
		}
		}
		
		// Create and read recordset for music album attributes
		private void RetrieveAlbumAttr()
		{	
			if (tbDBPath.Text != "")
			{		
				// iRowCount counts the album's ARTIST rows.
				int iRowCount = 0;
				SQLiteDataReader SQLReader = null;
				SQLiteCommand SQLQuery = new SQLiteCommand("SELECT * FROM MUSIC_ATTR WHERE MUSIC_ALBUM_ID=@albumId");
				SQLQuery.Parameters.AddWithValue("@albumId", dataGridView1.SelectedCells[0].Value.ToString());
				// No connection string is set here; whatever sqLiteConnection1 already holds is
				// used.
				SQLQuery.Connection = sqLiteConnection1;			
				sqLiteConnection1.Open();
				try
				{
					toolStripStatusLabel1.Text = "Retrieving Album Details";
					// The colour is reset before reading, so red left from a previous album does
					// not carry over.
					cboArtistList.ForeColor = tbAlbumTitle.ForeColor;
					 
					SQLReader = SQLQuery.ExecuteReader();
					while (SQLReader.Read())
					{
						switch (SQLReader.GetValue(3).ToString())
						{
							case "ARTIST":
								// With several artists, the combo ends up showing the last row
								// read, and tbArtistID shows that row's person id from column 5.
								cboArtistList.Text = MakeUnsafe(SQLReader.GetValue(4).ToString());
								tbArtistID.Text = SQLReader.GetValue(5).ToString();
								iRowCount++;
								sOrigAlbumArtist = cboArtistList.Text;
								// Example: two ARTIST rows bring the count to 2, and the combo
								// turns red to flag the album.
								if(iRowCount > 1)
								{
									cboArtistList.ForeColor = Color.Red;
								}
								
								break;
							case "GENRE":
								// As for track genres, the stored genre is shown as text.
								cboAlbumGenre.Text = MakeUnsafe(SQLReader.GetValue(4).ToString());
								break;
						}
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show (ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				finally
				{
					if (SQLReader != null) SQLReader.Dispose();
					SQLQuery.Dispose();
					sqLiteConnection1.Close();
				}
		
		}
		}

		// Verify that a variable holds a valid integer
		// return false, else true
		private bool VerifyInteger(String sValue)
		{
			// Every character must be one of the ten digits, so "42" passes while "-4", "4.0" and
			// " 4" fail.
			bool bSuccess = true;
			String sNumbers = "1234567890";
			
			// Allow blank values
			if (sValue == "") return true;
			
			// The loop keeps going after the first failure, but bSuccess never returns to true.
			for (int iLoop = 0; iLoop < sValue.Length; iLoop++)
			{
				if (sNumbers.Contains(sValue.Substring(iLoop,1)) == false)
				{
					bSuccess = false;
				}
			}
			return bSuccess;
		}

		

		/// <summary>
		/// Cuts an album's ARTIST attribute rows down to one. It first reads their person ids from
		/// column 5, then deletes every row except the last one read, all inside one transaction.
		/// </summary>
		private void DeleteUpdateArtist(string sAlbumID, string sArtistID)
		{
			if (tbDBPath.Text != "")			
			{
				ArrayList alPersonID = new ArrayList();
				SQLiteDataReader SQLReader = null;
				sqLiteConnection1.ConnectionString = "data source=" + tbDBPath.Text;			
				SQLiteCommand SQLQuery = new SQLiteCommand("SELECT * FROM MUSIC_ATTR WHERE MUSIC_ALBUM_ID=@albumId AND TYPE='ARTIST'");
				SQLQuery.Parameters.AddWithValue("@albumId", sAlbumID);
				SQLQuery.Connection = sqLiteConnection1;			
				sqLiteConnection1.Open();
				try
				{
					toolStripStatusLabel1.Text = "Retrieving ARTIST records";					
					SQLReader = SQLQuery.ExecuteReader();
					while (SQLReader.Read())
					{
						// The ids keep the order in which they were read; the last one is the one
						// that survives.
						alPersonID.Add(SQLReader.GetValue(5).ToString());
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show (ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				finally
				{
					if (SQLReader != null) SQLReader.Dispose();
					SQLQuery.Dispose();
					sqLiteConnection1.Close();
				}

				toolStripStatusLabel1.Text = "";
			
			// Delete all except last person ID.			
				if (alArtistID.Count > 0)
				{
					sqLiteConnection1.Open();
					using (SQLiteTransaction mytransaction = this.sqLiteConnection1.BeginTransaction())
					{
						using (SQLiteCommand command = new SQLiteCommand(this.sqLiteConnection1))
						{							
							SQLiteParameter albumParameter = new SQLiteParameter();
							SQLiteParameter parameter = new SQLiteParameter();
							// The positional ? parameters are bound in the order they are added:
							// the album first, the person second.
							command.CommandText = "DELETE FROM MUSIC_ATTR WHERE MUSIC_ALBUM_ID = (?)" 
								+ " AND MUSIC_PERSON_ID = (?)";
							albumParameter.Value = sAlbumID;
							command.Parameters.Add(albumParameter);
							command.Parameters.Add(parameter);							
							// The loop stops one short of the end: ids [4, 7, 9] delete 4 and 7
							// and keep 9, and a single id deletes nothing.
							for(int i = 0; i < alPersonID.Count-1; i++)
							{
								// One prepared command is reused; only the person value changes
								// between runs.
								parameter.Value = alPersonID[i].ToString();
								command.ExecuteNonQuery();
							}
						}
						mytransaction.Commit();						
						sqLiteConnection1.Close();
					}
				}
			}
		}
		
		// Count number of tracks with the same album ID.
		private void CheckDupeTracks(string sAlbumID, string sTrackNo)
		{
			// iLoopCount counts tracks whose position matches, and sTracks collects their titles
			// separated by newlines.
			int iLoopCount = 0;
			string sTitle, sTracks = "";

		
			if (tbDBPath.Text != "")			
			{
				ArrayList alMusicID = new ArrayList();
				ArrayList alMusicTitle = new ArrayList();
				SQLiteDataReader SQLReader = null;
				SQLiteCommand SQLQuery = new SQLiteCommand("SELECT * FROM MUSIC WHERE MUSIC_ALBUM_ID=@albumId");
				SQLQuery.Parameters.AddWithValue("@albumId", sAlbumID);
				SQLQuery.Connection = sqLiteConnection1;			
				sqLiteConnection1.Open();
				try
				{
					SQLReader = SQLQuery.ExecuteReader();
					while (SQLReader.Read())
					{
						// Column 0 is the music id and column 2 the title; the same index in both
						// lists refers to the same track.
						alMusicID.Add(SQLReader.GetValue(0).ToString());
						alMusicTitle.Add(SQLReader.GetValue(2).ToString());
					}
					// The first reader and sqLiteConnection1 are closed here, before the checks
					// for each track run on their own connection.
					SQLReader.Dispose();
					SQLQuery.Dispose();
					sqLiteConnection1.Close();

					// Now loop through music ids to check the music_attr
					if(alMusicID.Count > 1)
					{
						// The second connection is built from sqLiteConnection1's settings and is
						// opened once for all the per-track lookups.
						SQLiteConnection SQLConn2 = new SQLiteConnection(sqLiteConnection1);
						SQLConn2.Open();
						SQLiteCommand SQLQuery2 = new SQLiteCommand(SQLConn2);
						
						for(int j = 0; j < alMusicID.Count; j++)
						{
							SQLQuery2.CommandText = "SELECT VALUE FROM MUSIC_ATTR WHERE MUSIC_ID=@musicId" 
								+ " AND TYPE='TRACK_POSITION' AND VALUE = @trackNo";
							// The parameters are cleared on each pass, so the reused command holds
							// only the current track's two values.
							SQLQuery2.Parameters.Clear();
							SQLQuery2.Parameters.AddWithValue("@musicId", alMusicID[j].ToString());
							SQLQuery2.Parameters.AddWithValue("@trackNo", sTrackNo);
							try
							{
							object result = SQLQuery2.ExecuteScalar();
							// ExecuteScalar returns null when the track has no matching
							// TRACK_POSITION row. The value must also equal tbTrackNo.Text, so a
							// match counts only when sTrackNo agrees with that box.
							if (result != null && result.ToString() == tbTrackNo.Text)
							{
								iLoopCount++;
								sTitle = alMusicTitle[j].ToString()  ;								
								sTitle = MakeUnsafe(sTitle);
								sTracks = sTracks + "\n" + sTitle;
							}
							}
							catch (Exception exc1)
							{
								// A failed lookup throws away the titles gathered so far, and the
								// loop carries on with the next track.
								sTracks = "";
								MessageBox.Show ("A problem occurred whilst checking track numbers:\n" + exc1.Message, "Error Checking Track", MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
						}
						
						SQLQuery2.Dispose();
						SQLConn2.Close();
					
					// The edited track matches itself, so the warning needs at least two matches.
					// Example: positions 3, 3 and 5 checked against "3" list two titles.
					if (sTracks != "" && iLoopCount > 1) 
					{ sTracks = "Tracks:\n" + sTracks 
						+ "\n\nHave the same track number (" + tbTrackNo.Text + ").\nPlease review."; 
						MessageBox.Show (sTracks, "Mulitple Tracks Found", 
						                 MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}	
				}
			}
				catch (Exception ex)
				{
					MessageBox.Show (ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				finally
				{
					// Closing here also covers the case where the second phase threw before
					// reaching its own Close.
					if (SQLQuery != null) SQLQuery.Dispose();
					if (sqLiteConnection1 != null) sqLiteConnection1.Close();
				}
		}
		}
		
		private void txtSearch_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter arrives as '\r'. Focus moves to the forward search button, and its click
			// handler then runs as if the button had been clicked.
			if (e.KeyChar == '\r')
			{
				btSearchFwd.Focus();
				btSearchFwd_Click(this,new EventArgs());
			}
		}

		
		
		
		/// <summary>
		/// Rebuilds the parallel artist name and id lists from MUSIC_PERSON, where column 0 is the
		/// id and column 1 the name, and adds each name to both artist combos.
		/// </summary>
		private void GetArtistList()
		{
			SQLiteDataReader SQLReader = null;
				SQLiteCommand SQLQuery = new SQLiteCommand("SELECT * FROM MUSIC_PERSON");			
				SQLQuery.Connection = sqLiteConnection1;			
				sqLiteConnection1.Open();
				
				try
				{
					// The album artist combo and both lists are emptied first, so a reload does
					// not add the same entries twice.
					cboArtistList.Items.Clear();
					alArtist.Clear();
					alArtistID.Clear();
					SQLReader = SQLQuery.ExecuteReader();
					while (SQLReader.Read())
					{
						// The artist and ID lists hold this database's artists only; matching index
						// positions pair each name with its ID.
						alArtist.Add(SQLReader.GetValue(1).ToString());
						alArtistID.Add(SQLReader.GetValue(0).ToString());
						cboArtistList.Items.Add(SQLReader.GetValue(1).ToString());
						cboTrackArtist.Items.Add(SQLReader.GetValue(1).ToString());
					}
					
				}
				
				catch (Exception ex)
				{
					// On a read error the lists keep the rows read before it.
					MessageBox.Show (ex.Message, "Error reading Artists", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				
				// The cleanup runs on both paths, because the catch block does not rethrow.
				SQLQuery.Dispose();
				if (SQLReader != null) SQLReader.Dispose();
				sqLiteConnection1.Close();
		}
		
		// Drop down lists of columns
		private void SetSearchCombo()
		{	
			// Items are added in column collection order, so an item's index equals that column's
			// index.
			cboSearchColumn.Items.Clear();
			for(int	iLoop = 0; iLoop < dataGridView1.ColumnCount; iLoop++)
			{
				cboSearchColumn.Items.Add(dataGridView1.Columns[iLoop].HeaderText);
			}
			// Tab 3 defaults to the third column and the other tabs to the second. The grid needs
			// that many columns, or setting SelectedIndex throws ArgumentOutOfRangeException.
			if (tabControl1.SelectedIndex == 3)
			{
				cboSearchColumn.SelectedIndex = 2;
			}
			else
			{
				cboSearchColumn.SelectedIndex = 1;
			}
				
		}
		
		// Check if the item exists in the array
		private string CheckArtistExists(string sArtistText)
		{
			// The comparison is exact and case-sensitive, so "abba" does not match "ABBA". Only
			// the first match is offered.
			for (int i=0; i < alArtist.Count; i++)
			{
				if (alArtist[i].ToString() == sArtistText)
				{
					DialogResult result = MessageBox.Show("Existing artist found:\n\n" + 
					                                      alArtist[i].ToString() + " ID: " + 
					                                      alArtistID[i].ToString() + 
					                                      "\nDo you wish to use the existing record?", "Use existing artist?", 
					                                      MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					// Yes returns the id at the same index in alArtistID. No and a missing match
					// both return "", so a caller cannot tell them apart.
					if (result == DialogResult.Yes)
					{ return alArtistID[i].ToString(); }
					else { return ""; }
				}
			}
			return "";
		}

		
		/// <summary>
		/// Runs one statement on its own connection built from sqLiteConnection1 and returns what
		/// ExecuteScalar gives: the first column of the first row, or null when there are no rows.
		/// It also returns null when the path or the statement is empty, or after an error has been
		/// shown.
		/// </summary>
		private object GetDBObject(string SQLStatement)
		{
			object result = null;
			if (tbDBPath.Text != "" && SQLStatement != "")
			{					
			SQLiteConnection SQLConn2 = new SQLiteConnection(sqLiteConnection1);
				SQLConn2.Open();
				SQLiteCommand SQLQuery2 = new SQLiteCommand(SQLConn2);
				SQLQuery2.CommandText = SQLStatement;
				try 
				{  result = SQLQuery2.ExecuteScalar();}
					
				catch (Exception e) 
				{ MessageBox.Show(e.ToString(),"Error retrieving plot.",MessageBoxButtons.OK,MessageBoxIcon.Error);}
				finally 
				{ SQLQuery2.Dispose();
				SQLConn2.Close();}
			}
			return result;	
		}
		
		
		private void btPlayEpisode_Click(object sender, EventArgs e)
		{
			// Cell 4 holds the episode's relative path with forward slashes. Example: drive "E:\"
			// with "TV/Show/ep1.avi" gives "E:\TV\Show\ep1.avi".
			string aPath = cboActualDrive.Text + dataGridView1.SelectedCells[4].Value.ToString();
			aPath = aPath.Replace("/", "\\");
			if (File.Exists(aPath))
			{
				// Process.Start opens the file with the program associated with it; a
				// Win32Exception, such as when no program is associated, is ignored.
				try { Process.Start(Path.GetFullPath(aPath)); } catch (Win32Exception) { }
			}
			else
			{
				// When the drive path has no file, the same relative path is tried under sPath
				// before an error is shown.
				aPath = sPath + "\\" + dataGridView1.SelectedCells[4].Value.ToString();
				aPath = aPath.Replace("/", "\\");
				if (File.Exists(aPath))
				{ try { Process.Start(Path.GetFullPath(aPath)); } catch (Win32Exception) { } }
				else
				{ MessageBox.Show("The video to be played cannot be found.\n" + aPath, "Playback Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);}
			}
		}
		
		/// <summary>
		/// Returns true only for a database whose version has major number 1 and minor number 8.
		/// </summary>
		private bool CheckDBVersion()
		{
			string SQLStatement = "SELECT VERSION FROM DB_VERSION";
			object result = NMJCommon.GetDBObject(SQLStatement, tbDBPath.Text); 
			string sVersion = result.ToString();
			
			int iMajor = Convert.ToInt16(sVersion.Substring(0,1));
			// Only the text between the first and second dots is kept, so "1.8" with no third part
			// still gives 8.
			int iMinor = Convert.ToInt16(sVersion.Substring(sVersion.IndexOf(".")+1).Split('.')[0]);
			
			// Only the first character of the version string is taken as the major number, and the
			// number after the first '.' as the minor number, so "1.8.0" gives 1 and 8, and "1.10.0"
			// 1 and 10. Any minor other than 8 is rejected, either as too old or as a newer major line.
			if ((iMajor < 1) || ((iMajor == 1) && (iMinor < 8)))
			{
				MessageBox.Show("Your DB version (" + sVersion + ") is lower than the minimum\n"
				                + "version (1.8.0) that this version of NMJToolbox\n"
				                + " requires.\n"
				                + "Please update the firmware on your PopcornHour.", "Warning", 
				                MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			else if ((iMajor > 1) || ((iMajor >= 1) && (iMinor > 8)))
			{
				MessageBox.Show("Your DB version (" + sVersion + ") is Version2 of the NMJ.  You need to use NMJToobox2 on these databases.\n"
				                + "Please download NMJToolbox2 from the website http://downloads.example", "Warning", 
				                MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			else
			{
				return true;
			}
			
		}

		
		/// <summary>
		/// Returns a path to save an image to, creating the folder it is in first. An existing file
		/// is replaced only when overwriting is allowed and the file is not read-only. Otherwise a
		/// time stamp goes before ".jpg": at 14:30:05.123, "cover.jpg" becomes
		/// "cover143005123.jpg".
		/// </summary>
		private string GetImageName(string sImagePath)
		{
			// Import exisitng filename and check if it exists in the directory
			// if so, then append a timestamp to the filename
		
			string tPath = sImagePath;

			// Check that destination directory for the image exists.
			if (!Directory.Exists(sImagePath.Substring(0,sImagePath.LastIndexOf("\\"))))
			{ Directory.CreateDirectory(sImagePath.Substring(0,sImagePath.LastIndexOf("\\"))); }

			 // Each new name is built from sImagePath, not from the previous try, so the loop
			 // keeps taking new time stamps until a free name is found. Any exception returns
			 // sImagePath unchanged; a path without a lowercase ".jpg" makes Substring throw, for
			 // example.
			 try
			 {
				 // Check Overwrite flag and if unchecked, loop through images, appending
				 // a date / time stamp until the filename is unique
				 // If it's checked then check that the file doesn't exist or if it does
				 // then check it's not read-only - if it is then append a timestamp.
				while(((chkOverwriteImage.Checked == false) && (File.Exists(tPath)))
				      || ((chkOverwriteImage.Checked == true) && (File.Exists(tPath)) 
				      && ((File.GetAttributes(tPath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)))
				{	tPath = sImagePath.Substring(0,sImagePath.LastIndexOf(".jpg")) + DateTime.Now.ToString("HHmmssfff") + ".jpg";}
			 }
			catch (Exception excep)
			{ MessageBox.Show(excep.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			return sImagePath;}
			// Example: when "...\poster\a.jpg" does not exist yet, it is returned as it is.
			return tPath;
		}
		
		/// <summary>
		/// Returns only the file name for an image, taken either from the dropped file or from the
		/// grid cell at iColumn.
		/// </summary>
		private string ExtractImageName(int iColumn, string[] filenames)
		{
			string tPath;
		// when the image in the database is blank, or the "use original" checkbox is checked, 
					// then use the image path, else use the image from the field.
					if ((dataGridView1.SelectedCells[iColumn].Value.ToString() == "" )
					    || (chkOrigImageName.Checked == true))
					{
						// The name is the part after the last backslash or slash of the first dropped
						// file; a stored database value is cut after its last forward slash instead.
						tPath = filenames[0].Substring(filenames[0].LastIndexOfAny(new char[] { '\\', '/' })+1);
					}
					else
					{
						// Example: "nmj_database/media/video/poster/abc.jpg" in the cell gives
						// "abc.jpg".
						tPath = dataGridView1.SelectedCells[iColumn].Value.ToString().Substring(dataGridView1.SelectedCells[iColumn].Value.ToString().LastIndexOf("/")+1);
					}
			return tPath;		
		}
		
		/// <summary>
		/// Turns a full Windows path into the form stored in the database, with forward slashes.
		/// </summary>
		private string GetDBImagePath(string sImagePath, string sImageName)
		{
			string dbPath;
			
			if (cboDestination.SelectedIndex==0)
			{
				// For the media folder destination the stored path starts at "nmj_database\media".
				// Otherwise the drive root in the Actual NMT Drive box, such as "E:\", is dropped.
				dbPath = sImagePath.Substring(sImagePath.IndexOf("nmj_database\\media"));
			}
			else
			{
				dbPath = sImagePath.Substring(cboActualDrive.Text.Length);
			}
			// Example: "D:\share\nmj_database\media\video\poster\a.jpg" becomes
			// "nmj_database/media/video/poster/a.jpg", and with drive "E:\" the path
			// "E:\Movies\a.jpg" becomes "Movies/a.jpg".
			dbPath = dbPath.Replace("\\","/");
			return dbPath;
		}
		
		/// <summary>
		/// Picks the folder a new image is saved to: the media tree for the section and image type,
		/// or else the folder of the selected item's media file on the drive.
		/// </summary>
		private string GetSaveImagePath(int iColumn, string sSection, string sImageType)
		{
			string newPath = "";
			if (cboDestination.SelectedIndex==0)
			{
				newPath = sMediaPath + "media\\" + sSection + "\\" + sImageType + "\\";
			}
			else
			{
				switch(tabControl1.SelectedIndex)
				{
					case 0:
						newPath = GetVideoLocation();
						// The path is kept up to and including its last '/'.
						// "Movies/Film/film.avi" with drive "E:\" gives "E:\Movies\Film\", and a
						// path with no '/' leaves just the drive.
						newPath = cboActualDrive.Text + newPath.Substring(0,(newPath.LastIndexOf("/")+1));
						break;
					case 1:
						newPath = dataGridView1.SelectedCells[4].Value.ToString();
						newPath = cboActualDrive.Text + newPath.Substring(0,(newPath.LastIndexOf("/")+1));
						break;
					case 2:
						newPath = GetAlbumLocation();
						newPath = cboActualDrive.Text + newPath.Substring(0,(newPath.LastIndexOf("/")+1));
						break;
					case 3:
						newPath = dataGridView1.SelectedCells[4].Value.ToString();
						newPath = cboActualDrive.Text + newPath.Substring(0,(newPath.LastIndexOf("/")+1));
						break;
				}
			}
			// A tab index outside 0 to 3 leaves newPath as "", which is returned as it is.
			return newPath.Replace("/","\\");
			
		}
		
		
		void btCleanVideoImages_Click(object sender, EventArgs e)
		{
			if (tbDBPath.Text != "")
			{
				// The tabs are disabled while files are checked and moved, and enabled again at
				// the end.
				tabControl1.Enabled = false;
				ArrayList alFileList;
				switch (cboCleanVideo.SelectedIndex)
				{
					case 0:
						// All Images
						toolStripStatusLabel1.Text = "Processing POSTERS";
						// DoEvents lets the status label repaint before each long pass starts.
						Application.DoEvents();
						alFileList = GetFileList("video", "poster");
						CleanUpImages(alFileList, "video", "poster");
						toolStripStatusLabel1.Text = "Processing THUMBNAILS";
						Application.DoEvents();
						alFileList = GetFileList("video", "thumbnail");
						CleanUpImages(alFileList, "video", "thumbnail");
						toolStripStatusLabel1.Text = "Processing WALLPAPERS";
						Application.DoEvents();
						alFileList = GetFileList("video", "wallpaper");
						CleanUpImages(alFileList, "video", "wallpaper");
						toolStripStatusLabel1.Text = "";
						break;
					case 1:	// Posters
						alFileList = GetFileList("video","poster");
						CleanUpImages(alFileList, "video", "poster");
						break;
					case 2:
						alFileList = GetFileList("video","thumbnail");
						CleanUpImages(alFileList, "video", "thumbnail");
						break;
					case 3:
						alFileList = GetFileList("video","wallpaper");
						CleanUpImages(alFileList, "video", "wallpaper");
						break;
				}
				MessageBox.Show("Image clean up complete.");
				ProgressBar1.Hide();
				tabControl1.Enabled = true;
			}
		}
		
		private ArrayList GetFileList(string sSection, string sType)
		{
			ArrayList FilePath = new ArrayList();	
			
			// Example: "D:\share\nmj_database\media.db" gives the folder
			// "D:\share\nmj_database\media\".
			string sMediaFolder = (tbDBPath.Text).Substring(0,(tbDBPath.Text).LastIndexOf("\\media.db"));
			sMediaFolder = sMediaFolder + "\\media\\";
			if (sSection != "" && sType != "" && tbDBPath.Text != "")
			{
				DirectoryInfo dir = new DirectoryInfo(sMediaFolder + "\\" + sSection + "\\" + sType);
				// A missing folder shows a message and returns an empty list.
				if (Directory.Exists(dir.ToString()))
				{
					FileInfo[] filenames = dir.GetFiles("*.jpg");
					
					foreach (FileInfo f in filenames)
			        {
				        FilePath.Add(f.Directory + "\\" + f.Name);
			        }
				}
				else
				{
					MessageBox.Show("Directory " + dir.ToString() + " does not exist.");
				}
			}
			return FilePath;
		}

		private void CleanUpImages(ArrayList alFileList, string sSection, string sType)
		{
			// The bar's maximum is the number of files, and its value is set to the count
			// processed after each file.
			ProgressBar1.Maximum = alFileList.Count;
			ProgressBar1.Step = 10;
			ProgressBar1.Show();
			int iLoop = 0;
			string sDBField = "";
			string sDBEntry = "";
			bool bAction;
			
			// For each file in the folder, check it's in the table
			// If it is not found then move the file to a backup folder.
			foreach (string sFilepath in alFileList)
			{
				// Example: "D:\share\nmj_database\media\video\poster\abc.jpg" becomes
				// "nmj_database/media/video/poster/abc.jpg", the form the tables store.
				sDBEntry = sFilepath.Substring(sFilepath.IndexOf("nmj_database"));
				sDBEntry = sDBEntry.Replace("\\", "/");
				if (sSection == "video")
				{
					switch (sType)
					{
						case "poster":
							sDBField = "DETAIL_POSTER";
							break;
						case "thumbnail":
							sDBField = "THUMBNAIL";
							break;
						case "wallpaper":
							sDBField = "WALLPAPER";
							break;
						default:
							MessageBox.Show("An error has occurred in the image check.\nProcess aborted.", "Image Check Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
					}
					bAction = false;
				
					// Search Show and video Tables
					if (EntryExists("SHOW", sDBField, sDBEntry))
						bAction = true;
				
					// VIDEO is searched only when SHOW has no row that points to the file.
					if (!bAction && EntryExists("VIDEO", sDBField, sDBEntry))
						bAction = true;
				
					// Backup
					if (bAction == false) { if (!BackupImage(sFilepath)) { return;} }
				}
				iLoop++;
				ProgressBar1.Value = iLoop;
			}
		}
		
		private bool EntryExists(string sTable, string sField, string sDBEntry)
		{
			bool bExists = false;
			string sSQLStatement;
			object result;
			
			// The table and field names are inserted without quotes, so they must be plain
			// identifiers; only the value is quoted, with its single quotes doubled.
			sSQLStatement = "SELECT * FROM " + sTable + " WHERE " + sField + "='" + sDBEntry.Replace("'", "''") + "' LIMIT 1";
							   	
				result = this.GetDBObject(sSQLStatement);
				// A row whose first column is NULL also counts, because ExecuteScalar then returns
				// DBNull.Value rather than null.
				if (result != null)
				{
					bExists = true;
				}
			return bExists;
		}
		
		private bool BackupImage(string sFilepath)
		{
			string sBackupLocation, sNewFile;
			// Example: "...\poster\abc.jpg" moves to "...\poster\backup\abc.jpg".
			sBackupLocation = sFilepath.Substring(0,sFilepath.LastIndexOf("\\")) + "\\backup";
			sNewFile = sBackupLocation + sFilepath.Substring(sFilepath.LastIndexOf("\\"));
			
		    try
		    {
		        // Determine whether the directory exists.			
		        if (!Directory.Exists(sBackupLocation))
		        {
		            Directory.CreateDirectory(sBackupLocation) ;
		        }
			
				// File.Move throws if the destination exists, so an older backup of the same name
				// is deleted first.
				if (File.Exists(sNewFile))
				{
					File.Delete(sNewFile);
				}
				File.Move(sFilepath, sNewFile);
				// The source still being there after the move is treated as a failure and stops
				// the caller.
				if (File.Exists(sFilepath))
				{
					MessageBox.Show("The original file:\n" +  sFilepath + "\nhas not been moved.  Check it is not read only.\nProcess aborted.");
					return false;
				}
		    }
		    catch (Exception excep)
		    {
		        // The full exception also goes to the console, while the message box shows only
		        // its message.
		        Console.WriteLine("The process failed: {0}", excep.ToString());
				MessageBox.Show("The process failed:\n" + excep.Message + "\nProcess aborted.");
				return false;
		    }
		    return true;
		}
		
		/// <summary>
		/// Builds a donation page address from fixed query values and opens it with the shell's
		/// default handler; a Win32Exception is ignored.
		/// </summary>
		void button1_Click_1(object sender, EventArgs e)
		{
			string Command="";
			string business = "donations@author.example";
			string item_name="Donation";
			string lc = "UK";
			string cur = "GBP";
			Command+= "https://www.paypal.com/cgi-bin/webscr?cmd=_donations&business=";
			Command+= business;
			Command+="&lc=";
			Command+= lc;
			Command+="&item_name=";
			Command+= item_name;
			Command+="&currency_code=";
			Command+= cur;
			Command+="&bn=PP%2dDonationsBF";
			try { Process.Start(Command); } catch (Win32Exception) { }
		}
		
		private void ReadGenres()
		{
			// The current filter text is saved so the selection can be restored once the list is
			// rebuilt.
			string Genre = cboGenreFilter.Text;
			
			cboGenreFilter.Items.Clear();
			cboAlbumGenre.Items.Clear();
			
			// The two fixed entries come first, so index 0 is always "All".
			cboGenreFilter.Items.Add("All");
			cboGenreFilter.Items.Add("No Genre");
			
			SQLiteDataReader rdr = null;
				SQLiteCommand cmd = new SQLiteCommand("SELECT DISTINCT GENRE FROM VIDEO_GENRE");			
				cmd.Connection = sqLiteConnection1;			
				sqLiteConnection1.Open();
				rdr = cmd.ExecuteReader();
				while (rdr.Read())
				{
					cboGenreFilter.Items.Add(rdr.GetValue(0).ToString());
				}
				// The reader is disposed before the connection is closed.
				rdr.Dispose();
				cmd.Dispose();
				sqLiteConnection1.Close();
				// FindString returns the first item that starts with the text, ignoring case, or
				// -1 when it is gone, which clears the selection. Changing SelectedIndex raises
				// SelectedIndexChanged, and that refreshes the view.
				if (Genre != "")
				{ cboGenreFilter.SelectedIndex = cboGenreFilter.FindString(Genre); }
				else
				{cboGenreFilter.SelectedIndex = 0;}
			
			// Music genres go into both the track and the album genre combos.
			DataTable MusicData = NMJCommon.GetTable("SELECT DISTINCT VALUE FROM MUSIC_ATTR WHERE TYPE='GENRE';", tbDBPath.Text);
			foreach (DataRow MusicRow in MusicData.Rows)
			{
			cboTrackGenre.Items.Add(MusicRow["VALUE"].ToString());
			cboAlbumGenre.Items.Add(MusicRow["VALUE"].ToString());
			}
		}
		
		/// <summary>
		/// Every change of the genre filter, including one made by ReadGenres, reloads the grid.
		/// </summary>
		void cboGenreFilter_SelectedIndexChanged(object sender, EventArgs e)
		{
			RefreshDataView();
		}
		
	}
}
