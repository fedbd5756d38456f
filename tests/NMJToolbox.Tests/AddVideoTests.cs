/*
 * Drives frmAddVideo end to end against a test database, and also calls its private path and
 * episode-name helpers directly. The end-to-end tests write small YUV4MPEG2 clips under the root,
 * select a tab and row in the main window, and click a main window handler. The dialog is worked
 * from a callback, with files entered through Mono's own file dialog by reflection and follow-up
 * dialogs answered by Ui.When. Results are read back from the SHOW, VIDEO and related tables as
 * joined strings. Web lookups run through WebStandIn, which is switched offline for the failure
 * cases.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace NMJToolbox.Tests
{
    /// <summary>A new movie or TV show, and a show's episodes, through frmAddVideo.</summary>
    public class AddVideoTests
    {
        /// <summary>
        /// Private instance fields of Mono's dialog classes, read by reflection in Browse.
        /// </summary>
        private const BindingFlags Field = BindingFlags.NonPublic | BindingFlags.Instance;

        public AddVideoTests()
        {
            // xUnit builds a new instance for each test, so WebStandIn.Start runs before every
            // test.
            WebStandIn.Start();
        }

        /// <summary>A 32x16 YUV4MPEG2 clip of 10 frames at 5 fps (2 seconds, 7780 bytes) that MediaInfo reads.</summary>
        internal static string Clip(TestDb db, string name)
        {
            string path = Path.Combine(db.Root, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (FileStream clip = File.Create(path))
            {
                // The header is 40 ASCII bytes and each frame is a 6-byte "FRAME\n" plus 768 bytes
                // of 4:2:0 samples (512 luma and 2 × 128 chroma). That gives 40 + 10 × 774 = 7780,
                // the SIZE the movie test expects, and 10 frames at 5 fps give its RUNTIME of 2.
                byte[] header = Encoding.ASCII.GetBytes("YUV4MPEG2 W32 H16 F5:1 Ip A1:1 C420jpeg\n");
                clip.Write(header, 0, header.Length);
                for (int i = 0; i < 10; i++)
                {
                    clip.Write(Encoding.ASCII.GetBytes("FRAME\n"), 0, 6);
                    clip.Write(new byte[32 * 16 * 3 / 2], 0, 32 * 16 * 3 / 2);
                }
            }
            return path;
        }

        private static string Rows(TestDb db, string sql)
        {
            // Values within a row are joined with ':' and rows with '|', and a NULL column becomes
            // an empty string.
            return string.Join("|", db.Query(sql).Rows.Cast<DataRow>().Select(r => string.Join(":", r.ItemArray)));
        }

        /// <summary>Opens the database, picks a tab and row and clicks a main window button; act works the dialog.</summary>
        private static frmMain Run(TestDb db, int tab, int row, string button, Action<frmAddVideo> act)
        {
            frmMain main = MainWindow.Open(db);
            Ui.Run(() => Priv.Get<TabControl>(main, "tabControl1").SelectedIndex = tab);
            MainWindow.SelectRow(main, row);
            Exception error = null;
            // Unlike the audio tests, act runs directly in the Ui.When callback rather than from a
            // posted call.
            Ui.When<frmAddVideo>(f =>
            {
                try { act(f); }
                catch (Exception ex) { error = ex; f.Close(); }
            });
            Ui.Run(() => Priv.Click(main, button));
            if (error != null) throw error;
            return main;
        }

        /// <summary>Clicks Add and answers Mono's file dialog as a user does: the file's name typed, then Open.</summary>
        private static void Browse(frmAddVideo f, string file)
        {
            OpenFileDialog dialog = Priv.Get<OpenFileDialog>(f, "openFileDialog1");
            // The timer starts before the click because the click opens a modal dialog. Its ticks
            // run in that dialog's message loop and poll every 50 ms until the dialog's form is
            // visible.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                if (!((Form)typeof(CommonDialog).GetField("form", Field).GetValue(dialog)).Visible) return;
                // Disposed on the first tick that finds the form visible, so the file name is
                // entered only once.
                timer.Dispose();
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Field).GetValue(dialog)).Text = file;
                ((Button)typeof(FileDialog).GetField("openSaveButton", Field).GetValue(dialog)).PerformClick();
            };
            timer.Start();
            Priv.Click(f, "button3_Click");
        }

        private static void Select(frmAddVideo f, int row)
        {
            DataGridView grid = Priv.Get<DataGridView>(f, "dgFileList");
            // Sets both the current cell, in column 2, and the row's selection to the given row.
            grid.CurrentCell = grid[2, row];
            grid.Rows[row].Selected = true;
        }

        private static void Finish(frmAddVideo f, string genre)
        {
            Priv.Get<CheckBox>(f, "chkOpenImages").Checked = false;
            Priv.Get<ComboBox>(f, "cboGenre").SelectedItem = genre;
            Priv.Click(f, "btOK_Click");
        }

        [Fact]
        public void NewMovie_ChosenAmongMatches_WritesShowVideoMediaInfoSynopsisCastGenreAndIndex()
        {
            using (TestDb db = new TestDb())
            {
                string file = Clip(db, "Movies/The Matrix.y4m");
                frmMain main = Run(db, 0, 0, "btNewVideo_Click", f =>
                {
                    Browse(f, file);
                    // Handler for the match list: choosing index 1 stores "The Matrix Reloaded",
                    // although the file name gave the title "The Matrix".
                    Ui.When<frmMovieSelect>(m => { Priv.Get<ListBox>(m, "lstMovies").SelectedIndex = 1; Priv.Click(m, "btOK_Click"); });
                    Assert.Equal("The Matrix", Priv.Get<TextBox>(f, "tbTitle").Text);
                    Finish(f, "Action");
                });

                // The show takes ID 4 and the video ID 5. Width, height, codec and FPS come from
                // the clip, rating and date from the chosen match, and SEARCH_TITLE drops "The".
                Assert.Equal("The Matrix Reloaded:Matrix Reloaded:tt0234215:R:6.7:2003-05-15:3:3:32:16:32x16:YUV:5.000:1",
                    Rows(db, "SELECT TITLE, SEARCH_TITLE, TTID, PARENTAL_RATING, RATING, RELEASE_DATE, SHOW_TYPE, UPDATE_STATE, WIDTH, HEIGHT, RESOLUTION, VIDEO_CODEC, FPS, TOTAL_ITEM FROM SHOW WHERE SHOW_ID=4"));
                Assert.Equal("5:The Matrix Reloaded:Movies/The Matrix.y4m:32:16:YUV:5.000:2:7780:tt0234215",
                    Rows(db, "SELECT VIDEO_ID, TITLE, PATH, WIDTH, HEIGHT, VIDEO_CODEC, FPS, RUNTIME, SIZE, TTID FROM VIDEO WHERE SHOW_ID=4"));
                // The synopsis is stored twice: once for the show with an empty VIDEO_ID, and once
                // for video 5 with an empty SHOW_ID.
                Assert.Equal(":4|5:", Rows(db, "SELECT VIDEO_ID, SHOW_ID FROM VIDEO_SYNOPSIS WHERE CONTENT LIKE 'Neo and the rebels%'"));
                // Each cast member likewise gets one show row and one video row.
                Assert.Equal(":4:ACTOR:Neo:Keanu Reeves|5:4:ACTOR:Neo:Keanu Reeves|:4:ACTOR:Persephone:Monica Bellucci|5:4:ACTOR:Persephone:Monica Bellucci",
                    Rows(db, "SELECT VIDEO_ID, SHOW_ID, TYPE, VALUE, NAME FROM VIDEO_ATTR JOIN VIDEO_PERSON USING (VIDEO_PERSON_ID) ORDER BY VIDEO_ATTR_ID"));
                Assert.Equal("Action", db.Scalar("SELECT GENRE FROM VIDEO_GENRE WHERE VIDEO_SHOW_ID=4"));
                // The show is filed under "M", the first letter of its search title.
                Assert.Equal("M", db.Scalar("SELECT GROUP_NAME FROM VIDEO_GROUP WHERE SHOW_ID=4"));
                Ui.Run(() => Assert.Equal("4", main.dataGridView1.CurrentRow.Cells[0].Value.ToString()));
                MainWindow.Close(main);
            }
        }

        [Theory]
        [InlineData(false, "Man of Science, Man of Faith")]
        [InlineData(true, "Man")]
        public void NewTVShow_NamesEpisodesFromTheTVDatabaseOrTheFile(bool offline, string name)
        {
            using (TestDb db = new TestDb())
            {
                // Two Lost season 2 files make the dialog pick TV Show and name the show "Lost
                // Season 2". With the lookup offline, the first episode keeps "Man" from its file
                // name and one failure box is shown.
                string first = Clip(db, "TV/Lost S02E01 - Man.y4m");
                string other = Clip(db, "TV/Lost S02E07 - Other.y4m");
                frmMain main = null;
                WebStandIn.Offline(offline, () => main = Run(db, 0, 0, "btNewVideo_Click", f =>
                {
                    Browse(f, first);
                    Browse(f, other);
                    Assert.Equal("TV Show", Priv.Get<ComboBox>(f, "cboVidType").Text);
                    Finish(f, "Drama");
                }));

                Assert.Equal("4:Lost Season 2:0:2", Rows(db, "SELECT SHOW_ID, TITLE, SHOW_TYPE, TOTAL_ITEM FROM SHOW WHERE SHOW_ID=4"));
                Assert.Equal(offline ? 1 : 0, Ui.Boxes.Count(b => b.StartsWith("TV lookup failed: TheTVDB could not be reached")));
                // Episode and season numbers come from S02E01 and S02E07 in both cases.
                Assert.Equal(name + ":1:2:32|Other:7:2:32", Rows(db, "SELECT TITLE, EPISODE, SEASON, WIDTH FROM VIDEO WHERE SHOW_ID=4 ORDER BY VIDEO_ID"));
                Assert.Equal("Drama", db.Scalar("SELECT GENRE FROM VIDEO_GENRE WHERE VIDEO_SHOW_ID=4"));
                MainWindow.Close(main);
            }
        }

        [Theory]
        [InlineData("Alien", "", "Alien:tt0078748:Horror", null)]
        [InlineData("Anything", "tt0133093", "The Matrix:tt0133093:Horror", null)]
        [InlineData("Nothing Like It", "", "Nothing Like It::Horror", "Movie lookup failed: No valid movie info received.")]
        [InlineData("Alien", "", "Alien::Horror", "Movie lookup failed: TheMovieDB could not be reached (Error: ConnectFailure (Connection refused)).", true)]
        public void NewMovie_LooksUpByTitleOrIMDBId(string title, string ttid, string row, string box, bool offline = false)
        {
            using (TestDb db = new TestDb())
            {
                string file = Clip(db, "Movies/New.y4m");
                frmMain main = null;
                WebStandIn.Offline(offline, () => main = Run(db, 0, 0, "btNewVideo_Click", f =>
                {
                    Browse(f, file);
                    // A refusal leaves the dialog open, and OK works again once the details are in.
                    Priv.Get<TextBox>(f, "tbTitle").Text = "";
                    // Clearing the title makes the first OK fail with the title-or-TTID message
                    // that every case asserts.
                    Finish(f, "Horror");
                    Priv.Get<TextBox>(f, "tbTitle").Text = title;
                    // The second case shows a TTID winning over the title: "Anything" with
                    // tt0133093 stores "The Matrix".
                    Priv.Get<TextBox>(f, "tbTTID").Text = ttid;
                    Priv.Click(f, "btOK_Click");
                    // Closes the dialog in case it is still open after the second OK.
                    f.Close();
                }));

                Assert.Equal(row, Rows(db, "SELECT SHOW.TITLE, VIDEO.TTID, GENRE FROM SHOW JOIN VIDEO USING (SHOW_ID) JOIN VIDEO_GENRE ON VIDEO_SHOW_ID=SHOW_ID WHERE SHOW_ID=4"));
                Assert.Contains(Ui.Boxes, b => b.EndsWith("You must enter a title or an IMDB TTID to continue"));
                // A null box means no failure message is expected, so the count must be 0.
                Assert.Equal(box == null ? 0 : 1, Ui.Boxes.Count(b => b == box));
                MainWindow.Close(main);
            }
        }

        [Theory]
        [InlineData(0, 1)]
        [InlineData(1, 1)]
        public void ModifyEpisodes_AddsRemovesReordersAndRenumbers(int tab, int row)
        {
            using (TestDb db = new TestDb())
            {
                string added = Clip(db, "TV/Lost S01E03 - Third.y4m");
                // Both tab 0 row 1 and tab 1 row 1 open show 2, the season that holds Pilot.
                frmMain main = Run(db, tab, row, "btAddMedia_Click", f =>
                {
                    // Adds S01E03, removes row 1 after the Yes answer, and moves the new row 1 up.
                    // Row 1 is then renumbered twice: to 2 through Alt+E and to 5 through a
                    // double-click on its column 1 cell.
                    Browse(f, added);
                    Select(f, 1);
                    Ui.Answer("Yes");
                    Priv.Click(f, "btRemoveEpisode_Click");
                    Select(f, 1);
                    Priv.Click(f, "btMoveUp_Click");
                    // Each frmEpisodeNumber handler is registered just before the key or
                    // double-click that opens that dialog.
                    Ui.When<frmEpisodeNumber>(n => { Priv.Get<TextBox>(n, "tbNumber").Text = "2"; Priv.Click(n, "btOK_Click"); });
                    Priv.Call(f, "frmAddVideo_KeyUp", f, new KeyEventArgs(Keys.Alt | Keys.E));
                    Select(f, 1);
                    Ui.When<frmEpisodeNumber>(n => { Priv.Get<TextBox>(n, "tbNumber").Text = "5"; Priv.Click(n, "btOK_Click"); });
                    Priv.Call(f, "dgFileList_CellDoubleClick", f, new DataGridViewCellEventArgs(1, 1));
                    Priv.Click(f, "btOK_Click");
                });

                // Pilot, video 2, ends as episode 5 and the added file, video 5, as episode 2
                // titled "Pilot (2)" with the clip's 32x16 resolution.
                Assert.Equal("2:Pilot:5:TV/Lost S01E01 - Pilot.avi:|5:Pilot (2):2:TV/Lost S01E03 - Third.y4m:32x16",
                    Rows(db, "SELECT VIDEO_ID, TITLE, EPISODE, PATH, RESOLUTION FROM VIDEO WHERE SHOW_ID=2 ORDER BY VIDEO_ID"));
                // Two videos remain, so TOTAL_ITEM and TOTAL_EPISODES are both 2.
                Assert.Equal("2:2", Rows(db, "SELECT TOTAL_ITEM, TOTAL_EPISODES FROM SHOW WHERE SHOW_ID=2"));
                MainWindow.Close(main);
            }
        }

        [Theory]
        [InlineData(@"\share\TV\Lost S01E02 - Tabula Rasa.avi", "Lost|1|2|Tabula Rasa")]
        [InlineData(@"\share\TV\Lost S10E11.avi", "Lost|10|11|Episode 11")]
        [InlineData(@"\share\TV\Lost S01E03 Third.avi", "Lost|1|3|Third")]
        [InlineData(@"\share\Movies\Alien.avi", "Alien|||Alien")]
        public void GetEpisodeName_ReadsShowSeasonEpisodeAndTitle(string file, string parts)
        {
            using (frmAddVideo f = Ui.Run(() => new frmAddVideo()))
            {
                // Asks GetEpisodeName for each of the four parts in turn. A name with no SxxEyy
                // tag gives an empty show, season and episode, with the file name as the title. A
                // tag with no title after it gives "Episode" and the episode number.
                Assert.Equal(parts, string.Join("|", new[] { "Show", "SeasonNo", "EpisodeNo", "EpisodeTitle" }.Select(t => (string)Priv.Call(f, "GetEpisodeName", file, t))));
            }
        }

        [Theory]
        [InlineData(@"\srv\nmt\Movies\Alien.avi", "Movies/Alien.avi")]
        [InlineData(@"\srv\nmt\Movies\Alien\BDMV\STREAM\00001.m2ts", "Movies/Alien")]
        [InlineData(@"\srv\nmt\Movies\Alien\VIDEO_TS\VTS_01_1.VOB", "Movies/Alien")]
        [InlineData(@"\srv\nmt\Movies\Ocean's Eleven.avi", "Movies/Ocean''s Eleven.avi")]
        [InlineData("TV/Lost S01E01 - Pilot.avi", "TV/Lost S01E01 - Pilot.avi")]
        public void GetRealPath_StoresThePathBelowTheShareWithSlashes(string file, string stored)
        {
            // Each path is made relative to sMediaPath with forward slashes. A file under BDMV or
            // VIDEO_TS stores the disc folder above it, an apostrophe is doubled as in an SQL
            // literal, and a path that is already relative is kept as it is.
            using (frmAddVideo f = Ui.Run(() => new frmAddVideo { sMediaPath = @"\srv\nmt" }))
            {
                Assert.Equal(stored, Ui.Run(() => (string)Priv.Call(f, "GetRealPath", file)));
            }
        }

        [Theory]
        [InlineData("Movie", "", null, "You must have at least one media file added to continue")]
        [InlineData("Movie", "", "Movies/New.y4m", "You must enter a title or an IMDB TTID to continue")]
        [InlineData("TV Show", "", "Movies/New.y4m", "Error - TV Show and no title.: The Video type is set to TV show but there is no title.")]
        [InlineData("Movie", "New", "TV/Lost S01E01 - Pilot.avi", "Cannot continue, media file TV/Lost S01E01 - Pilot.avi is already in the database.")]
        public void DetailsCompleted_RefusesAndWritesNothing(string type, string title, string file, string message)
        {
            using (TestDb db = new TestDb())
            {
                // With no file, no clip is made and Browse is skipped, which gives the no-media
                // refusal.
                string path = file == null ? null : Clip(db, file);
                frmMain main = Run(db, 0, 0, "btNewVideo_Click", f =>
                {
                    if (path != null) Browse(f, path);
                    Priv.Get<ComboBox>(f, "cboVidType").SelectedItem = type;
                    Priv.Get<TextBox>(f, "tbTitle").Text = title;
                    Priv.Get<CheckBox>(f, "chkOpenImages").Checked = false;
                    Priv.Click(f, "btOK_Click");
                    // A refusal leaves the dialog open, so it is closed here for the main window's
                    // click to return.
                    f.Close();
                });

                Assert.Contains(Ui.Boxes, b => b.Contains(message));
                // The show and video counts must stay at 3 and 4.
                Assert.Equal("3:4", Rows(db, "SELECT (SELECT COUNT(*) FROM SHOW), (SELECT COUNT(*) FROM VIDEO)"));
                MainWindow.Close(main);
            }
        }
    }
}
