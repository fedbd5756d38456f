/*
 * Runs xUnit tests of bulk movie updates and artwork downloads against a local Python server that
 * every web request reaches through the default proxy. WebStandIn.Start launches that server once
 * and points WebRequest.DefaultWebProxy at it. WebServicesTests calls Start in its constructor, so
 * the server is running before any test body. Each test opens the main window on a TestDb, queues
 * steps for the dialog a button opens, and clicks that button inside Ui.Run. It then checks the
 * database rows, the written image files and the message boxes that were shown.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace NMJToolbox.Tests
{
    /// <summary>
    /// Starts the web stand-in (stubs/webstandin/server.py) once, on a free port, and sends the
    /// program's web requests to it as http_proxy does for a user. It stops when the tests end.
    /// </summary>
    public static class WebStandIn
    {
        /// <summary>
        /// Shared by every test in the process; a running process here means Start has nothing left
        /// to do.
        /// </summary>
        private static Process server;

        public static void Start()
        {
            // xUnit builds a new WebServicesTests for each test, so Start runs once per test; this
            // check keeps it to a single server.
            if (server != null && !server.HasExited)
            {
                return;
            }
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the output directory, one parent at a time, until a directory holds
            // stubs/webstandin/server.py.
            while (!File.Exists(Path.Combine(dir, "stubs", "webstandin", "server.py")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            // The argument 0 lets the system pick the port, and the first output line reports it.
            // Standard output is read once for that line; standard error is drained below.
            server = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(dir, "stubs", "webstandin", "server.py") + "\" 0")
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            });
            string port = server.StandardOutput.ReadLine().Split(' ').Last();
            // Reads standard error in the background so the server does not block once that pipe
            // buffer fills.
            server.BeginErrorReadLine();
            AppDomain.CurrentDomain.ProcessExit += (s, e) => server.Kill();
            // Requests made without their own proxy use DefaultWebProxy, so the program's web
            // traffic goes to the local server.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
        }

        /// <summary>Runs the steps with the web databases out of reach, as with no network.</summary>
        public static void Offline(bool offline, Action steps)
        {
            // The proxy is saved and put back in finally, so later tests reach the server again
            // even if the steps throw.
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // Port 1 on the loopback address normally has no listener, so each request fails to
            // connect.
            if (offline) WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
            try { steps(); }
            finally { WebRequest.DefaultWebProxy = proxy; }
        }
    }

    /// <summary>Bulk movie update and artwork download from the two web databases.</summary>
    public class WebServicesTests
    {
        public WebServicesTests()
        {
            WebStandIn.Start();
        }

        // Runs a dialog's steps after the harness's timer tick that found it, so that the timer can
        // answer the message boxes the steps show (it does not fire again inside its own tick).
        private static void Later(Form form, Action steps)
        {
            // BeginInvoke posts the steps to the form's message queue, so they run after the
            // current handler returns.
            form.BeginInvoke((MethodInvoker)(() => steps()));
        }

        // Mono's PictureBox throws when its image location changes while its earlier download is
        // still running; the tests click faster than a user, so each image is loaded at once.
        private static frmSelectShowImages LoadAtOnce(frmSelectShowImages form)
        {
            foreach (string box in new[] { "pbPost", "pbThumb", "pbWall" })
            {
                Priv.Get<PictureBox>(form, box).WaitOnLoad = true;
            }
            return form;
        }

        /// <summary>
        /// Joins the columns of the first matching row with "|". An empty column still leaves its
        /// separator: RELEASE_DATE '' ends "R|" with an empty last field.
        /// </summary>
        private static string Row(TestDb db, int showId, string columns)
        {
            return string.Join("|", db.Query("SELECT " + columns + " FROM SHOW WHERE SHOW_ID=" + showId).Rows[0].ItemArray);
        }

        [Fact]
        public void BulkUpdate_FillsTheTickedFieldsOfEveryMovieAndCountsFailures()
        {
            using (TestDb db = new TestDb())
            {
                // Show 1 gets a lowercase title and empty rating and date, so the lookup's values
                // are plain to see afterwards.
                db.Exec("UPDATE SHOW SET TITLE='matrix', SEARCH_TITLE='matrix', PARENTAL_RATING='', RELEASE_DATE='' WHERE SHOW_ID=1");
                // Show 4 has an IMDB id neither database knows, so it is the one failed movie
                // among the three processed.
                db.Exec("INSERT INTO SHOW (SHOW_ID, TITLE, SEARCH_TITLE, SHOW_TYPE, TTID) VALUES (4, 'Unknown', 'Unknown', '3', 'tt0000001')");
                frmMain main = MainWindow.Open(db);
                string log = null;
                Ui.When<frmBulkTMDB>(f => Later(f, () =>
                {
                    // Release date is left unticked, so RELEASE_DATE must stay empty while the
                    // ticked fields change.
                    Priv.Get<CheckBox>(f, "chkReleased").Checked = false;
                    Priv.Click(f, "button2_Click");
                    log = Priv.Get<TextBox>(f, "txtOutputLog").Text;
                    Priv.Click(f, "btCancel_Click");
                }));
                Ui.Run(() => Priv.Click(main, "button1_Click_2"));

                // The log names the failing id with its place in the run; "(1/3)" shows three
                // movies were processed.
                Assert.Contains("[tt0000001]  (1/3) " + Environment.NewLine + "Movie lookup failed", log);
                Assert.EndsWith("Successful: 2" + Environment.NewLine + "Failed :    1", log);
                Assert.Equal("The Matrix|Matrix|R|", Row(db, 1, "TITLE, SEARCH_TITLE, PARENTAL_RATING, RELEASE_DATE"));
                Assert.StartsWith("Thomas Anderson", db.Scalar("SELECT CONTENT FROM VIDEO_SYNOPSIS WHERE SHOW_ID=1"));
                Assert.StartsWith("The crew of a commercial", db.Scalar("SELECT CONTENT FROM VIDEO_SYNOPSIS WHERE SHOW_ID=3"));
                // Show 2 and show 4 keep their titles; the failed lookup on show 4 wrote nothing.
                Assert.Equal("Lost Season 1|Unknown", string.Join("|", db.Query("SELECT TITLE FROM SHOW WHERE SHOW_ID IN (2, 4)").Rows.Cast<System.Data.DataRow>().Select(r => r[0])));
                // The grid shows the new title, so the window's data was refreshed after the
                // update.
                Ui.Run(() => Assert.Equal("The Matrix", main.dataGridView1[1, 0].Value));
                Assert.True(main.Enabled);
                MainWindow.Close(main);
            }
        }

        /// <summary>
        /// "en_GB", with an underscore, is refused as a language even with all boxes ticked.
        /// "en-GB" with nothing ticked is refused as well.
        /// </summary>
        [Theory]
        [InlineData("en_GB", true, "Bad Language Option.")]
        [InlineData("en-GB", false, "No options selected.")]
        public void BulkUpdate_RefusesABadLanguageOrNoTickedField(string language, bool ticked, string caption)
        {
            using (TestDb db = new TestDb())
            {
                db.Exec("UPDATE SHOW SET TITLE='matrix' WHERE SHOW_ID=1");
                frmMain main = MainWindow.Open(db);
                string log = null;
                Ui.When<frmBulkTMDB>(f => Later(f, () =>
                {
                    Priv.Get<ComboBox>(f, "cboLanguage").Text = language;
                    foreach (string box in new[] { "chkTitle", "chkCertificate", "chkReleased", "chkSynopsis" })
                    {
                        Priv.Get<CheckBox>(f, box).Checked = ticked;
                    }
                    Priv.Click(f, "button2_Click");
                    log = Priv.Get<TextBox>(f, "txtOutputLog").Text;
                    Priv.Click(f, "btCancel_Click");
                }));
                Ui.Run(() => Priv.Click(main, "button1_Click_2"));

                // The test expects a box whose text starts with the caption followed by ": ".
                Assert.Contains(Ui.Boxes, b => b.StartsWith(caption + ": "));
                // An empty log and the unchanged title show that neither refusal started the
                // update.
                Assert.Equal("", log);
                Assert.Equal("matrix", db.Scalar("SELECT TITLE FROM SHOW WHERE SHOW_ID=1"));
                MainWindow.Close(main);
            }
        }

        [Fact]
        public void Artwork_MovieDownloadsTheChosenImagesResizedAndUpdatesTheRow()
        {
            using (TestDb db = new TestDb())
            {
                frmMain main = MainWindow.Open(db);
                Ui.When<frmSelectShowImages>(f =>
                {
                    LoadAtOnce(f);
                    // Index 0 of each list is the current image. One forward click picks poster-1,
                    // two thumb clicks pick poster-2, and one wallpaper click picks backdrop-1.
                    Priv.Click(f, "btPostFwd_Click");
                    Priv.Click(f, "btThumbFwd_Click");
                    Priv.Click(f, "btThumbFwd_Click");
                    Priv.Click(f, "btWallFwd_Click");
                    // As a click does: Mono raises CheckStateChanged for CheckState, not for Checked.
                    Priv.Get<CheckBox>(f, "chkAll").CheckState = CheckState.Checked;
                    Priv.Click(f, "btOK_Click");
                });
                Ui.Run(() => Priv.Click(main, "btTMDBPics_Click"));

                Assert.Equal("nmj_database/media/video/poster/matrix-poster-1.jpg|nmj_database/media/video/thumbnail/matrix-poster-2.jpg|"
                    + "nmj_database/media/video/wallpaper/matrix-backdrop-1.jpg|The Matrix", Row(db, 1, "DETAIL_POSTER, THUMBNAIL, WALLPAPER, TITLE"));
                Assert.True(main.Enabled);
                string video = Path.Combine(db.Root, "nmj_database", "media", "video");
                using (Image poster = Image.FromFile(Path.Combine(video, "poster", "matrix-poster-1.jpg")))
                using (Image wall = Image.FromFile(Path.Combine(video, "wallpaper", "matrix-backdrop-1.jpg")))
                {
                    // The saved files are resized versions of the chosen images: the poster is 124
                    // pixels wide and the wallpaper is 720 high.
                    Assert.Equal(124, poster.Width);
                    Assert.Equal(720, wall.Height);
                }
                Assert.True(File.Exists(Path.Combine(video, "thumbnail", "matrix-poster-2.jpg")));
                // An album has no artwork to look up in the web databases.
                Ui.Run(() => { Priv.Get<TabControl>(main, "tabControl1").SelectedIndex = 2; Priv.Click(main, "btTMDBPics_Click"); });
                Assert.StartsWith("Function not available:", Ui.Boxes.Last());
                MainWindow.Close(main);
            }
        }

        [Fact]
        public void Artwork_TVShowOffersTheBannersOfItsSeasonAndBrowsingWraps()
        {
            using (TestDb db = new TestDb())
            {
                frmMain main = MainWindow.Open(db);
                // Row 1 of the grid is show 2, the TV show "Lost Season 1".
                MainWindow.SelectRow(main, 1);
                string[] posters = null, walls = null;
                string labels = null;
                Ui.When<frmSelectShowImages>(f =>
                {
                    LoadAtOnce(f);
                    posters = Priv.Get<ArrayList>(f, "alPoster").Cast<string>().ToArray();
                    walls = Priv.Get<ArrayList>(f, "alWall").Cast<string>().ToArray();
                    // Back from index 0 wraps to the last poster, giving "Image 3/3". Three
                    // forward clicks over two wallpapers go 1, 0, 1, giving "Image 2/2".
                    Priv.Click(f, "btPostBack_Click");
                    for (int i = 0; i < 3; i++)
                    {
                        Priv.Click(f, "btWallFwd_Click");
                    }
                    labels = Priv.Get<Label>(f, "lblPost").Text + ", " + Priv.Get<Label>(f, "lblWall").Text;
                    // The thumbnail box is left unticked, so THUMBNAIL stays empty in the row
                    // checked below.
                    Priv.Get<CheckBox>(f, "cbPost").Checked = true;
                    Priv.Get<CheckBox>(f, "cbWall").Checked = true;
                    Priv.Click(f, "btOK_Click");
                });
                Ui.Run(() => Priv.Click(main, "btTMDBPics_Click"));

                // Season 2's banner and the wide season banner are left out; the poster goes to both lists.
                Assert.Equal(new[] { "", "http://www.thetvdb.com/banners/_cache/posters/73739-1.jpg", "http://www.thetvdb.com/banners/_cache/seasons/73739-1.jpg" }, posters);
                Assert.Equal(new[] { "", "http://www.thetvdb.com/banners/_cache/fanart/original/73739-1.jpg" }, walls);
                Assert.Equal("Image 3/3, Image 2/2", labels);
                // The chosen poster was the season image, yet it is saved as poster/73739-1.jpg.
                Assert.Equal("nmj_database/media/video/poster/73739-1.jpg||nmj_database/media/video/wallpaper/73739-1.jpg", Row(db, 2, "DETAIL_POSTER, THUMBNAIL, WALLPAPER"));
                Assert.True(File.Exists(Path.Combine(db.Root, "nmj_database", "media", "video", "poster", "73739-1.jpg")));
                MainWindow.Close(main);
            }
        }

        [Theory]
        [InlineData(false, "3")]
        [InlineData(true, "0")]
        [InlineData(true, "0", true)]
        public void Artwork_CancelOrAFailedLookupChangesNothing(bool ok, string showType, bool offline = false)
        {
            using (TestDb db = new TestDb())
            {
                // An IMDB id neither web database knows: the dialog offers only the current images.
                db.Exec("UPDATE SHOW SET SHOW_TYPE='" + showType + "', TTID=" + (ok ? "'tt0000001'" : "TTID") + " WHERE SHOW_ID=1");
                string before = Row(db, 1, "*");
                frmMain main = MainWindow.Open(db);
                int offered = 0;
                Ui.When<frmSelectShowImages>(f =>
                {
                    LoadAtOnce(f);
                    // With an unknown id each list holds only the current image: 1+1+1=3. The
                    // known id gives 9 in all three lists together.
                    offered = Priv.Get<ArrayList>(f, "alPoster").Count + Priv.Get<ArrayList>(f, "alThumb").Count + Priv.Get<ArrayList>(f, "alWall").Count;
                    // In a list of one image a forward click wraps back to the current image, so
                    // OK saves nothing new.
                    Priv.Click(f, "btPostFwd_Click");
                    Priv.Click(f, "btThumbFwd_Click");
                    Priv.Click(f, "btWallFwd_Click");
                    Priv.Get<CheckBox>(f, "chkAll").CheckState = CheckState.Checked;
                    Priv.Click(f, ok ? "btOK_Click" : "btCancel_Click");
                });
                WebStandIn.Offline(offline, () => Ui.Run(() => Priv.Click(main, "btTMDBPics_Click")));

                // Offline, each lookup that fails shows its own box, and two are expected; online,
                // none is.
                Assert.Equal(offline ? 2 : 0, Ui.Boxes.Count(b => b.Contains("lookup failed: The") && b.Contains("could not be reached")));
                Assert.Equal(ok ? 3 : 9, offered);
                Assert.Equal(before, Row(db, 1, "*"));
                // No media directory means no image file was written in any of the three cases.
                Assert.False(Directory.Exists(Path.Combine(db.Root, "nmj_database", "media")));
                MainWindow.Close(main);
            }
        }

        [Theory]
        [InlineData("http://image.tmdb.org/t/p/original/no-such-image.jpg")]
        [InlineData("http://api.themoviedb.org/2.1/Movie.imdbLookup/en/xml/YOUR_TMDB_API_KEY/tt0133093")]
        public void DownloadImage_IsNullWhenTheImageCannotBeHad(string url)
        {
            // One URL names an image the server lacks, the other an API lookup; each must return
            // null.
            Assert.Null(NMJCommon.DownloadImage(url));
        }
    }
}
