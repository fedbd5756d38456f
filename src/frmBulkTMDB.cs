/*
 * Runs a bulk metadata update for the shows in the SQLite database. On Process, button2_Click
 * reads one row per TTID from SHOW, asks The Movie DB's lookup service for each movie as XML, and
 * writes the ticked fields back through UpdateFromTMDB. That method uses ExecuteSQL for writes,
 * ShowPlotExists to choose between update and insert, and ProcessArticle and MakeSafe to shape the
 * stored text. All database work shares sqLiteConnection1, whose connection string comes from
 * sDBConnString at the start of each run. Each row's outcome goes to the output log, and database
 * errors appear in message boxes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace NMJToolbox
{
    public partial class frmBulkTMDB : Form
    {
        /// <summary>
        /// Must hold the database connection string before Process is clicked. Each run copies it
        /// into sqLiteConnection1, and ShowPlotExists skips its check while that copy is empty.
        /// </summary>
        public string sDBConnString;

        public frmBulkTMDB()
        {
            InitializeComponent();
        }

        private void frmBulkTMDB_Load(object sender, EventArgs e)
        {
            chkTitle.Checked = true;
            chkRemoveAtricle.Checked = true;
            // Index 0 selects en-GB, the first language in the list, which passes the
            // five-character check in OKToContinue.
            cboLanguage.SelectedIndex = 0;
            chkCertificate.Checked = true;
            chkReleased.Checked = true;
            chkSynopsis.Checked = true;
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            // A modal form is hidden, not disposed, when closed, so its state and connection string
            // stay for the next time it is shown. (Mono leaves the main window disabled after Hide.)
            this.Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            if (!OKToContinue())
            {
                return;
            }

            string sResult = "";
            int iSuccessCount = 0;
            sqLiteConnection1.ConnectionString = sDBConnString;
            // Yields one row per non-empty TTID among shows whose SHOW_TYPE is not '0'. SHOW_ID
            // comes from one row of each group, so the SHOW update, keyed by TTID, reaches every
            // matching show, while the synopsis goes to that one SHOW_ID only.
            SQLiteCommand cmdMovies = new SQLiteCommand("SELECT DISTINCT * FROM SHOW WHERE TTID <> '' AND SHOW_TYPE <> '0' GROUP BY TTID");
            cmdMovies.Connection = sqLiteConnection1;
            SQLiteDataAdapter daMovies = new SQLiteDataAdapter(cmdMovies);
            try
            {
                DataSet dsMovies = new DataSet("Movies");
                daMovies.Fill(dsMovies);
                DataTable dtMovies = dsMovies.Tables[0];
                // Value starts at 1 and rises once per row, so it doubles as the 1-based counter
                // in the log; with 3 rows, Maximum is 4 and Value ends at 4.
                progressBar1.Maximum = dtMovies.Rows.Count + 1;
                progressBar1.Value = 1;
                foreach (DataRow row in dtMovies.Rows)
                {
                    txtOutputLog.Text = txtOutputLog.Text + "Updating " + row["Title"].ToString() + " [" + row["TTID"].ToString() + "]  (" + progressBar1.Value.ToString() + "/" + dtMovies.Rows.Count + ") " + Environment.NewLine;
                    // Network or XML errors from the lookup are not caught inside UpdateFromTMDB,
                    // so they end the whole run in the catch below.
                    sResult = UpdateFromTMDB(row["TTID"].ToString(), row["SHOW_ID"].ToString());
                    txtOutputLog.Text = txtOutputLog.Text + sResult + Environment.NewLine;
                    // Every string UpdateFromTMDB returns is at least seven characters long, so
                    // this Substring stays in range.
                    if (sResult.Substring(0, 7) == "Success")
                    {
                        iSuccessCount++;
                    }
                    progressBar1.Value += 1;
                    txtOutputLog.SelectionStart = txtOutputLog.Text.Length;
                    txtOutputLog.ScrollToCaret();
                    // Lets the log, progress bar and window repaint between the blocking web
                    // requests, since the loop runs on the UI thread.
                    Application.DoEvents();
                }
                txtOutputLog.Text = txtOutputLog.Text + "Process Complete!" + Environment.NewLine;
                txtOutputLog.Text = txtOutputLog.Text + "Successful: " + Convert.ToString(iSuccessCount) + Environment.NewLine;
                // Failures include lookups that returned no movie and rows whose write failed,
                // counted as total rows minus successes.
                txtOutputLog.Text = txtOutputLog.Text + "Failed :    " + Convert.ToString(dtMovies.Rows.Count - iSuccessCount);
                txtOutputLog.SelectionStart = txtOutputLog.Text.Length;
                toolStripStatusLabel1.Text = "Finished";
                txtOutputLog.SelectionStart = txtOutputLog.Text.Length;
                txtOutputLog.ScrollToCaret();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                cmdMovies.Dispose();
                sqLiteConnection1.Close();
            }
        }

        private string UpdateFromTMDB(string sIMDBID, string sShowID)
        {
            DataSet dsMovie = new DataSet("Movies");
            // The language code and TTID go into the request path, and the response is loaded with
            // DataSet.ReadXml, which turns its elements into tables.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://api.themoviedb.org/2.1/Movie.imdbLookup/" + cboLanguage.Text + "/xml/YOUR_TMDB_API_KEY/" + sIMDBID);
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    dsMovie.ReadXml(reader);
                    // With no 'movie' table in the parsed XML, the lookup found nothing for this
                    // TTID and nothing is written.
                    if (!dsMovie.Tables.Contains("movie"))
                    {
                        return "Movie lookup failed";
                    }

                    string sSQL = "";
                    bool bWritten = true;
                    // Only the first movie in the response is used.
                    DataRow movie = dsMovie.Tables["movie"].Rows[0];
                    List<SQLiteParameter> showParams = new List<SQLiteParameter>();
                    // Each ticked, non-empty field appends 'COLUMN=@param, ' to the SET list and
                    // adds its parameter; an empty field leaves the stored value unchanged.
                    if (movie["name"].ToString() != "" && chkTitle.Checked)
                    {
                        sSQL = sSQL + "TITLE=@title, ";
                        showParams.Add(new SQLiteParameter("@title", MakeSafe(movie["name"].ToString())));
                        sSQL = sSQL + "SEARCH_TITLE=@searchTitle, ";
                        // TITLE keeps the full name, while SEARCH_TITLE gets the article-stripped
                        // form.
                        showParams.Add(new SQLiteParameter("@searchTitle", MakeSafe(ProcessArticle(movie["name"].ToString()))));
                    }
                    if (movie["certification"].ToString() != "" && chkCertificate.Checked)
                    {
                        sSQL = sSQL + "PARENTAL_RATING=@rating, ";
                        showParams.Add(new SQLiteParameter("@rating", movie["certification"].ToString()));
                    }
                    if (movie["released"].ToString() != "" && chkReleased.Checked)
                    {
                        sSQL = sSQL + "RELEASE_DATE=@released, ";
                        showParams.Add(new SQLiteParameter("@released", movie["released"].ToString()));
                    }
                    if (sSQL != "")
                    {
                        // Drops the trailing ', '. For example, title plus rating gives
                        // 'TITLE=@title, SEARCH_TITLE=@searchTitle, PARENTAL_RATING=@rating'. When
                        // nothing was added, no SHOW update runs and bWritten stays true.
                        sSQL = sSQL.Substring(0, sSQL.Length - 2);
                        sSQL = "UPDATE SHOW SET " + sSQL + " WHERE TTID = @ttid";
                        showParams.Add(new SQLiteParameter("@ttid", sIMDBID));
                        bWritten = ExecuteSQL(sSQL, showParams.ToArray());
                    }
                    if (movie["overview"].ToString() != "" && chkSynopsis.Checked)
                    {
                        // Updates the existing VIDEO_SYNOPSIS row for this SHOW_ID if there is
                        // one, and otherwise inserts a new row.
                        if (ShowPlotExists(sShowID))
                        {
                            sSQL = "UPDATE VIDEO_SYNOPSIS SET CONTENT=@content";
                            sSQL = sSQL + " WHERE SHOW_ID=@showId";
                        }
                        else
                        {
                            sSQL = "INSERT INTO VIDEO_SYNOPSIS (SHOW_ID, CONTENT) VALUES (@showId, @content)";
                        }
                        // ExecuteSQL is evaluated before '&& bWritten', so the synopsis is written
                        // even when the SHOW update failed; a failure of either write gives
                        // 'Update failed'.
                        bWritten = ExecuteSQL(sSQL,
                            new SQLiteParameter("@showId", sShowID),
                            new SQLiteParameter("@content", MakeSafe(movie["overview"].ToString()))) && bWritten;
                    }
                    return (bWritten ? "Success! - " : "Update failed - ") + movie["name"].ToString();
                }
            }
        }

        /// <summary>
        /// Strips a leading 'The ', then 'A ', then 'An ', case-insensitively, each at most once
        /// and in that order: 'The Matrix' becomes 'Matrix', and 'The A Team' becomes 'Team'. The
        /// title comes back unchanged when the option is off or the title is empty.
        /// </summary>
        private string ProcessArticle(string sTitle)
        {
            try
            {
                if (chkRemoveAtricle.Checked && sTitle != "")
                {
                    if (sTitle.Length >= 4 && sTitle.Substring(0, 4).ToUpper() == "THE ")
                    {
                        sTitle = sTitle.Substring(4);
                    }
                    if (sTitle.Length >= 2 && sTitle.Substring(0, 2).ToUpper() == "A ")
                    {
                        sTitle = sTitle.Substring(2);
                    }
                    if (sTitle.Length >= 3 && sTitle.Substring(0, 3).ToUpper() == "AN ")
                    {
                        sTitle = sTitle.Substring(3);
                    }
                }
            }
            catch
            {
                MessageBox.Show("Error processing article on " + sTitle, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return sTitle;
        }

        /// <summary>
        /// Replaces quotes and angle brackets with XML entities, and replaces '&amp;' only when it
        /// has a space on each side: 'Tom &amp; Jerry' becomes 'Tom &amp;amp; Jerry', while
        /// 'R&amp;D' stays unchanged. The ampersand step runs last, and the entities contain no
        /// spaces, so it never re-escapes them.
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
        /// Opens and closes the shared connection for each statement. Errors are shown in a message
        /// box and are not rethrown; the result tells the caller whether the statement ran.
        /// </summary>
        private bool ExecuteSQL(string SQL, params SQLiteParameter[] parameters)
        {
            SQLiteCommand command = new SQLiteCommand(SQL);
            command.Connection = sqLiteConnection1;
            if (parameters != null)
            {
                command.Parameters.AddRange(parameters);
            }
            // Open sits outside the try, so a failure to open reaches the caller as an exception
            // rather than as a false result.
            sqLiteConnection1.Open();
            try
            {
                command.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            finally
            {
                command.Dispose();
                sqLiteConnection1.Close();
            }
        }

        private bool ShowPlotExists(string sShowID)
        {
            bool bFound = false;
            if (sqLiteConnection1.ConnectionString != "")
            {
                // Uses a new copy of the shared connection, opened and closed here, so
                // sqLiteConnection1's own state is left as it was.
                SQLiteConnection connection = new SQLiteConnection(sqLiteConnection1);
                connection.Open();
                SQLiteCommand command = new SQLiteCommand(connection);
                command.CommandText = "SELECT CONTENT FROM VIDEO_SYNOPSIS WHERE SHOW_ID=@showId";
                command.Parameters.Add(new SQLiteParameter("@showId", sShowID));
                try
                {
                    object result = command.ExecuteScalar();
                    // ExecuteScalar gives null only when no row matches. A row whose CONTENT is
                    // NULL yields DBNull and still counts as found, so the caller updates that row
                    // rather than inserting another.
                    if (result != null)
                    {
                        bFound = true;
                    }
                    else
                    {
                        bFound = false;
                    }
                }
                catch (Exception ex)
                {
                    // After an error bFound stays false, so the caller goes on to insert.
                    MessageBox.Show(ex.ToString(), "Error checking show plot.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                finally
                {
                    command.Dispose();
                    connection.Close();
                }
            }
            return bFound;
        }

        private bool OKToContinue()
        {
            bool bOK = false;
            // The article option alone does not count, since it only shapes SEARCH_TITLE.
            if (chkCertificate.Checked || chkReleased.Checked || chkSynopsis.Checked || chkTitle.Checked)
            {
                // Accepts any five-character code with '-' in the middle, such as 'en-GB' or a
                // typed 'pt-BR'; 'english' fails.
                if (cboLanguage.Text != "" && cboLanguage.Text.Length == 5 && cboLanguage.Text.Substring(2, 1) == "-")
                {
                    bOK = true;
                }
                else
                {
                    MessageBox.Show("Language option appears to\nbe an incorrect format.", "Bad Language Option.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                MessageBox.Show("You must have at least one option ticked.", "No options selected.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return bOK;
        }
    }
}
