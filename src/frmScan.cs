/*
 * When the form loads, Scan compares the media files under ScanPath with the PATH values in the
 * VIDEO and MUSIC tables of the database at DBPath. The files with no matching row are shown in
 * the read-only report box. DBPath and ScanPath must be set before the form is shown, because Load
 * runs the scan once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace NMJToolbox
{
    public partial class frmScan : Form
    {
        public string DBPath;
        public string ScanPath;

        /// <summary>
        /// Compared against the lowercased extension, so ".AVI" also matches; files with any other
        /// extension are never listed.
        /// </summary>
        private static readonly string[] saMediaExt = { ".avi", ".mkv", ".mp4", ".m4v", ".mpg", ".mpeg", ".wmv", ".mov", ".ts", ".iso",
            ".mp3", ".flac", ".m4a", ".ogg", ".wma", ".wav", ".aac" };

        public frmScan()
        {
            InitializeComponent();
        }

        private void frmScan_Load(object sender, EventArgs e)
        {
            txtReport.Text = Scan();
        }

        /// <summary>
        /// Lists the video and audio files under ScanPath that no VIDEO or MUSIC row names, each as
        /// the rows store it: relative to ScanPath with '/', e.g. "Movies/Alien.avi".
        /// </summary>
        private string Scan()
        {
            if (!File.Exists(DBPath) || !Directory.Exists(ScanPath))
            {
                return "Open a database and set the actual NMT drive first.";
            }
            HashSet<string> hsStored = new HashSet<string>();
            foreach (DataRow drPath in NMJCommon.GetTable("SELECT PATH FROM VIDEO UNION SELECT PATH FROM MUSIC", DBPath).Rows)
            {
                hsStored.Add(drPath[0].ToString());
            }
            List<string> lUnlisted = new List<string>();
            string sRoot = Path.GetFullPath(ScanPath);
            try
            {
                foreach (string sFile in Directory.GetFiles(sRoot, "*", SearchOption.AllDirectories))
                {
                    // For example, sRoot "D:\Share" and file "D:\Share\Movies\Alien.avi" give
                    // "Movies/Alien.avi". The lookup in hsStored is case-sensitive.
                    string sStored = sFile.Substring(sRoot.Length).Replace('\\', '/').TrimStart('/');
                    if (Array.IndexOf(saMediaExt, Path.GetExtension(sFile).ToLower()) >= 0 && !hsStored.Contains(sStored))
                    {
                        lUnlisted.Add(sStored);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during the walk replaces the whole report, and files already
                // collected are dropped.
                return "Error: " + ex.Message;
            }
            // The count line is added after sorting, so it always stays last.
            lUnlisted.Sort(StringComparer.Ordinal);
            lUnlisted.Add(lUnlisted.Count + " media file(s) under " + ScanPath + " not in the database.");
            return string.Join(Environment.NewLine, lUnlisted.ToArray());
        }
    }
}
