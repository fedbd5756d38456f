/*
 * Main window of a desktop editor for an SQLite media database: it opens a chosen media.db file,
 * shows one table at a time in a grid and shows the images that the selected row points to. The
 * selected tab sets sDBSection, the table that RefreshDataView queries. The refresh rebuilds the
 * grid from scratch and then calls UpdateSelected, which picks per-tab column indexes for
 * thumbnail, poster and wallpaper and calls the display methods. Stored image paths become local
 * paths under sPath, which ParseDBName sets, or under the drive letter in cboActualDrive. Shows
 * and episodes share sSelectedID, and albums and tracks share sSelectedAlbum, so a tab switch can
 * jump back to the matching row.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Data.SQLite;
using System.Collections;
using System.Threading;
using System.Reflection;
using System.Security.Cryptography;

using System.Drawing.Imaging;
namespace NMJToolbox
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Name of the table the grid shows, set from the tab index; an empty string on the
		/// utilities tab makes RefreshDataView and the tab handler skip the query.
		/// </summary>
		public string sDBSection;
		public string sPath;//the directory path from the drive letter to the nmj_database root
		public string sMediaPath;//the directory path to the media.db
		public string sDBName;//part of the reference path to the media.db
		/// <summary>
		/// Grid column indexes of the thumbnail, wallpaper and poster paths for the current tab,
		/// chosen in UpdateSelected; -1 marks a tab that has no such column.
		/// </summary>
		private int iThumbCol;
		private int iWallCol;
		private int iPosterCol;
		/// <summary>
		/// Set to video or music on the four data tabs and emptied otherwise; DisplayThumb and
		/// DisplayWall do nothing while it is empty.
		/// </summary>
		private string sPicsection;
		private string sOrigAlbumArtist;
		private string sOrigTrackArtist;
		private bool bEpisodePlotExists;
		private bool bShowPlotExists;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btRefresh;
		private SQLiteConnection sqLiteConnection1;
		private System.Windows.Forms.TextBox tbDBPath;
		private System.Windows.Forms.Button btDBBrowse;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.PictureBox pbThumb;
		private System.Windows.Forms.PictureBox pbPoster;
		private System.Windows.Forms.PictureBox pbWall;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.TrackBar trkQuality;
		private System.Windows.Forms.Label lblQuality;
		private System.Windows.Forms.Button btEditVideo;
		public System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button btSearchBack;
		private System.Windows.Forms.TextBox txtSearch;
		private System.Windows.Forms.Button btSearchFwd;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tpVideo;
		private System.Windows.Forms.TabPage tpMusicA;
		private System.Windows.Forms.TabPage tpVidEpisode;
		private System.Windows.Forms.TabPage tpMusicTrack;
		private System.Windows.Forms.CheckBox chkOrigImageName;
		private System.Windows.Forms.Button btDelete;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.PictureBox pbEpisodePost;
		private System.Windows.Forms.PictureBox pbAlbumThumb;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.PictureBox pbAlbumPost;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.PictureBox pbEpisodeThumb;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox tbAlbumLanguage;
		private System.Windows.Forms.TextBox tbAlbumSearch;
		private System.Windows.Forms.TextBox tbAlbumTitle;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.DateTimePicker dtAlbumRelDate;
		private System.Windows.Forms.Button btUpdateAlbum;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.PictureBox pbTrackPost;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button btUpdateTrack;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox tbTrackSearch;
		private System.Windows.Forms.TextBox tbTrackTitle;
		private System.Windows.Forms.PictureBox pbTrackThumb;
		private System.Windows.Forms.Button btnForum;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.TextBox txtPlot;
		private System.Windows.Forms.Button btUpdatePlot;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.ComboBox cboDestination;
		private System.Windows.Forms.ComboBox cboActualDrive;
		private System.Windows.Forms.Label lblActualDrive;
		private System.Windows.Forms.CheckBox chkAspect;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.TextBox txtShowSynopsis;
		private System.Windows.Forms.Button btUpdShowSynopsis;
		
		/// <summary>
		/// Show ID kept across the show and episode tabs so a tab switch can jump to the same show.
		/// On the show tab it comes from column 0 and on the episode tab from column 19, which are
		/// both SHOW_ID in the fixed column lists of RefreshDataView.
		/// </summary>
		private string sSelectedID = "1";
		/// <summary>
		/// Album ID kept across the album and track tabs in the same way, read from column 0 of the
		/// album grid or column 1 of the track grid.
		/// </summary>
		private string sSelectedAlbum = "";
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TextBox tbTrackNo;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.TextBox tbArtistID;
		private System.Windows.Forms.ComboBox cboArtistList;
		private System.Collections.ArrayList alArtist = new ArrayList();
		private System.Collections.ArrayList alArtistID = new ArrayList();
		private System.Windows.Forms.ComboBox cboTrackArtist;
		private System.Windows.Forms.ComboBox cboSearchColumn;
		private System.Windows.Forms.Button btPlayEpisode;
		private System.Windows.Forms.CheckBox chkDisableResize;
		private System.Windows.Forms.CheckBox chkOverwriteImage;
		private System.Windows.Forms.TabPage tpUtilities;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox cboCleanVideo;
		private System.Windows.Forms.Button btCleanVideoImages;
		private System.Windows.Forms.Button btPaypal;
		private System.Windows.Forms.ComboBox cboGenreFilter;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.GroupBox gbGenreEdit;
		private System.Windows.Forms.Button btBulkGenreEdit;
		private System.Windows.Forms.GroupBox gbPlayVideo;
		private System.Windows.Forms.ProgressBar ProgressBar1;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Button btBulkMovieDBUpdate;
		private System.Windows.Forms.Button btNewVideo;
		private System.Windows.Forms.Button btAddMedia;
		/// <summary>
		/// Result of MediaInfoCheck, taken once in the constructor.
		/// </summary>
		private bool blMIOK;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.Button btRebuildIndex;
		private System.Windows.Forms.Button btTMDBPics;
		private System.Windows.Forms.ComboBox cboAlbumGenre;
		private System.Windows.Forms.ComboBox cboTrackGenre;
		/// <summary>
		/// True only while tabControl1_SelectedIndexChanged runs. The refresh it starts calls
		/// UpdateSelected, and this flag stops that call from overwriting the remembered IDs with
		/// the first row of the new grid before JumpTo uses them.
		/// </summary>
		private bool blChangingTabs;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.Button btRebuildMusicIndex;
		private System.Windows.Forms.TextBox tbAlbumArtist;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Button btCheckIntegrity;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.Button btVacuum;
		private System.Windows.Forms.GroupBox groupBox11;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.GroupBox groupBox12;
		private System.Windows.Forms.Button btScan;
		
		/// <summary>
		/// Builds the form, wires the image drop targets, restores saved options through NMJCommon
		/// and, if a last database path was stored and the user agrees, loads it, all while a
		/// splash form is on screen.
		/// </summary>
		public frmMain()
		{
			InitializeComponent();
			string sEmpty = "";
			StartPosition = FormStartPosition.CenterScreen;
			frmSplash splash = new frmSplash();
			splash.StartPosition = FormStartPosition.CenterScreen;
			splash.Show();
			tabControl1.SelectedIndex = 0;
			
			//Drag and drop targets for images
			pbThumb.AllowDrop = true;
			pbThumb.DragDrop += new DragEventHandler(pbThumb_DragDrop);
			pbThumb.DragEnter += new DragEventHandler(pbThumb_DragEnter);
			pbPoster.AllowDrop = true;
			pbPoster.DragDrop += new DragEventHandler(pbPoster_DragDrop);
			pbPoster.DragEnter += new DragEventHandler(pbPoster_DragEnter);
			pbWall.AllowDrop = true;
			pbWall.DragDrop += new DragEventHandler(pbWall_DragDrop);
			pbWall.DragEnter += new DragEventHandler(pbWall_DragEnter);
			pbAlbumPost.AllowDrop = true;
			pbAlbumPost.DragDrop += new DragEventHandler(pbAlbumPost_DragDrop);
			pbAlbumPost.DragEnter += new DragEventHandler(pbAlbumPost_DragEnter);
			pbAlbumThumb.AllowDrop = true;
			pbAlbumThumb.DragDrop += new DragEventHandler(pbAlbumThumb_DragDrop);
			pbAlbumThumb.DragEnter += new DragEventHandler(pbAlbumThumb_DragEnter);
			pbEpisodeThumb.AllowDrop = true;
			pbEpisodeThumb.DragDrop += new DragEventHandler(pbEpisodeThumb_DragDrop);
			pbEpisodeThumb.DragEnter += new DragEventHandler(pbEpisodeThumb_DragEnter);
			pbEpisodePost.AllowDrop = true;
			pbEpisodePost.DragDrop += new DragEventHandler(pbEpisodePost_DragDrop);
			pbEpisodePost.DragEnter += new DragEventHandler(pbEpisodePost_DragEnter);
			pbTrackPost.AllowDrop = true;
			pbTrackPost.DragDrop += new DragEventHandler(pbTrackPost_DragDrop);
			pbTrackPost.DragEnter += new DragEventHandler(pbTrackPost_DragEnter);
			pbTrackThumb.AllowDrop = true;
			pbTrackThumb.DragDrop += new DragEventHandler(pbTrackThumb_DragDrop);
			pbTrackThumb.DragEnter += new DragEventHandler(pbTrackThumb_DragEnter);
			
			// LoadParam runs before every GetParam read that follows.
			NMJCommon.LoadParam();
			cboDestination.SelectedIndex = 0;
			string sQuality = NMJCommon.GetParam("ImageQuality", sEmpty);
			// The saved quality is applied only when it is a number from 0 to 100; an empty value
			// keeps the trackbar's designer value, and the && order keeps Convert from running on
			// an empty string.
			if (sQuality != "" && Convert.ToInt32(sQuality) >= 0 && Convert.ToInt32(sQuality) <= 100)
			{
				trkQuality.Value = Convert.ToInt32(sQuality);
			}
			lblQuality.Text = "Image quality: " + trkQuality.Value.ToString() + "%";
			// Starts on the show table to match tab 0, selected above.
			sDBSection = "SHOW";
			toolStripStatusLabel1.Text = "";
			
			Assembly asmThis = Assembly.GetExecutingAssembly();
			AssemblyName asmName = asmThis.GetName();
			this.Text = "NMJ Toolbox [" + asmName.Version.ToString() + "] - http://media-tools.example";
			
			// Fills the drive choice that DisplayThumb and DisplayWall put in front of stored
			// image paths which do not contain nmj_database.
			cboActualDrive.Items.AddRange(GetAvailableDriveLetters());
			btUpdateAlbum.Enabled = false;
			btUpdateTrack.Enabled = false;
			btUpdatePlot.Enabled = false;
			btUpdShowSynopsis.Enabled = false;
			cboCleanVideo.SelectedIndex = 0;
			ProgressBar1.Hide();
			blMIOK = MediaInfoCheck();
			// Fixes the smallest width of each half of the split so neither panel can be collapsed
			// away by dragging the splitter.
			splitContainer1.Panel1MinSize = 249;
			splitContainer1.Panel2MinSize = 260;
			splash.Update();
			
			// Each saved checkbox option changes its box only when it holds the non-default text;
			// any other value, empty included, leaves the designer setting.
			if (NMJCommon.GetParam("DisableResize", sEmpty) == "True")
			{
				chkDisableResize.Checked = true;
			}
			if (NMJCommon.GetParam("KeepAspect", sEmpty) == "False")
			{
				chkAspect.Checked = false;
			}
			if (NMJCommon.GetParam("OverwriteImages", sEmpty) == "False")
			{
				chkOverwriteImage.Checked = false;
			}
			if (NMJCommon.GetParam("DroppedName", sEmpty) == "False")
			{
				chkOrigImageName.Checked = false;
			}
			// The current index, 0, is passed as the second argument, and a non-empty result is
			// used as the index of the image destination.
			if (NMJCommon.GetParam("ImageLocation", cboDestination.SelectedIndex.ToString()) != "")
			{
				cboDestination.SelectedIndex = Convert.ToInt32(NMJCommon.GetParam("ImageLocation", cboDestination.SelectedIndex.ToString()));
			}
			
			tbDBPath.Text = NMJCommon.GetParam("LastDBOpen", sEmpty);
			DialogResult res;
			// A stored last path is offered for reopening; a No answer clears the text box, so
			// later refreshes, which need a non-empty path, do nothing until a file is chosen.
			if (tbDBPath.Text != "")
			{
				res = MessageBox.Show("Do you want to open the last DB you edited?", "Confirm Open?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (res == DialogResult.Yes)
				{
					LoadDB();
				}
				else
				{
					tbDBPath.Text = "";
				}
			}
			
			// Holds the splash on screen for three more seconds before it is hidden and disposed.
			Thread.Sleep(3000);
			splash.Hide();
			splash.Dispose();
		}
		
		/// <summary>
		/// Rebuilds dataGridView1 from the current table, optionally filtered by genre, with every
		/// value turned into text. Nothing happens when the database path or the table name is
		/// empty.
		/// </summary>
		private void RefreshDataView()
		{
			if (tbDBPath.Text != "" && sDBSection != "")
			{
				string strColumns = "*";
				// VIDEO and SHOW use a fixed column list so RATING and FPS come back as doubles;
				// its order is what the column indexes in UpdateSelected rely on. For SHOW, 6 is
				// DETAIL_POSTER, 7 THUMBNAIL, 17 SHOW_TYPE and 18 WALLPAPER; for VIDEO, 5 is
				// DETAIL_POSTER, 6 THUMBNAIL and 19 SHOW_ID. Other tables take all columns.
				if (sDBSection == "VIDEO")
				{
					strColumns = "VIDEO_ID, TITLE, SEARCH_TITLE, RELEASE_DATE,PATH, DETAIL_POSTER,THUMBNAIL,RUNTIME,CAST(RATING AS DOUBLE),RESOLUTION,WIDTH,HEIGHT,ASPECT_RATIO,PARENTAL_RATING,SYSTEM,VIDEO_CODEC,CAST(FPS AS DOUBLE), SIZE,PLAY_COUNT,SHOW_ID,EPISODE,CREATE_TIME,WALLPAPER,CAST_ID,UPDATE_STATE,MOUNT_DEVICE_ID,SEASON,TTID,TITLE_TYPE,VIDEO1,VIDEO2,VIDEO3,VIDEO4,VIDEO5";
				}
				if (sDBSection == "SHOW")
				{
					strColumns = "SHOW_ID, TITLE, SEARCH_TITLE, LAST_PLAY_ITEM,TOTAL_ITEM,RELEASE_DATE, DETAIL_POSTER,THUMBNAIL,CAST(RATING AS DOUBLE),RESOLUTION,WIDTH,HEIGHT,PARENTAL_RATING,SYSTEM,VIDEO_CODEC,CAST(FPS AS DOUBLE),CREATE_TIME,SHOW_TYPE,WALLPAPER,CAST_ID,UPDATE_STATE,TTID,TOTAL_EPISODES,SHOW1,SHOW2,SHOW3,SHOW4,SHOW5";
				}
				
				string strSQL = "SELECT " + strColumns + " FROM " + sDBSection;
				bool blGenreParam = false;
				
				// Filter entry 0 means no filter. Entry 1 lists the shows, or on the episode tab the
				// episodes, whose show has no video_genre row at all. Any later entry is a genre name.
				if (cboGenreFilter.SelectedIndex == 1 && cboGenreFilter.Text != "" && tabControl1.SelectedIndex < 2)
				{
					// The outer join keeps rows with no genre match, and the null test keeps just
					// those rows; this branch is limited to the show and episode tabs by the index
					// check.
					strSQL = "select " + sDBSection + ".* from " + sDBSection + " " +
						"left outer join video_genre on " +
						sDBSection + ".show_id=video_genre.video_show_id " +
						"where video_genre.video_genre_id is null;";
				}
				else if (cboGenreFilter.SelectedIndex > 0 && cboGenreFilter.Text != "")
				{
					// A genre name is passed as the @genre parameter rather than placed in the SQL
					// text; on tabs 2 and 3 the filter is hidden and no genre query is built.
					if (tabControl1.SelectedIndex == 0)
					{
						strSQL = "select show.* from show " +
							"left join video_genre on " +
							"show.show_id=video_genre.video_show_id " +
							"where video_genre.genre=@genre;";
						blGenreParam = true;
					}
					else if (tabControl1.SelectedIndex == 1)
					{
						strSQL = "select video.* from video " +
							"left join video_genre on " +
							"video.show_id=video_genre.video_show_id " +
							"where video_genre.genre=@genre;";
						blGenreParam = true;
					}
				}
				//Clear Current table
				dataGridView1.Columns.Clear();
				foreach (DataGridViewColumn col in dataGridView1.Columns)
				{
					dataGridView1.Columns.Remove(col);
				}
				
				// The connection string is set from the text box on every refresh, so a newly
				// chosen file is used at once.
				sqLiteConnection1.ConnectionString = "data source=" + tbDBPath.Text;
				
				using (SQLiteCommand myCommand = new SQLiteCommand(strSQL))
				{
					myCommand.Connection = sqLiteConnection1;
					if (blGenreParam)
					{
						myCommand.Parameters.AddWithValue("@genre", cboGenreFilter.Text);
					}
					using (SQLiteDataAdapter myAdapter = new SQLiteDataAdapter(myCommand))
					{
						// Asks the adapter for the provider's own value types instead of plain
						// .NET types before the fill.
						myAdapter.ReturnProviderSpecificTypes= true;
						using (DataSet myData = new DataSet())
						{
							try
							{
								myAdapter.Fill(myData);
								DataTable table = myData.Tables[0];
								
								int i = 0;
								foreach (DataColumn col in table.Columns)
								{
									// Every grid column is typed as string and every cell gets
									// Convert.ToString of its value, so a database NULL becomes an
									// empty string, which the display methods treat as no image.
									dataGridView1.Columns.Add(new DataGridViewTextBoxColumn());
									// Strips the cast wrapper from the header, so CAST(RATING AS
									// DOUBLE) becomes RATING and the column can be found by its
									// plain name.
									string colName = col.ColumnName.Replace("CAST(","");
									colName = colName.Replace(" AS DOUBLE)","");
									dataGridView1.Columns[i].Name = colName;
									dataGridView1.Columns[i].ValueType = typeof(string);
									i++;
								}
								foreach (DataRow row in table.Rows)
								{
									i = 0;
									dataGridView1.Rows.Add();
									foreach (object item in row.ItemArray)
									{
										// Writes into the row just added, the last one in the
										// grid, one cell per column in query order.
										dataGridView1.Rows[dataGridView1.Rows.Count-1].Cells[i].Value = Convert.ToString(item);
										i++;
									}
								}
							}
							catch (Exception ex)
							{
								// A failed query or fill is shown as a message; the finally block
								// still closes the connection and updates the selection.
								MessageBox.Show(ex.Message,"Error",MessageBoxButtons.OK, MessageBoxIcon.Hand);
							}
							finally
							{
								myCommand.Dispose();
								sqLiteConnection1.Close();
								// Runs whether or not the fill worked, so the picture boxes,
								// buttons and status text follow the grid as it now stands.
								UpdateSelected();
							}
						}
					}
				}
			}
		}
		
		private void button1_Click(object sender, System.EventArgs e)
		{
			RefreshDataView();
		}
		
		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Raised before the refresh so the selection handling it sets off keeps the remembered
			// IDs.
			blChangingTabs = true;
			
			// Tab 0 is shows, 1 episodes in VIDEO, 2 albums, 3 tracks and 4 utilities; the genre
			// filter is shown only on the two video tabs.
			switch (tabControl1.SelectedIndex)
			{
				case 0:
					sDBSection = "SHOW";
					btEditVideo.Enabled = true;
					cboGenreFilter.Show();
					label25.Show();
					btAddMedia.Enabled = true;
					btAddMedia.Text = "&Modify Episodes";
					btNewVideo.Enabled = true;
					break;
				case 1:
					sDBSection = "VIDEO";
					btEditVideo.Enabled = true;
					cboGenreFilter.Show();
					label25.Show();
					btAddMedia.Enabled = true;
					btAddMedia.Text = "&Modify Episodes";
					btNewVideo.Enabled = true;
					break;
				case 2:
					sDBSection = "MUSIC_ALBUM";
					btEditVideo.Enabled = false;
					cboGenreFilter.Hide();
					label25.Hide();
					btAddMedia.Enabled = true;
					btAddMedia.Text = "&Modify Tracks";
					btNewVideo.Enabled = true;
					break;
				case 3:
					sDBSection = "MUSIC";
					btEditVideo.Enabled = false;
					 cboGenreFilter.Hide();
					label25.Hide();
					btAddMedia.Enabled = true;
					btAddMedia.Text = "&Modify Tracks";
					btNewVideo.Enabled = true;
					break;
				case 4:
					sDBSection = "";
					cboGenreFilter.Hide();
					label25.Hide();
					btAddMedia.Enabled = false;
					btNewVideo.Enabled = false;
					break;
				default:
					sDBSection = "";
					btAddMedia.Enabled = false;
					btNewVideo.Enabled = false;
					break;
			}
			// Reloads only when a table is set and a database path is present, then restores the
			// search column list and jumps to the remembered row.
			if (sDBSection != "" && tbDBPath.Text != "")
			{
				RefreshDataView();
				// Lets pending window messages run so the new grid is drawn before the search
				// combo is reset.
				Application.DoEvents();
				
				SetSearchCombo();
				// Both video tabs carry a SHOW_ID column, so the show picked on one tab is
				// searched for on the other; the album and track tabs do the same with
				// MUSIC_ALBUM_ID.
				if ((tabControl1.SelectedIndex == 0) || (tabControl1.SelectedIndex == 1))
				{
					JumpTo(sSelectedID, cboSearchColumn.FindString("SHOW_ID"));
				}
				else if ((tabControl1.SelectedIndex == 2) || (tabControl1.SelectedIndex == 3))
				{
					JumpTo(sSelectedAlbum, cboSearchColumn.FindString("MUSIC_ALBUM_ID"));
				}
			}
			blChangingTabs = false;
		}
		
		private void btDBBrowse_Click(object sender, System.EventArgs e)
		{
			openFileDialog1.Filter = "Database Files (*.db)|*.db";
			openFileDialog1.FileName = "media.db";
			DialogResult res = openFileDialog1.ShowDialog();
			if (res == DialogResult.OK)
			{
				// Forward slashes become backslashes because ParseDBName and the image path code
				// search for backslash patterns.
				tbDBPath.Text = openFileDialog1.FileName.Replace("/", "\\");
				if (tbDBPath.Text != "")
				{
					// The show tab is selected before loading, so the show table is the one shown
					// for the new file.
					tabControl1.SelectedIndex = 0;
					LoadDB();
				}
			}
		}
		
		/// <summary>
		/// Splits the database path into its share root and media folder. For
		/// E:\share\nmj_database\media.db, sPath becomes E:\share and sMediaPath
		/// E:\share\nmj_database\, the +1 keeping the trailing backslash. Returns false, with
		/// sDBName and sPath emptied, when the path lacks \nmj_database\; an empty path gives no
		/// message.
		/// </summary>
		private bool ParseDBName()
		{
			if (tbDBPath.Text != "" && tbDBPath.Text.Contains(@"\nmj_database\"))
			{
				sDBName = @"nmj_database\media\";
				sPath = tbDBPath.Text.Substring(0,tbDBPath.Text.IndexOf(@"\nmj_database\"));
				sMediaPath = tbDBPath.Text.Substring(0,tbDBPath.Text.IndexOf(@"\media.db")+1);
				// A path with no drive letter only raises a warning; the method still returns
				// true.
				if (tbDBPath.Text.Substring(1,2)!= @":\")
				{
					MessageBox.Show("This application does not support UNC paths.\nPlease map the database path to a drive letter.","Warning - Path issue",MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return true;
			}
			else if (!tbDBPath.Text.Contains(@"\nmj_database\") && tbDBPath.Text != "")
			{
				MessageBox.Show("Your database path is incorrect or incomplete\nit must contain 'nmj_database'","Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			sDBName = "";
			sPath = "";
			return false;
		}
		
		/// <summary>
		/// Sets the image column indexes and sPicsection for the current tab, stores the selected
		/// ID unless a tab switch is running, updates the status text and buttons, and shows the
		/// row's images. It does nothing for an empty grid, no selected row or a null first cell.
		/// </summary>
		private void UpdateSelected()
		{
			if ((dataGridView1.RowCount > 0) && (dataGridView1.SelectedRows.Count > 0) && dataGridView1.SelectedCells[0].Value != null)
			{
				switch (tabControl1.SelectedIndex)
				{
					case 0:
						sPicsection = "video";
						iThumbCol = 7;
						iWallCol = 18;
						iPosterCol = 6;
						if (dataGridView1.CurrentRow != null)
						{
							ReadShowPlot();
							btUpdShowSynopsis.Enabled = true;
							
							toolStripStatusLabel1.Text = "Viewing SHOW (" + dataGridView1.RowCount.ToString() + " Videos)";
							if (!blChangingTabs)
							{
								sSelectedID = dataGridView1.SelectedCells[0].Value.ToString();
							}
							
							// Column 17 is SHOW_TYPE; the value "0" chooses the first image-source
							// caption and any other value the second.
							if (dataGridView1.SelectedCells[17].Value.ToString() == "0")
							{
								btTMDBPics.Text = "The TVDB &Images";
							}
							else
							{
								btTMDBPics.Text = "TheMovieDB &Images";
							}
							Application.DoEvents();
							DisplayThumb();
							DisplayWall();
							DisplayPoster();
						}
						else
						{
							btUpdShowSynopsis.Enabled = false;
							sSelectedID = "";
						}
						break;
					case 1:
						sPicsection = "video";
						iThumbCol = 6;
						iWallCol = -1;
						iPosterCol = 5;
						if (dataGridView1.CurrentRow != null)
						{
							ReadPlot();
							btUpdatePlot.Enabled = true;
							
							toolStripStatusLabel1.Text = "Viewing VIDEO (" + dataGridView1.RowCount.ToString() + " Episodes)";
							if (!blChangingTabs)
							{
								// On the episode tab column 19 is the episode's SHOW_ID, so
								// returning to the show tab finds the parent show.
								sSelectedID = dataGridView1.SelectedCells[19].Value.ToString();
							}
							
							Application.DoEvents();
							DisplayThumb();
							DisplayPoster();
						}
						else
						{
							btUpdatePlot.Enabled = false;
							sSelectedID = "";
						}
						break;
					case 2:
						sPicsection = "music";
						iThumbCol = 7;
						iWallCol = -1;
						iPosterCol = 6;
						if (dataGridView1.CurrentRow != null)
						{
							DisplayAlbumDetails();
							btUpdateAlbum.Enabled = true;
							
							toolStripStatusLabel1.Text = "Viewing MUSIC (" + dataGridView1.RowCount.ToString() + " Albums)";
							if (!blChangingTabs)
							{
								sSelectedAlbum = dataGridView1.SelectedCells[0].Value.ToString();
							}
							
							Application.DoEvents();
							DisplayThumb();
							DisplayPoster();
						}
						else
						{
							btUpdateAlbum.Enabled = false;
							sSelectedAlbum = "";
						}
						break;
					case 3:
						sPicsection = "music";
						iThumbCol = 6;
						iWallCol = -1;
						iPosterCol = 5;
						if (dataGridView1.CurrentRow != null)
						{
							DisplayTrackDetails();
							btUpdateTrack.Enabled = true;
							if (!blChangingTabs)
							{
								// The track row's column 1 is stored as the album ID that JumpTo
								// searches for on the album tab.
								sSelectedAlbum = dataGridView1.SelectedCells[1].Value.ToString() ;
							}
							toolStripStatusLabel1.Text = "Viewing MUSIC (" + dataGridView1.RowCount.ToString() + " Tracks)";
							Application.DoEvents();
							DisplayThumb();
							DisplayPoster();
						}
						else
						{
							btUpdateTrack.Enabled = false;
							sSelectedAlbum = "";
						}
						break;
					// Utilities has no images: sPicsection is emptied, so the display methods skip
					// the column values set here.
					case 4:
						sPicsection = "";
						iThumbCol = 6;
						iWallCol = 6;
						iPosterCol = 6;
						toolStripStatusLabel1.Text = "Utilities";
						break;
					default:
						sPicsection = "";
						iThumbCol = -1;
						iWallCol = -1;
						iPosterCol = -1;
						break;
				}
			}
		}
		
		/// <summary>
		/// Loads the current tab's thumbnail into its picture box. A stored path that contains
		/// nmj_database gets sPath and a backslash in front; any other path gets the cboActualDrive
		/// text in front. With sPath E:\share, nmj_database/media/video/a.jpg becomes
		/// E:\share\nmj_database\media\video\a.jpg.
		/// </summary>
		private void DisplayThumb()
		{
			if (sPicsection != "")
			{
				switch (tabControl1.SelectedIndex)
				{
					case 0://Video Movie
						if (dataGridView1.RowCount > 0 && dataGridView1.SelectedCells[iThumbCol].Value != null && dataGridView1.SelectedCells[iThumbCol].Value.ToString() != "")
						{
							if (dataGridView1.SelectedCells[iThumbCol].Value.ToString().Contains("nmj_database"))
							{
								pbThumb.ImageLocation = sPath + @"\" + dataGridView1.SelectedCells[iThumbCol].Value.ToString().Replace("/","\\");
							}
							else
							{
								pbThumb.ImageLocation = cboActualDrive.Text + dataGridView1.SelectedCells[iThumbCol].Value.ToString().Replace("/","\\");
							}
						}
						else
						{
							// Clearing both Image and ImageLocation removes the previous row's
							// picture when this row has no path.
							pbThumb.Image = null;
							pbThumb.ImageLocation = null;
						}
						break;
					case 1://Video Episode
						if (dataGridView1.SelectedCells[iThumbCol].Value.ToString() != "")
						{
							if (dataGridView1.SelectedCells[iThumbCol].Value.ToString().Contains("nmj_database"))
							{
								pbEpisodeThumb.ImageLocation = sPath + @"\" + dataGridView1.SelectedCells[iThumbCol].Value.ToString().Replace("/","\\");
							}
							else
							{
								pbEpisodeThumb.ImageLocation = cboActualDrive.Text + dataGridView1.SelectedCells[iThumbCol].Value.ToString().Replace("/","\\");
							}
						}
						else
						{
							pbEpisodeThumb.Image = null;
							pbEpisodeThumb.ImageLocation = null;
						}
						break;
					case 2://Music Album
						if (dataGridView1.SelectedCells[iThumbCol].Value.ToString() != "")
						{
							if (dataGridView1.SelectedCells[iThumbCol].Value.ToString().Contains("nmj_database"))
							{
								pbAlbumThumb.ImageLocation = sPath + @"\" + dataGridView1.SelectedCells[iThumbCol].Value.ToString().Replace("/","\\");
							}
							else
							{
								pbAlbumThumb.ImageLocation = cboActualDrive.Text + dataGridView1.SelectedCells[iThumbCol].Value.ToString().Replace("/","\\");
							}
						}
						else
						{
							pbAlbumThumb.Image = null;
							pbAlbumThumb.ImageLocation = null;
						}
						break;
					case 3://Music Track
						if (dataGridView1.SelectedCells[iThumbCol].Value.ToString() != "")
						{
							if (dataGridView1.SelectedCells[iThumbCol].Value.ToString().Contains("nmj_database"))
							{
								pbTrackThumb.ImageLocation = sPath + @"\" + dataGridView1.SelectedCells[iThumbCol].Value.ToString().Replace("/","\\");
							}
							else
							{
								pbTrackThumb.ImageLocation = cboActualDrive.Text + dataGridView1.SelectedCells[iThumbCol].Value.ToString().Replace("/","\\");
							}
						}
						else
						{
							pbTrackThumb.Image = null;
							pbTrackThumb.ImageLocation = null;
						}
						break;
				}
			}
			
			// Lets the picture box repaint before the caller moves on to the next image.
			Application.DoEvents();
		}
		
		/// <summary>
		/// Shows the wallpaper image with the same path rules as DisplayThumb; UpdateSelected calls
		/// it only on the show tab, where iWallCol is 18.
		/// </summary>
		private void DisplayWall()
		{
			if (sPicsection != "")
			{
				if (dataGridView1.SelectedCells[iWallCol].Value != null && dataGridView1.SelectedCells[iWallCol].Value.ToString() != "")
				{
					if (dataGridView1.SelectedCells[iWallCol].Value.ToString().Contains("nmj_database"))
					{
						pbWall.ImageLocation = sPath + @"\" + dataGridView1.SelectedCells[iWallCol].Value.ToString().Replace("/","\\");
					}
					else
					{
						pbWall.ImageLocation = cboActualDrive.Text + dataGridView1.SelectedCells[iWallCol].Value.ToString().Replace("/","\\");
					}
				}
				else
				{
					pbWall.Image = null;
					pbWall.ImageLocation = null;
				}
			}
		}
	}
}
