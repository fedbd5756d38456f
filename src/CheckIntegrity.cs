/*
 * Checks a SQLite media database and shows the result as a read-only text report. When the form
 * loads, Check opens the file at sDBPath, runs SQLite's own integrity check, then runs one query
 * per entry in saLinks to find rows whose link column names a missing parent row. It also lists
 * shows with no video and albums with no track. Column runs each query and returns its first
 * column as strings. Each bad row or ID adds one to the problem count that ends the report.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace NMJToolbox
{
    public partial class CheckIntegrity : Form
    {
        /// <summary>
        /// The caller must set this before the form is shown, because the Load handler reads it.
        /// </summary>
        public string sDBPath;

        // The links the delete code follows: a table, its column, and the table whose <name>_ID it
        // names. A NULL or empty link is not followed.
        private static readonly string[,] saLinks = {
            { "VIDEO", "SHOW_ID", "SHOW" },
            { "VIDEO_ATTR", "VIDEO_ID", "VIDEO" }, { "VIDEO_BOOKMARK", "VIDEO_ID", "VIDEO" },
            { "VIDEO_CHAPTER", "VIDEO_ID", "VIDEO" }, { "VIDEO_SYNOPSIS", "VIDEO_ID", "VIDEO" },
            { "VIDEO_SYNOPSIS", "SHOW_ID", "SHOW" }, { "VIDEO_ATTR", "SHOW_ID", "SHOW" },
            { "VIDEO_GENRE", "VIDEO_SHOW_ID", "SHOW" }, { "VIDEO_GROUP", "SHOW_ID", "SHOW" },
            { "VIDEO_LAST_OPEN", "SHOW_ID", "SHOW" },
            { "MUSIC_ATTR", "MUSIC_ID", "MUSIC" }, { "MUSIC_PLS_ITEM", "MUSIC_ID", "MUSIC" },
            { "MUSIC_LAST_OPEN", "MUSIC_ID", "MUSIC" },
            { "MUSIC_ATTR", "MUSIC_ALBUM_ID", "MUSIC_ALBUM" }, { "MUSIC_GROUP", "MUSIC_ALBUM_ID", "MUSIC_ALBUM" },
            { "MUSIC", "MUSIC_ALBUM_ID", "MUSIC_ALBUM" } };

        public CheckIntegrity()
        {
            InitializeComponent();
        }

        private void CheckIntegrity_Load(object sender, EventArgs e)
        {
            txtReport.Text = Check();
        }

        /// <summary>
        /// Runs SQLite's integrity check, then lists the rows whose link points nowhere and the
        /// shows and albums with no episodes or tracks.
        /// </summary>
        private string Check()
        {
            // Stops early, since opening a path that does not exist would make SQLite create a
            // new, empty database file.
            if (!File.Exists(sDBPath))
            {
                return "Database not found: " + sDBPath;
            }
            StringBuilder sbReport = new StringBuilder();
            int iProblems = 0;
            try
            {
                using (SQLiteConnection cnnCheck = new SQLiteConnection("data source=" + sDBPath))
                {
                    cnnCheck.Open();
                    foreach (string sResult in Column(cnnCheck, "PRAGMA integrity_check"))
                    {
                        sbReport.AppendLine("SQLite integrity check: " + sResult);
                        iProblems += sResult == "ok" ? 0 : 1;
                    }
                    List<KeyValuePair<string, string>> lChecks = new List<KeyValuePair<string, string>>();
                    // Every table in saLinks needs a <table>_ID column and every target needs a
                    // <target>_ID column, because the query built here selects and matches on
                    // those names.
                    for (int i = 0; i < saLinks.GetLength(0); i++)
                    {
                        string sTable = saLinks[i, 0], sColumn = saLinks[i, 1], sTarget = saLinks[i, 2];
                        // In SQLite a NULL column makes "<> ''" NULL, so both NULL and empty links
                        // drop out. For example, a VIDEO row with SHOW_ID 7 is listed when no SHOW
                        // row has SHOW_ID 7.
                        lChecks.Add(new KeyValuePair<string, string>(sTable + "." + sColumn + " points to no " + sTarget + ", " + sTable + "_ID",
                            "SELECT " + sTable + "_ID FROM " + sTable + " t WHERE " + sColumn + " <> '' AND NOT EXISTS (SELECT 1 FROM " + sTarget + " p WHERE p." + sTarget + "_ID=t." + sColumn + ")"));
                    }
                    lChecks.Add(new KeyValuePair<string, string>("SHOW with no VIDEO, SHOW_ID",
                        "SELECT SHOW_ID FROM SHOW s WHERE NOT EXISTS (SELECT 1 FROM VIDEO v WHERE v.SHOW_ID=s.SHOW_ID)"));
                    lChecks.Add(new KeyValuePair<string, string>("MUSIC_ALBUM with no MUSIC, MUSIC_ALBUM_ID",
                        "SELECT MUSIC_ALBUM_ID FROM MUSIC_ALBUM a WHERE NOT EXISTS (SELECT 1 FROM MUSIC m WHERE m.MUSIC_ALBUM_ID=a.MUSIC_ALBUM_ID)"));
                    foreach (KeyValuePair<string, string> kvCheck in lChecks)
                    {
                        List<string> lIDs = Column(cnnCheck, kvCheck.Value);
                        if (lIDs.Count > 0)
                        {
                            sbReport.AppendLine(kvCheck.Key + " " + string.Join(", ", lIDs.ToArray()));
                            // Each orphan ID counts once, so three IDs from one check add 3.
                            iProblems += lIDs.Count;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the report keeps the lines already written and ends with the error,
                // without a problem count.
                return sbReport + "Error: " + ex.Message;
            }
            sbReport.Append(iProblems == 0 ? "No problems found." : iProblems + " problem(s) found.");
            return sbReport.ToString();
        }

        private static List<string> Column(SQLiteConnection cnnCheck, string sSQL)
        {
            List<string> lValues = new List<string>();
            using (SQLiteCommand cmdCheck = new SQLiteCommand(sSQL, cnnCheck))
            using (SQLiteDataReader drCheck = cmdCheck.ExecuteReader())
            {
                while (drCheck.Read())
                {
                    // A NULL value becomes an empty string here.
                    lValues.Add(drCheck.GetValue(0).ToString());
                }
            }
            return lValues;
        }
    }
}
