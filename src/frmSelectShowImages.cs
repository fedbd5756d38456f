/*
 * Lets the user choose a thumbnail, poster and wallpaper image by stepping through candidate image
 * URLs. The caller fills the public fields before the form is shown: the three current paths, the
 * movie id sTTID, SeasonNo and optionally dtTVImages. On Shown each current path becomes entry 0
 * of its list, and candidates come from dtTVImages or, when that table is empty, from a TheMovieDB
 * lookup. The arrow buttons move a per-list index with wraparound, and OK writes the chosen URLs
 * back into the same path fields.
 */
using System.Data.SQLite;
using System.Data;
using System.Net;
using System.IO;
using System;
using System.Collections;
using System.Windows.Forms;

namespace NMJToolbox
{
	public partial class frmSelectShowImages : Form
	{
		/// <summary>
		/// When this table has rows, its BannerPath, BannerType, BannerType2, Season and
		/// ThumbnailPath columns supply the candidates and no web lookup is made.
		/// </summary>
		public DataTable dtTVImages = new DataTable();
		public string sTTID;
		public string SeasonNo = "";
		/// <summary>
		/// The three path fields are both input and output: Shown moves them into the lists and
		/// clears them, and OK or Cancel sets the result.
		/// </summary>
		public string sThumbPath = "";
		public string sPostPath = "";
		public string sWallPath = "";
		/// <summary>
		/// The indexes start at 0, which is the image passed in by the caller.
		/// </summary>
		private int iPostIndex;
		private int iThumbIndex;
		private int iWallIndex;
		ArrayList alThumb = new ArrayList();
		ArrayList alWall = new ArrayList();
		ArrayList alPoster = new ArrayList();
		public frmSelectShowImages()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Index 0 is the current image, so choosing it, or leaving the box unchecked, returns ""
		/// for that slot. Removing "_cache/" turns a cached poster URL like thumbServer +
		/// "posters/a.jpg" into bannerServer + "posters/a.jpg".
		/// </summary>
		private void btOK_Click(object sender, System.EventArgs e)
		{
			if (cbPost.Checked && iPostIndex > 0) {
				sPostPath = alPoster[iPostIndex].ToString().Replace("_cache/", "");
			} else {
				sPostPath = "";
			}

			if (cbThumb.Checked && iThumbIndex > 0) {
				sThumbPath = alThumb[iThumbIndex].ToString().Replace("_cache/", "");
			} else {
				sThumbPath = "";
			}

			if (cbWall.Checked && iWallIndex > 0) {
				sWallPath = alWall[iWallIndex].ToString().Replace("_cache/", "");
			} else {
				sWallPath = "";
			}
			// Closing a modal form keeps it for the caller; Mono leaves the main window disabled after Hide.
			this.Close();
		}

		private void frmSelectShowImages_Shown(object sender, System.EventArgs e)
		{
			alThumb.Add(sThumbPath);
			sThumbPath = "";
			alWall.Add(sWallPath);
			sWallPath = "";
			alPoster.Add(sPostPath);
			sPostPath = "";

			if (alPoster[0] != null) {
				pbPost.ImageLocation = alPoster[0].ToString();
			}
			if (alThumb[0] != null) {
                pbThumb.ImageLocation = alThumb[0].ToString();
			}
			if (alWall[0] != null) {
                pbWall.ImageLocation = alWall[0].ToString();
			}

			// An empty dtTVImages selects the movie lookup; a filled one selects the TV banner
			// rows.
			if (dtTVImages.Rows.Count == 0) {
				DataTable dtMovieImages = GetMovieImages(sTTID);
				if (dtMovieImages.Rows.Count > 0) {
					foreach (DataRow drImageResult in dtMovieImages.Rows) {
						// Only rows of size "thumb" are kept, and each poster URL goes to both the
						// poster and thumbnail lists.
						if (drImageResult["size"].ToString() == "thumb") {
							switch (drImageResult["type"].ToString()) {
								case "poster":
									alPoster.Add(drImageResult["url"].ToString());
									alThumb.Add(drImageResult["url"].ToString());
									break;
								case "backdrop":
									alWall.Add(drImageResult["url"].ToString());
									break;
							}

						}
					}
				}
			} else if (dtTVImages.Rows.Count > 0) {
				string bannerServer = "http://www.thetvdb.com/banners/";
				string thumbServer = "http://www.thetvdb.com/banners/_cache/";
				foreach (DataRow drImageResult in dtTVImages.Rows) {
					if (drImageResult["BannerPath"].ToString().Contains(".jpg")) {
						switch (drImageResult["BannerType"].ToString()) {
							case "season":
								// A season banner is kept only if its Season is empty or equals
								// SeasonNo and BannerType2 is "season"; with Season "2" and
								// SeasonNo "1" the row is skipped.
								if (!((drImageResult["Season"].ToString() == "") | (drImageResult["Season"].ToString() == SeasonNo)) | (drImageResult["BannerType2"].ToString() != "season"))
									continue;
								alPoster.Add(thumbServer + drImageResult["BannerPath"].ToString());
								alThumb.Add(thumbServer + drImageResult["BannerPath"].ToString());
								break;
							case "poster":
								alPoster.Add(thumbServer + drImageResult["BannerPath"].ToString());
								alThumb.Add(thumbServer + drImageResult["BannerPath"].ToString());
								break;
							case "fanart":
								// Fanart URLs are built from ThumbnailPath on bannerServer, so
								// they contain no "_cache/" for OK to strip.
								alWall.Add(bannerServer + drImageResult["ThumbnailPath"].ToString());
								break;
						}
					}
				}
				if ((alPoster.Count > 0) && (alPoster[0] != null)) {
					pbPost.ImageLocation = alPoster[0].ToString();
				}
				if ((alThumb.Count > 0) && (alThumb[0] != null)) {
					pbThumb.ImageLocation = alThumb[0].ToString();
				}
				if ((alWall.Count > 0) && (alWall[0] != null)) {
					pbWall.ImageLocation = alWall[0].ToString();
				}
				UpdateLabels();
            } else {
				this.Hide();
			}
			UpdateLabels();
		}

		private DataTable GetMovieImages(string sTTID)
		{
			DataSet dsMovie = new DataSet("Movies");
			DataTable dtImages = new DataTable("Images");
			// The returned table is empty when the reply holds no "image" table or no reply comes.
			HttpWebRequest webreqMovieLookup = (HttpWebRequest)System.Net.WebRequest.Create("http://api.themoviedb.org/2.1/Movie.imdbLookup/en/xml/YOUR_API_KEY/" + sTTID);
			HttpWebResponse webresMovieLookup;
			try {
				// A failed request shows a message and returns the empty table, so Shown adds no
				// candidates.
				webresMovieLookup = (HttpWebResponse)webreqMovieLookup.GetResponse();
			} catch (WebException ex) {
				MessageBox.Show("TheMovieDB could not be reached (" + ex.Message + ").", "Movie lookup failed", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return dtImages;
			}
			using (webresMovieLookup) {
				using (StreamReader reader = new StreamReader(webresMovieLookup.GetResponseStream())) {
					// ReadXml infers tables from the reply's elements; Shown reads the size, type
					// and url columns of the "image" table.
					dsMovie.ReadXml(reader);
					if (dsMovie.Tables.Contains("image")) {
						dtImages = dsMovie.Tables["image"];
					}

				}
			}
			return dtImages;
		}

		/// <summary>
		/// Stepping back from index 0 wraps to the last entry; with only the entry passed in, the
		/// index stays 0.
		/// </summary>
		private void btThumbBack_Click(object sender, System.EventArgs e)
		{
			if (iThumbIndex == 0) {
				iThumbIndex = alThumb.Count - 1;
			} else {
				iThumbIndex -= 1;
			}
			pbThumb.ImageLocation = alThumb[iThumbIndex].ToString();
			UpdateLabels();

		}

		/// <summary>
		/// Stepping forward past the last entry wraps to 0: with 3 entries, index 2 goes to 0.
		/// </summary>
		private void btThumbFwd_Click(object sender, System.EventArgs e)
		{
			if (iThumbIndex < alThumb.Count - 1) {
				iThumbIndex += 1;
			} else {
				iThumbIndex = 0;
			}
			pbThumb.ImageLocation = alThumb[iThumbIndex].ToString();
			UpdateLabels();

		}

		/// <summary>
		/// Same wraparound as the thumbnail buttons, applied to the poster list.
		/// </summary>
		private void btPostBack_Click(object sender, System.EventArgs e)
		{
			if (iPostIndex == 0) {
				iPostIndex = alPoster.Count - 1;
			} else {
				iPostIndex -= 1;
			}
			pbPost.ImageLocation = alPoster[iPostIndex].ToString();
			UpdateLabels();
		}

		private void btPostFwd_Click(object sender, System.EventArgs e)
		{
			if (iPostIndex < alPoster.Count - 1) {
				iPostIndex += 1;
			} else {
				iPostIndex = 0;
			}
			pbPost.ImageLocation = alPoster[iPostIndex].ToString();
			UpdateLabels();
		}

		/// <summary>
		/// Same wraparound, applied to the wallpaper list.
		/// </summary>
		private void btWallBack_Click(object sender, System.EventArgs e)
		{
			if (iWallIndex == 0) {
				iWallIndex = alWall.Count - 1;
			} else {
				iWallIndex -= 1;
			}
			pbWall.ImageLocation = alWall[iWallIndex].ToString();
			UpdateLabels();
		}

		private void btWallFwd_Click(object sender, System.EventArgs e)
		{
			if (iWallIndex < alWall.Count - 1) {
				iWallIndex += 1;
			} else {
				iWallIndex = 0;
			}
			pbWall.ImageLocation = alWall[iWallIndex].ToString();
			UpdateLabels();
		}
		/// <summary>
		/// Shows 1-based positions: index 0 of 3 entries reads "Image 1/3".
		/// </summary>
		private void UpdateLabels()
		{
			lblPost.Text = "Image " + Convert.ToString(iPostIndex + 1) + "/" + alPoster.Count.ToString();
			lblThumb.Text = "Image " + Convert.ToString(iThumbIndex + 1) + "/" + alThumb.Count.ToString();
			lblWall.Text = "Image " + Convert.ToString(iWallIndex + 1) + "/" + alWall.Count.ToString();
		}

		/// <summary>
		/// Emptying all three paths tells the caller to change no image.
		/// </summary>
		private void btCancel_Click(object sender, System.EventArgs e)
		{
			sThumbPath = "";
			sPostPath = "";
			sWallPath = "";
			this.Close();
		}

		/// <summary>
		/// Widths are 24%, 24% and 46% of the form width with 5-pixel gaps; at width 652 that gives
		/// 156, 156 and 300.
		/// </summary>
		private void frmSelectShowImages_Resize(object sender, System.EventArgs e)
		{
			grpThumb.Width = Convert.ToInt32(this.Width * 0.24);
			grpPost.Width = Convert.ToInt32(this.Width * 0.24);
			grpWall.Width = Convert.ToInt32(this.Width * 0.46);

			grpPost.Left = grpThumb.Left + grpThumb.Width + 5;
			grpWall.Left = grpPost.Left + grpPost.Width + 5;
		}

		/// <summary>
		/// The master box overwrites all three update boxes with its own state.
		/// </summary>
		private void chkAll_CheckStateChanged(object sender, System.EventArgs e)
		{
			cbWall.Checked = chkAll.Checked;
			cbThumb.Checked = chkAll.Checked;
			cbPost.Checked = chkAll.Checked;
		}
	}
}
