/*
 * Checks the bulk genre form, the integrity check and the media scan, either through the main
 * window's buttons with Ui.When handling the form that opens, or by building the form and calling
 * its private method. Genres() and Report() turn the database and a form's report box into single
 * strings. Carriage returns are dropped so reports split on '\n'.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NMJToolbox.Tests
{
    /// <summary>Bulk genre edit, integrity check, media scan.</summary>
    public class UtilityTests
    {
        private static string Genres(TestDb db)
        {
            // Sorted "id:genre" pairs joined with '|', e.g. "1:Action|1:Sci-Fi", so any added,
            // lost or doubled row changes the string.
            return string.Join("|", db.Query("SELECT VIDEO_SHOW_ID, GENRE FROM VIDEO_GENRE ORDER BY VIDEO_SHOW_ID, GENRE").Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1]));
        }

        // Picks the shows at the given places in the list, puts the genre in the box and clicks.
        private static void Change(frmBulkGenres form, string genre, string button, params int[] shows)
        {
            ListBox list = Priv.Get<ListBox>(form, "lstShows");
            // Clearing first means only the listed indexes are picked, not ones left from an
            // earlier call.
            list.ClearSelected();
            foreach (int show in shows) list.SetSelected(show, true);
            Priv.Get<ComboBox>(form, "cboGenre").Text = genre;
            Priv.Click(form, button);
        }

        private static string Report(Form form)
        {
            return Priv.Get<TextBox>(form, "txtReport").Text.Replace("\r", "");
        }

        [Fact]
        public void BulkGenreEdit_GivesAndTakesAGenreAndTheMainWindowRefreshes()
        {
            using (TestDb db = new TestDb())
            {
                frmMain main = MainWindow.Open(db);
                string[] shown = null;
                Ui.When<frmBulkGenres>(f =>
                {
                    // Listed by title: Alien, Lost Season 1, The Matrix.
                    Change(f, "Sci-Fi", "btAdd_Click", 0, 2);
                    Change(f, "Horror", "btRemove_Click", 0);
                    // The list text shows each show's genres after both changes, read before the
                    // form closes.
                    shown = Priv.Get<ListBox>(f, "lstShows").Items.Cast<DataRowView>().Select(r => r["SHOW_TEXT"].ToString()).ToArray();
                    f.Close();
                });
                Ui.Run(() =>
                {
                    Priv.Get<ComboBox>(main, "cboGenreFilter").Text = "Horror";
                    // Before the edit one show has Horror; after the form closes the grid is
                    // refreshed and none has.
                    Assert.Equal(1, main.dataGridView1.RowCount);
                    Priv.Click(main, "btBulkGenreEdit_Click");
                    Assert.Equal(0, main.dataGridView1.RowCount);
                });
                Assert.Equal(new[] { "Alien (Sci-Fi)", "Lost Season 1 (Drama)", "The Matrix (Action, Sci-Fi)" }, shown);
                // Show 3, Alien, now has Sci-Fi in place of Horror, and The Matrix has Sci-Fi
                // beside Action.
                Assert.Equal("1:Action|1:Sci-Fi|2:Drama|3:Sci-Fi", Genres(db));
                MainWindow.Close(main);
            }
        }

        [Theory]
        [InlineData("Drama", "btAdd_Click")]
        [InlineData(" ", "btAdd_Click")]
        [InlineData("Action", "btRemove_Click")]
        public void BulkGenreEdit_NoDuplicateNoBlankGenreOnlyThePickedShows(string genre, string button)
        {
            using (TestDb db = new TestDb())
            {
                string before = Genres(db);
                Ui.Run(() =>
                {
                    // Built directly, the form needs its connection string set before SetUpForm
                    // loads the list.
                    frmBulkGenres form = new frmBulkGenres { sDBConnString = "data source=" + db.DBPath };
                    form.SetUpForm();
                    // Index 1 is Lost, which already has Drama and has no Action; the blank genre
                    // is refused too, so the table stays as it was.
                    Change(form, genre, button, 1);
                    form.Dispose();
                });
                Assert.Equal(before, Genres(db));
            }
        }

        [Fact]
        public void CheckIntegrity_ReportsSQLitesCheckAndRowsThatPointNowhere()
        {
            using (TestDb db = new TestDb())
            {
                // Video 5 points at a show that does not exist; the index is made so its pages can
                // be orphaned.
                db.Exec("INSERT INTO VIDEO (VIDEO_ID, SHOW_ID) VALUES (5, 99); CREATE INDEX IX_LOST ON VIDEO(TITLE)");
                // Removing the index from the schema without dropping it leaves its pages unused,
                // which SQLite's own check reports.
                db.Exec("PRAGMA writable_schema=ON; DELETE FROM sqlite_master WHERE name='IX_LOST'");
                frmMain main = MainWindow.Open(db);
                string report = null;
                Ui.When<CheckIntegrity>(f => { report = Report(f); f.Close(); });
                Ui.Run(() => Priv.Click(main, "btCheckIntegrity_Click"));
                Assert.Matches("^SQLite integrity check: .*\nPage \\d+ is never used\n", report);
                // Each problem line names the table, the column, the missing table and the
                // offending id; the count covers the SQLite fault and the dangling video.
                Assert.EndsWith("\nVIDEO.SHOW_ID points to no SHOW, VIDEO_ID 5\n2 problem(s) found.", report);
                MainWindow.Close(main);
            }
        }

        // The seed's VIDEO_SYNOPSIS and MUSIC_ATTR rows carry one link and a NULL: no problem.
        [Theory]
        [InlineData("SELECT 1", "SQLite integrity check: ok", "No problems found.")]
        [InlineData("INSERT INTO VIDEO_BOOKMARK (VIDEO_ID) VALUES (9)", "VIDEO_BOOKMARK.VIDEO_ID points to no VIDEO, VIDEO_BOOKMARK_ID 1", "1 problem(s) found.")]
        [InlineData("INSERT INTO VIDEO_ATTR (VIDEO_ID, SHOW_ID) VALUES (NULL, 9)", "VIDEO_ATTR.SHOW_ID points to no SHOW, VIDEO_ATTR_ID 1", "1 problem(s) found.")]
        [InlineData("DELETE FROM SHOW WHERE SHOW_ID=3", "VIDEO_GENRE.VIDEO_SHOW_ID points to no SHOW, VIDEO_GENRE_ID 3", "2 problem(s) found.")]
        [InlineData("DELETE FROM VIDEO WHERE SHOW_ID=2", "SHOW with no VIDEO, SHOW_ID 2", "2 problem(s) found.")]
        [InlineData("DELETE FROM MUSIC WHERE MUSIC_ID=3", "MUSIC_ATTR.MUSIC_ID points to no MUSIC, MUSIC_ATTR_ID 11, 12, 13", "4 problem(s) found.")]
        [InlineData("DELETE FROM MUSIC_ALBUM WHERE MUSIC_ALBUM_ID=1", "MUSIC.MUSIC_ALBUM_ID points to no MUSIC_ALBUM, MUSIC_ID 1, 2", "4 problem(s) found.")]
        public void CheckIntegrity_FindsEachKindOfFault(string fault, string line, string total)
        {
            using (TestDb db = new TestDb())
            {
                db.Exec(fault);
                string[] report = Ui.Run(() =>
                {
                    CheckIntegrity form = new CheckIntegrity { sDBPath = db.DBPath };
                    // Check returns the report text without the form being shown.
                    string text = (string)Priv.Call(form, "Check");
                    form.Dispose();
                    return text.Replace("\r", "").Split('\n');
                });
                // Ids of several bad rows of one kind share a line, e.g. MUSIC_ATTR_ID 11, 12, 13.
                Assert.Contains(line, report);
                Assert.Equal(total, report.Last());
            }
        }

        [Fact]
        public void MissingOrBrokenDatabaseAndMissingDrive_AreReported()
        {
            using (TestDb db = new TestDb())
            {
                string broken = db.DBPath.Replace("media.db", "broken.db");
                // A text file long enough to hold a header makes SQLite reject the file as not a
                // database.
                File.WriteAllText(broken, "not a database, just text long enough to fill a header page......");
                Ui.Run(() =>
                {
                    Assert.Equal("Database not found: ", (string)Priv.Call(new CheckIntegrity { sDBPath = "" }, "Check"));
                    Assert.StartsWith("Error: file is not a database", (string)Priv.Call(new CheckIntegrity { sDBPath = broken }, "Check"));
                    // The scan refuses to run with no drive path set.
                    Assert.Equal("Open a database and set the actual NMT drive first.", (string)Priv.Call(new frmScan { DBPath = db.DBPath, ScanPath = "" }, "Scan"));
                });
            }
        }

        [Fact]
        public void Scan_ListsTheMediaFilesNoRowNames()
        {
            using (TestDb db = new TestDb())
            {
                foreach (string file in new[] { "Movies/The Matrix.avi", "Movies/New Film.mkv", "Music/Abbey/01.mp3", "Music/Abbey/03.MP3", "Music/Abbey/cover.jpg" })
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(db.Root, file)));
                    File.WriteAllText(Path.Combine(db.Root, file), "");
                }
                frmMain main = MainWindow.Open(db);
                string report = null;
                Ui.When<frmScan>(f => { report = Report(f); f.Close(); });
                Ui.Run(() =>
                {
                    // The scan root is the backslash drive path ending in a backslash, as in the
                    // main window.
                    Priv.Get<ComboBox>(main, "cboActualDrive").Text = db.Root.Replace("/", "\\") + "\\";
                    Priv.Click(main, "btScan_Click");
                });
                // The Matrix.avi and 01.mp3 have rows and cover.jpg is no media file, so two
                // remain; .MP3 counts despite its case, and paths are listed relative with '/'.
                Assert.Equal("Movies/New Film.mkv\nMusic/Abbey/03.MP3\n2 media file(s) under " + db.Root.Replace("/", "\\") + "\\ not in the database.", report);
                MainWindow.Close(main);
            }
        }
    }
}
