/*
 * Checks the main window's life cycle against a throwaway database. It covers restoring and saving
 * the settings file, the reopen question at start, opening and version-checking a database,
 * splitting its path, browsing the four tabs and rebuilding the letter indexes. Most tests get
 * their window through MainWindow.Open or Start, which reset the UI harness and delete the
 * settings file first, so each starts from defaults. Message boxes are answered by the harness
 * timer: Ui.Answer picks the button, and Ui.Boxes records caption and text for the asserts.
 * Controls are reached by their private field names, so renaming a field in the form breaks these
 * tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NMJToolbox.Tests
{
    /// <summary>Start, open a database, browse the four tabs, close.</summary>
    public class MainWindowTests
    {
        /// <summary>
        /// Shorthand for reading a private control of the main window.
        /// </summary>
        private static T Ctl<T>(frmMain main, string name)
        {
            return Priv.Get<T>(main, name);
        }

        [Fact]
        public void Start_RestoresSettingsAndReopensTheLastDatabase()
        {
            using (TestDb db = new TestDb())
            {
                // Reset by hand instead of MainWindow.Start, which would delete the settings file
                // this test writes before the window is built.
                Ui.Reset();
                File.WriteAllLines(MainWindow.SettingsFile, new[] { "[Settings]", "ImageQuality=55", "KeepAspect=False",
                    "DisableResize=True", "OverwriteImages=False", "DroppedName=False", "ImageLocation=1",
                    "MainWindowWidth=1000", "MainWindowHeight=700", "LastDBOpen=" + db.DBPath });
                // Answers the 'Confirm Open?' question about reopening LastDBOpen, so the database
                // loads and the grid fills.
                Ui.Answer("Yes");
                frmMain main = Ui.Run(() => { frmMain m = new frmMain(); m.Show(); return m; });
                Ui.Run(() => Application.DoEvents());

                Assert.Contains(Ui.Boxes, b => b.StartsWith("Confirm Open?"));
                Ui.Run(() =>
                {
                    // ImageQuality 55 sets both the track bar and its label text, and
                    // ImageLocation 1 becomes the destination combo's index.
                    Assert.Equal(55, Ctl<TrackBar>(main, "trkQuality").Value);
                    Assert.Equal("Image quality: 55%", Ctl<Label>(main, "lblQuality").Text);
                    Assert.False(Ctl<CheckBox>(main, "chkAspect").Checked);
                    Assert.True(Ctl<CheckBox>(main, "chkDisableResize").Checked);
                    Assert.False(Ctl<CheckBox>(main, "chkOverwriteImage").Checked);
                    Assert.False(Ctl<CheckBox>(main, "chkOrigImageName").Checked);
                    Assert.Equal(1, Ctl<ComboBox>(main, "cboDestination").SelectedIndex);
                    Assert.Equal(1000, main.Width);
                    Assert.Equal(db.DBPath, Ctl<TextBox>(main, "tbDBPath").Text);
                    // Three rows means the database named in LastDBOpen was loaded.
                    Assert.Equal(3, main.dataGridView1.RowCount);
                });
                MainWindow.Close(main);
            }
        }

        [Fact]
        public void Start_DeclinedReopenLeavesNoDatabase()
        {
            Ui.Reset();
            // LastDBOpen names a database that does not exist; with No answered, nothing is opened
            // and the path box stays empty.
            File.WriteAllLines(MainWindow.SettingsFile, new[] { "[Settings]", "LastDBOpen=\\nowhere\\nmj_database\\media.db" });
            Ui.Answer("No");
            // The form is only constructed, never shown, yet the boxes below include the reopen
            // question, so it is asked during construction.
            frmMain main = Ui.Run(() => new frmMain());
            Ui.Run(() => Assert.Equal("", Ctl<TextBox>(main, "tbDBPath").Text));
            // With no database open, New and Modify Episodes do nothing and the artwork button says it does not apply.
            Ui.Run(() => { Priv.Click(main, "btNewVideo_Click"); Priv.Click(main, "btAddMedia_Click"); Priv.Click(main, "btTMDBPics_Click"); });
            // Taking each box's text up to its first colon gives its caption: exactly these two
            // boxes must appear, in this order.
            Assert.Equal(new[] { "Confirm Open?", "Function not available" }, Ui.Boxes.Select(b => b.Substring(0, b.IndexOf(':'))));
            // Disposed rather than closed, since it was never shown.
            Ui.Run(() => main.Dispose());
        }

        [Fact]
        public void OpenDatabase_BacksUpAndFillsGridGenresAndArtists()
        {
            using (TestDb db = new TestDb())
            {
                frmMain main = MainWindow.Open(db);
                // Opening writes a copy of media.db beside it with the .NMJBKUP suffix.
                Assert.True(File.Exists(db.RealDBPath + ".NMJBKUP"));
                Ui.Run(() =>
                {
                    Assert.Equal(3, main.dataGridView1.RowCount);
                    Assert.Equal("SHOW_ID", main.dataGridView1.Columns[0].Name);
                    Assert.Equal("RATING", main.dataGridView1.Columns[8].Name);
                    // The genre filter lists its two fixed entries before the database's genres.
                    Assert.Equal(new[] { "All", "No Genre", "Action", "Drama", "Horror" }, Ctl<ComboBox>(main, "cboGenreFilter").Items.Cast<string>().ToArray());
                    Assert.Equal(new[] { "The Beatles", "Miles Davis" }, Ctl<ComboBox>(main, "cboArtistList").Items.Cast<string>().ToArray());
                    Assert.Equal("TITLE", Ctl<ComboBox>(main, "cboSearchColumn").Text);
                    // Opened again, the database's artists are listed once.
                    Priv.Call(main, "LoadDB");
                    Assert.Equal(new object[] { "The Beatles", "Miles Davis" }, Priv.Get<System.Collections.ArrayList>(main, "alArtist").ToArray());
                });
                MainWindow.Close(main);
            }
        }

        /// <summary>
        /// The middle number must be 8: 1.7.2 is refused as too old, and 1.9.0, 1.10.0 and 2.0.0 as
        /// too new. The 1.10.0 case matters because, compared as text, it would sort before 1.8.
        /// </summary>
        [Theory]
        [InlineData("1.7.2", "lower than the minimum")]
        [InlineData("1.8.3", null)]
        [InlineData("1.9.0", "Version2")]
        [InlineData("1.10.0", "Version2")]
        [InlineData("2.0.0", "Version2")]
        public void OpenDatabase_OnlyVersion18Passes(string version, string refusal)
        {
            using (TestDb db = new TestDb(version))
            {
                frmMain main = MainWindow.Open(db);
                Ui.Run(() =>
                {
                    if (refusal == null)
                    {
                        Assert.Equal(3, main.dataGridView1.RowCount);
                        Assert.DoesNotContain(Ui.Boxes, b => b.StartsWith("Warning:"));
                    }
                    else
                    {
                        // A refused database leaves the path box empty and the grid without rows.
                        Assert.Contains(Ui.Boxes, b => b.StartsWith("Warning: Your DB version (" + version + ")") && b.Contains(refusal));
                        Assert.Equal("", Ctl<TextBox>(main, "tbDBPath").Text);
                        Assert.Equal(0, main.dataGridView1.RowCount);
                    }
                });
                MainWindow.Close(main);
            }
        }

        [Fact]
        public void ParseDBName_SplitsTheShareRootOrRefusesAPathWithoutNmjDatabase()
        {
            frmMain main = MainWindow.Start();
            Ui.Run(() =>
            {
                TextBox path = Ctl<TextBox>(main, "tbDBPath");
                // Worked example: everything before \nmj_database becomes sPath, \srv\nmt, and
                // sMediaPath keeps the nmj_database folder with a trailing backslash.
                path.Text = @"\srv\nmt\nmj_database\media.db";
                Assert.True((bool)Priv.Call(main, "ParseDBName"));
                Assert.Equal(@"\srv\nmt", main.sPath);
                Assert.Equal(@"\srv\nmt\nmj_database\", main.sMediaPath);

                // Without an nmj_database folder the parse returns false, clears sPath and
                // explains why in a box.
                path.Text = @"\srv\nmt\media.db";
                Assert.False((bool)Priv.Call(main, "ParseDBName"));
                Assert.Equal("", main.sPath);
                Assert.Contains(Ui.Boxes, b => b.Contains("it must contain 'nmj_database'"));
            });
            MainWindow.Close(main);
        }

        [Fact]
        public void Browse_TabsShowTheirRowsDetailsAndArtwork()
        {
            using (TestDb db = new TestDb())
            {
                frmMain main = MainWindow.Open(db);
                TabControl tabs = Ctl<TabControl>(main, "tabControl1");
                Ui.Run(() =>
                {
                    // Row 0 is The Matrix: its synopsis shows, and both artwork paths are built
                    // from sPath under nmj_database\media\video.
                    Assert.Equal("A hacker learns the truth.", Ctl<TextBox>(main, "txtShowSynopsis").Text);
                    Assert.Equal(main.sPath + @"\nmj_database\media\video\thumbnail\matrix.jpg", Ctl<PictureBox>(main, "pbThumb").ImageLocation);
                    Assert.Equal(main.sPath + @"\nmj_database\media\video\wallpaper\matrix.jpg", Ctl<PictureBox>(main, "pbWall").ImageLocation);
                });
                MainWindow.SelectRow(main, 1);
                Ui.Run(() =>
                {
                    // Show 2 has no synopsis, and the artwork button names The TVDB for it.
                    Assert.Equal("", Ctl<TextBox>(main, "txtShowSynopsis").Text);
                    Assert.Equal("The TVDB &Images", Ctl<Button>(main, "btTMDBPics").Text);
                    tabs.SelectedIndex = 1;
                });
                Ui.Run(() =>
                {
                    // The episode tab keeps the show: its current row is an episode of show 2.
                    Assert.Equal("VIDEO_ID", main.dataGridView1.Columns[0].Name);
                    Assert.Equal("2", main.dataGridView1.CurrentRow.Cells[19].Value);
                    Assert.Equal("Survivors of a crash.", Ctl<TextBox>(main, "txtPlot").Text);
                    tabs.SelectedIndex = 2;
                });
                MainWindow.SelectRow(main, 1);
                Ui.Run(() =>
                {
                    // Album row 1 fills the album title, artist, genre and release date controls.
                    Assert.Equal("Kind of Blue", Ctl<TextBox>(main, "tbAlbumTitle").Text);
                    Assert.Equal("Miles Davis", Ctl<ComboBox>(main, "cboArtistList").Text);
                    Assert.Equal("Jazz", Ctl<ComboBox>(main, "cboAlbumGenre").Text);
                    Assert.Equal(new DateTime(9998, 1, 1), Ctl<DateTimePicker>(main, "dtAlbumRelDate").Value);
                    tabs.SelectedIndex = 3;
                });
                Ui.Run(() =>
                {
                    // The track tab shows the current track's title, number, album artist and
                    // genre.
                    Assert.Equal("So What", Ctl<TextBox>(main, "tbTrackTitle").Text);
                    Assert.Equal("1", Ctl<TextBox>(main, "tbTrackNo").Text);
                    Assert.Equal("Miles Davis", Ctl<TextBox>(main, "tbAlbumArtist").Text);
                    Assert.Equal("Jazz", Ctl<ComboBox>(main, "cboTrackGenre").Text);
                });
                MainWindow.Close(main);
            }
        }

        [Fact]
        public void Close_SavesTheSettings()
        {
            using (TestDb db = new TestDb())
            {
                frmMain main = MainWindow.Open(db);
                Ui.Run(() =>
                {
                    // Changed just before closing, so the saved file must carry these values and
                    // not the defaults.
                    Ctl<TrackBar>(main, "trkQuality").Value = 70;
                    Ctl<CheckBox>(main, "chkAspect").Checked = false;
                });
                MainWindow.Close(main);
                string[] saved = File.ReadAllLines(MainWindow.SettingsFile);
                Assert.Contains("ImageQuality=70", saved);
                Assert.Contains("KeepAspect=False", saved);
                Assert.Contains("LastDBOpen=" + db.DBPath, saved);
                // ImageLocation=0 is the default index, because MainWindow.Start deleted the
                // settings file.
                Assert.Contains("ImageLocation=0", saved);
                Assert.Contains(saved, l => l.StartsWith("MainWindowWidth="));
            }
        }

        [Fact]
        public void Settings_RoundTripThroughTheFileAndFallBackToTheDefault()
        {
            // Works on NMJCommon directly, with no window: with no file, GetParam returns the
            // default it is given.
            File.Delete(MainWindow.SettingsFile);
            NMJCommon.LoadParam();
            Assert.Equal("en-GB", NMJCommon.GetParam("Language", "en-GB"));
            NMJCommon.UpdateParam("Language", "fr-FR");
            NMJCommon.UpdateParam("LastMediaPath", @"\srv\nmt\TV");
            Assert.Equal("fr-FR", NMJCommon.GetParam("Language", ""));
            // Saved twice and loaded again: the second value replaces the first, and the other key
            // is kept.
            NMJCommon.SaveParam();
            NMJCommon.UpdateParam("Language", "de-DE");
            NMJCommon.SaveParam();
            NMJCommon.LoadParam();
            Assert.Equal("de-DE", NMJCommon.GetParam("Language", ""));
            Assert.Equal(@"\srv\nmt\TV", NMJCommon.GetParam("LastMediaPath", ""));
        }

        [Fact]
        public void RebuildIndexes_FileEveryShowAndAlbumUnderItsLetter()
        {
            using (TestDb db = new TestDb())
            {
                // Adds a group row for a show id that does not exist, and a search title that
                // starts with a digit.
                db.Exec("INSERT INTO VIDEO_GROUP (SHOW_ID, GROUP_NAME) VALUES (99, 'Z')");
                db.Exec("UPDATE SHOW SET SEARCH_TITLE='24 Hours' WHERE SHOW_ID=2");
                frmMain main = MainWindow.Open(db);
                // Queued answers for the next two boxes the rebuilds raise.
                Ui.Answer("Yes", "Yes");
                Ui.Run(() =>
                {
                    Priv.Click(main, "btRebuildIndex_Click");
                    Priv.Click(main, "btRebuildMusicIndex_Click");
                });
                // Expected result: the row for show 99 is gone, show 2's '24 Hours' is filed under
                // #, and shows 1 to 3 each keep one row with their SHOW_TYPE.
                Assert.Equal("1:M:3|2:#:0|3:A:3", string.Join("|", db.Query("SELECT SHOW_ID, GROUP_NAME, SHOW_TYPE FROM VIDEO_GROUP ORDER BY SHOW_ID").Rows.Cast<System.Data.DataRow>().Select(r => r[0] + ":" + r[1] + ":" + r[2])));
                // The music rebuild files albums 1 and 2 under A and K.
                Assert.Equal("1:A|2:K", string.Join("|", db.Query("SELECT MUSIC_ALBUM_ID, GROUP_NAME FROM MUSIC_GROUP ORDER BY MUSIC_ALBUM_ID").Rows.Cast<System.Data.DataRow>().Select(r => r[0] + ":" + r[1])));
                MainWindow.Close(main);
            }
        }
    }
}
