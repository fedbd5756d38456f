/*
 * Drives the main window against a TestDb seed database and checks the grid, the message boxes and
 * the rows written back. Each test opens the window with MainWindow.Open and changes controls or
 * calls private handlers through Priv inside Ui.Run. It then reads results with db.Scalar and
 * closes the window. Ui.Boxes entries take the form "caption: text", so Captions() gives the
 * captions in order. Rules that read no form state run on an unbuilt frmMain through Rule. The
 * tests select the row for id n at index n-1.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace NMJToolbox.Tests
{
    /// <summary>The main window's own work on the open database.</summary>
    public class MainWorkTests
    {
        private static T Ctl<T>(frmMain main, string name)
        {
            // Thin wrapper so a control can be fetched by its private field name, typed, in one
            // call.
            return Priv.Get<T>(main, name);
        }

        private static string Ids(frmMain main)
        {
            // Joins the first cell of every grid row with commas, e.g. "1,2,3,4", so a whole list
            // compares as one string whatever grid the current tab shows.
            return string.Join(",", main.dataGridView1.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
        }

        private static void Tab(frmMain main, int index)
        {
            // Changing SelectedIndex switches the window to that tab's list; the tests treat 0 and
            // 1 as the video tabs and 2 and 3 as the music tabs.
            Ui.Run(() => Ctl<TabControl>(main, "tabControl1").SelectedIndex = index);
        }

        /// <summary>
        /// Every Captions() list checked below starts with this caption, raised before any click a
        /// test makes.
        /// </summary>
        private const string Unc = "Warning - Path issue";

        private static string[] Captions()
        {
            // Takes the text before the first ':' of each recorded box; a box recorded as ": text"
            // has an empty caption, which is how captionless boxes show up below.
            return Ui.Boxes.Select(b => b.Substring(0, b.IndexOf(':'))).ToArray();
        }

        // The rules that read no form state, called on a frmMain that was never built.
        private static object Rule(string name, params object[] args)
        {
            // Builds the object without running any constructor, so a rule runs with every field
            // null; a rule that touched a control would throw here.
            object bare = FormatterServices.GetUninitializedObject(typeof(frmMain));
            // The form's finalizer would otherwise run later on fields that were never set up.
            GC.SuppressFinalize(bare);
            return Priv.Call(bare, name, args);
        }

        private static string Jpeg(string dir, string name, int width, int height)
        {
            // CreateDirectory makes the whole folder chain if needed and returns it, so the JPEG
            // can be written into a fresh folder.
            string file = Path.Combine(Directory.CreateDirectory(dir).FullName, name);
            // A blank bitmap is enough: only its size and its JPEG encoding are checked later,
            // e.g. a 200x100 drop becoming 124 wide.
            new Bitmap(width, height).Save(file, ImageFormat.Jpeg);
            return file;
        }

        private static Size SizeOf(string file)
        {
            // Disposing the image releases the file, which GDI+ keeps open for the image's life;
            // the second drop and later reads need it free.
            using (Image image = Image.FromFile(file)) return image.Size;
        }

        // A file drop as Mono hands it over: the file's '/' path.
        private static void Drop(frmMain main, string box, string file)
        {
            // Arguments are the data, key state, x, y, allowed effect and effect; only the file
            // list in the data matters to the handler.
            DragEventArgs args = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
            // The handler is named after its box, e.g. pbThumb_DragDrop, and gets the box itself
            // as sender.
            Ui.Run(() => Priv.Call(main, box + "_DragDrop", Ctl<PictureBox>(main, box), args));
        }

        [Fact]
        public void GenreFilter_AllNoGenreAndANamedGenreOnShowsAndEpisodes()
        {
            using (TestDb db = new TestDb())
            {
                // Show 4 and its episode 5 get no VIDEO_GENRE row, so they are what the no-genre
                // entry must find.
                db.Exec("INSERT INTO SHOW (SHOW_ID,TITLE,SHOW_TYPE) VALUES (4,'Heat','3'); INSERT INTO VIDEO (VIDEO_ID,TITLE,SHOW_ID) VALUES (5,'Heat',4)");
                frmMain main = MainWindow.Open(db);
                ComboBox genre = Ctl<ComboBox>(main, "cboGenreFilter");
                Ui.Run(() =>
                {
                    // Entry 1 is the no-genre choice: only the new show 4 lacks a genre.
                    genre.SelectedIndex = 1;
                    Assert.Equal("4", Ids(main));
                    genre.SelectedIndex = genre.FindStringExact("Drama");
                    Assert.Equal("2", Ids(main));
                    // Entry 0 removes the filter and brings all four shows back.
                    genre.SelectedIndex = 0;
                    Assert.Equal("1,2,3,4", Ids(main));
                });
                Tab(main, 1);
                Ui.Run(() =>
                {
                    // On the episode tab the filter goes by each episode's show, so show 2's Drama
                    // gives its episodes 2 and 3.
                    genre.SelectedIndex = genre.FindStringExact("Drama");
                    Assert.Equal("2,3", Ids(main));
                    // The no-genre choice still switches to the episode list, keyed by VIDEO_ID,
                    // and finds only episode 5 of show 4.
                    genre.SelectedIndex = 1;
                    Assert.Equal("VIDEO_ID", main.dataGridView1.Columns[0].Name);
                    Assert.Equal("5", Ids(main));
                });
                // The filter is hidden on the music tabs and leaves them whole.
                Tab(main, 2);
                Ui.Run(() => Assert.Equal("1,2", Ids(main)));
                MainWindow.Close(main);
            }
        }

        [Fact]
        public void Search_ForwardBackEnterAndTheColumnList()
        {
            using (TestDb db = new TestDb())
            {
                frmMain main = MainWindow.Open(db);
                TextBox search = Ctl<TextBox>(main, "txtSearch");
                DataGridView grid = main.dataGridView1;
                Ui.Run(() =>
                {
                    // The column list is built from the grid's own columns, in the same order.
                    Assert.Equal(grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name), Ctl<ComboBox>(main, "cboSearchColumn").Items.Cast<string>());
                    search.Text = "ali";
                    // "ali" is matched forward from the current row and lands on row 2.
                    Priv.Click(main, "btSearchFwd_Click");
                    Assert.Equal(2, grid.CurrentRow.Index);
                    search.Text = "MATRIX";
                    // "MATRIX" still finds row 0 going back, so the match ignores case.
                    Priv.Click(main, "btSearchBack_Click");
                    Assert.Equal(0, grid.CurrentRow.Index);
                    search.Text = "lost";
                    // A carriage return in the search box acts like the forward button.
                    Priv.Call(main, "txtSearch_KeyPress", search, new KeyPressEventArgs('\r'));
                    Assert.Equal(1, grid.CurrentRow.Index);
                });
                // Tracks are searched on their title, the third column.
                Tab(main, 3);
                Ui.Run(() =>
                {
                    Assert.Equal("TITLE", Ctl<ComboBox>(main, "cboSearchColumn").Text);
                    search.Text = "some";
                    Priv.Click(main, "btSearchFwd_Click");
                    // Finding the row also loads the track into the detail boxes, which is what
                    // the title box shows.
                    Assert.Equal("Something", Ctl<TextBox>(main, "tbTrackTitle").Text);
                });
                MainWindow.Close(main);
            }
        }

        [Theory]
        [InlineData(0, "txtShowSynopsis", "btUpdShowSynopsis_Click", "SHOW_ID", 1, 2)]
        [InlineData(1, "txtPlot", "btUpdatePlot_Click", "VIDEO_ID", 2, 3)]
        public void SynopsisAndPlot_UpdateOneAddAMissingOneAndKeepQuotes(int tab, string box, string handler, string key, int existing, int missing)
        {
            using (TestDb db = new TestDb())
            {
                frmMain main = MainWindow.Open(db);
                Tab(main, tab);
                // Each theory row names the tab, the box and handler, the key column, one id whose
                // synopsis exists and one whose synopsis is missing.
                MainWindow.SelectRow(main, existing - 1);
                TextBox text = Ctl<TextBox>(main, box);
                string quoted = "He said \"don't\" <now>";
                Ui.Run(() =>
                {
                    text.Text = quoted;
                    Priv.Click(main, handler);
                });
                // The update stores the text with XML entities: quote as &quot;, apostrophe as
                // &apos;, angle brackets as &lt; and &gt;.
                Assert.Equal("He said &quot;don&apos;t&quot; &lt;now&gt;", db.Scalar("SELECT CONTENT FROM VIDEO_SYNOPSIS WHERE " + key + "=" + existing));
                MainWindow.SelectRow(main, missing - 1);
                Ui.Run(() =>
                {
                    // An item with no synopsis row shows an empty box, not the last item's text.
                    Assert.Equal("", text.Text);
                    text.Text = "First";
                    Priv.Click(main, handler);
                    text.Text = "Second";
                    Priv.Click(main, handler);
                });
                // The first click adds the missing row and the second updates it; a second insert
                // would make group_concat return "First,Second".
                Assert.Equal("Second", db.Scalar("SELECT group_concat(CONTENT) FROM VIDEO_SYNOPSIS WHERE " + key + "=" + missing));
                MainWindow.SelectRow(main, existing - 1);
                // Going back to the first item shows the stored entities turned back into the
                // original text.
                Ui.Run(() => Assert.Equal(quoted, text.Text));
                MainWindow.Close(main);
            }
        }

        [Fact]
        public void AlbumUpdate_WritesTheFieldsAndArtistAndAsksBeforeReplacingSeveralArtists()
        {
            using (TestDb db = new TestDb())
            {
                // Gives album 2 a second ARTIST row, for Bill Evans as person 3, and an escaped
                // genre, so the second half can test both.
                db.Exec("INSERT INTO MUSIC_PERSON VALUES (3,'Bill Evans'); INSERT INTO MUSIC_ATTR (MUSIC_ALBUM_ID,TYPE,VALUE,MUSIC_PERSON_ID) VALUES (2,'ARTIST','Bill Evans',3);" +
                    "UPDATE MUSIC_ATTR SET VALUE='Cool &amp; Modal' WHERE MUSIC_ALBUM_ID=2 AND TYPE='GENRE'");
                frmMain main = MainWindow.Open(db);
                Tab(main, 2);
                ComboBox artist = Ctl<ComboBox>(main, "cboArtistList");
                Ui.Run(() =>
                {
                    Ctl<TextBox>(main, "tbAlbumTitle").Text = "Abbey Road's";
                    Ctl<TextBox>(main, "tbAlbumSearch").Text = "Abbey";
                    Ctl<TextBox>(main, "tbAlbumLanguage").Text = "fr";
                    // 9998-01-01 stands for no date in the picker and is written as 9999-01-01, as
                    // the date rule test below also shows.
                    Ctl<DateTimePicker>(main, "dtAlbumRelDate").Value = new DateTime(9998, 1, 1);
                    Ctl<ComboBox>(main, "cboAlbumGenre").Text = "Jazz";
                    artist.Text = "Paul McCartney";
                    Priv.Click(main, "btUpdateAlbum_Click");
                });
                // Fields are joined with '|' so one query checks all four; the apostrophe is
                // stored as &apos;.
                Assert.Equal("Abbey Road&apos;s|Abbey|fr|9999-01-01", db.Scalar("SELECT TITLE||'|'||SEARCH_TITLE||'|'||LANGUAGE||'|'||RELEASE_DATE FROM MUSIC_ALBUM WHERE MUSIC_ALBUM_ID=1"));
                // Paul McCartney is new, so a person row is made with the next id, 4, and the
                // ARTIST row points to it; the GENRE row has no person, so coalesce leaves just
                // its value.
                Assert.Equal("4:Paul McCartney|Jazz", db.Scalar("SELECT group_concat(coalesce(MUSIC_PERSON_ID||':','')||VALUE,'|') FROM MUSIC_ATTR WHERE MUSIC_ALBUM_ID=1"));
                // Only the opening box was raised: writing a new artist asks nothing.
                Assert.Equal(new[] { Unc }, Captions());
                // Album 2 has two ARTIST rows: the box is red and a change asks first.
                MainWindow.SelectRow(main, 1);
                Ui.Run(() =>
                {
                    // Red marks an album that has more than one ARTIST row.
                    Assert.Equal(Color.Red, artist.ForeColor);
                    artist.Text = "The Beatles";
                    Priv.Click(main, "btUpdateAlbum_Click");
                    Assert.NotEqual(Color.Red, artist.ForeColor);
                });
                // Replacing several artists is confirmed first, then the name matching an existing
                // person offers that person.
                Assert.Equal(new[] { Unc, "Confirm Artist Change", "Use existing artist?" }, Captions());
                Assert.Contains(": Existing artist found:\n\nThe Beatles ID: 1\n", Ui.Boxes.Last());
                // Both ARTIST rows of album 2 are replaced by one row for the existing person 1.
                Assert.Equal("1:The Beatles", db.Scalar("SELECT group_concat(MUSIC_PERSON_ID||':'||VALUE) FROM MUSIC_ATTR WHERE MUSIC_ALBUM_ID=2 AND TYPE='ARTIST'"));
                // The album's stored genre, escaped as stored, is kept by an update that leaves it alone.
                Assert.Equal("Cool &amp; Modal", db.Scalar("SELECT VALUE FROM MUSIC_ATTR WHERE MUSIC_ALBUM_ID=2 AND TYPE='GENRE'"));
                // Four persons remain: the existing Beatles was reused rather than added.
                Assert.Equal("4", db.Scalar("SELECT count(*) FROM MUSIC_PERSON"));
                MainWindow.Close(main);
            }
        }

        [Fact]
        public void TrackUpdate_RefusesANonNumberThenWritesAndWarnsOfTheSameNumber()
        {
            using (TestDb db = new TestDb())
            {
                frmMain main = MainWindow.Open(db);
                Tab(main, 3);
                TextBox title = Ctl<TextBox>(main, "tbTrackTitle");
                TextBox number = Ctl<TextBox>(main, "tbTrackNo");
                Ui.Run(() =>
                {
                    // Tab 3 opens on track 1, whose title is read from the seed.
                    Assert.Equal("Come Together", title.Text);
                    title.Text = "Come Together's";
                    number.Text = "2a";
                    // "2a" is neither empty nor all digits, so the update stops before writing
                    // anything.
                    Priv.Click(main, "btUpdateTrack_Click");
                });
                Assert.Equal(": The track Number must be null or\nnumeric to update track details.", Ui.Boxes.Last());
                // The refused update leaves the stored title unchanged.
                Assert.Equal("Come Together", db.Scalar("SELECT TITLE FROM MUSIC WHERE MUSIC_ID=1"));
                Ui.Run(() =>
                {
                    Ctl<TextBox>(main, "tbTrackSearch").Text = "Come";
                    Ctl<ComboBox>(main, "cboTrackGenre").Text = "Jazz";
                    Ctl<ComboBox>(main, "cboTrackArtist").Text = "Miles Davis";
                    // Number 7 is written first and then 2, so one TRACK_POSITION row has to be
                    // updated rather than added.
                    number.Text = "7";
                    Priv.Click(main, "btUpdateTrack_Click");
                    number.Text = "2";
                    Priv.Click(main, "btUpdateTrack_Click");
                });
                Assert.Equal("Come Together&apos;s|Come", db.Scalar("SELECT TITLE||'|'||SEARCH_TITLE FROM MUSIC WHERE MUSIC_ID=1"));
                // ARTIST rows are shown by person id, the others by type: Miles Davis is existing
                // person 2, and only one TRACK_POSITION row remains, with value 2.
                Assert.Equal("2:Miles Davis|GENRE:Jazz|TRACK_POSITION:2", db.Scalar("SELECT group_concat(CASE TYPE WHEN 'ARTIST' THEN MUSIC_PERSON_ID ELSE TYPE END||':'||VALUE,'|') FROM MUSIC_ATTR WHERE MUSIC_ID=1"));
                // Track 7 is alone; track 2 is also Something's number.
                Assert.Equal(new[] { Unc, "", "Use existing artist?", "Use existing artist?", "Mulitple Tracks Found" }, Captions());
                Assert.StartsWith(": Tracks:\n\nCome Together's\nSomething\n\nHave the same track number (2).", Ui.Boxes.Last().Substring(21));
                MainWindow.Close(main);
            }
        }

        [Fact]
        public void Delete_AShowOrAnAlbumWithTheirRowsAndExplainOnTheOtherTabs()
        {
            using (TestDb db = new TestDb())
            {
                // Seeds rows tied to video 2, show 2 and track 1 or album 1, plus rows of show 1
                // and album 2 that must survive.
                db.Exec("INSERT INTO VIDEO_ATTR (VIDEO_ID,SHOW_ID,VALUE) VALUES (2,NULL,'a'),(NULL,2,'b'),(1,1,'keep'); INSERT INTO VIDEO_BOOKMARK (VIDEO_ID) VALUES (3);" +
                    "INSERT INTO VIDEO_CHAPTER (VIDEO_ID) VALUES (2); INSERT INTO VIDEO_LAST_OPEN (SHOW_ID) VALUES (2); INSERT INTO VIDEO_GROUP (SHOW_ID,GROUP_NAME) VALUES (2,'L'),(1,'M');" +
                    "INSERT INTO MUSIC_PLS_ITEM (MUSIC_ID) VALUES (1),(3); INSERT INTO MUSIC_LAST_OPEN (MUSIC_ID) VALUES (2); INSERT INTO MUSIC_GROUP (MUSIC_ALBUM_ID,GROUP_NAME) VALUES (1,'A'),(2,'K');");
                frmMain main = MainWindow.Open(db);
                // Index 1 is show 2, whose episodes are videos 2 and 3.
                MainWindow.SelectRow(main, 1);
                Ui.Run(() => Priv.Click(main, "btDelete_Click"));
                // After deleting show 2 only videos 1 and 4, show 1's synopsis, the 'keep'
                // attribute, group M and the genres of shows 1 and 3 remain, and the three counts
                // read "000".
                Assert.Equal("1,4|1|keep|M|1,3|000", db.Scalar("SELECT (SELECT group_concat(VIDEO_ID) FROM VIDEO)||'|'||(SELECT group_concat(SHOW_ID) FROM VIDEO_SYNOPSIS)||'|'||(SELECT group_concat(VALUE) FROM VIDEO_ATTR)" +
                    "||'|'||(SELECT group_concat(GROUP_NAME) FROM VIDEO_GROUP)||'|'||(SELECT group_concat(VIDEO_SHOW_ID) FROM VIDEO_GENRE)||'|'||(SELECT count(*) FROM VIDEO_BOOKMARK)||(SELECT count(*) FROM VIDEO_CHAPTER)||(SELECT count(*) FROM VIDEO_LAST_OPEN)"));
                Tab(main, 2);
                // Tab 2 starts on album 1, so its tracks 1 and 2 and every row tied to them go.
                Ui.Run(() => Priv.Click(main, "btDelete_Click"));
                // Only track 3 is left, with no attribute of tracks 1 and 2 or album 1, no
                // playlist item for track 1, group K of album 2 and no last-open row.
                Assert.Equal("3|0|3|K|0", db.Scalar("SELECT (SELECT group_concat(MUSIC_ID) FROM MUSIC)||'|'||(SELECT count(*) FROM MUSIC_ATTR WHERE MUSIC_ID IN (1,2) OR MUSIC_ALBUM_ID=1)" +
                    "||'|'||(SELECT group_concat(MUSIC_ID) FROM MUSIC_PLS_ITEM)||'|'||(SELECT group_concat(GROUP_NAME) FROM MUSIC_GROUP)||'|'||(SELECT count(*) FROM MUSIC_LAST_OPEN)"));
                // The episode and track tabs delete nothing; each shows a box explaining instead.
                foreach (int tab in new[] { 1, 3 })
                {
                    Tab(main, tab);
                    Ui.Run(() => Priv.Click(main, "btDelete_Click"));
                }
                Assert.Equal(new[] { Unc, "Confirm Delete", "Confirm Delete", "Delete Information", "Delete Information" }, Captions());
                // The track tab's grid still lists track 3, the last one left.
                Assert.Equal("3", Ids(main));
                MainWindow.Close(main);
            }
        }

        [Fact]
        public void Artwork_ADropOnEachBoxIsResizedSavedAndWrittenToItsRow()
        {
            using (TestDb db = new TestDb())
            {
                string cover = Jpeg(Path.Combine(db.Root, "drop"), "cover.jpg", 200, 100);
                frmMain main = MainWindow.Open(db);
                MainWindow.SelectRow(main, 1);
                // tab, box, row, column, folder, width of the saved image
                foreach (string line in new[] { "0 pbThumb SHOW:2 THUMBNAIL video/thumbnail 124", "0 pbPoster SHOW:2 DETAIL_POSTER video/poster 124",
                    "0 pbWall SHOW:2 WALLPAPER video/wallpaper 1280", "1 pbEpisodeThumb VIDEO:2 THUMBNAIL video/thumbnail 124",
                    "1 pbEpisodePost VIDEO:2 DETAIL_POSTER video/poster 124", "2 pbAlbumThumb MUSIC_ALBUM:1 THUMBNAIL music/thumbnail 124",
                    "2 pbAlbumPost MUSIC_ALBUM:1 DETAIL_POSTER music/poster 400", "3 pbTrackThumb MUSIC:1 THUMBNAIL music/thumbnail 124",
                    "3 pbTrackPost MUSIC:1 DETAIL_POSTER music/poster 400" })
                {
                    // Fields: tab, box, table and rowid, column, media folder, expected width.
                    string[] box = line.Split(' ');
                    Tab(main, int.Parse(box[0]));
                    Drop(main, box[1], cover);
                    string saved = "nmj_database/media/" + box[4] + "/cover.jpg";
                    // "SHOW:2" becomes "SHOW WHERE ROWID=2", so the query reads the column of the
                    // row the drop belongs to.
                    Assert.Equal(saved, db.Scalar("SELECT " + box[3] + " FROM " + box[2].Replace(":", " WHERE ROWID=")));
                    // The 200-wide cover comes out 124 wide for thumbnails and video posters, 400
                    // for music posters and 1280 for the wallpaper.
                    Assert.Equal(int.Parse(box[5]), SizeOf(Path.Combine(db.Root, saved)).Width);
                    // The saved image dropped again is its own destination: warned of, not saved.
                    Drop(main, box[1], Path.Combine(db.Root, saved));
                }
                // The nine boxes come from the nine second drops; the first drops raised none.
                Assert.Equal(new[] { Unc }.Concat(Enumerable.Repeat("Save Error", 9)), Captions());
                MainWindow.Close(main);
            }
        }

        /// <summary>
        /// Anchored at the start, the pattern requires the stored path to be relative to the drive
        /// root.
        /// </summary>
        private const string Thumbs = "^nmj_database/media/video/thumbnail/";

        /// <summary>
        /// Each row sets aspect, no resize, overwrite, keep drop name and destination, then gives
        /// the stored path pattern and the saved size expected for a 200x100 drop.
        /// </summary>
        [Theory]
        [InlineData(true, false, true, false, 0, Thumbs + @"matrix\.jpg$", 124, 62)]
        [InlineData(false, false, true, false, 0, Thumbs + @"matrix\.jpg$", 124, 185)]
        [InlineData(true, true, true, false, 0, Thumbs + @"matrix\.jpg$", 200, 100)]
        [InlineData(true, false, false, false, 0, Thumbs + @"matrix\d+\.jpg$", 124, 62)]
        [InlineData(true, false, true, true, 0, Thumbs + @"cover\.jpg$", 124, 62)]
        [InlineData(true, false, true, false, 1, @"^Movies/matrix\.jpg$", 124, 62)]
        public void Artwork_OptionsChooseTheSizeQualityNameAndPlace(bool aspect, bool noResize, bool overwrite, bool dropName, int destination, string row, int width, int height)
        {
            using (TestDb db = new TestDb())
            {
                string cover = Jpeg(Path.Combine(db.Root, "drop"), "cover.jpg", 200, 100);
                // A 50x50 matrix.jpg already sits where show 1's thumbnail would go, to test
                // overwriting and renaming.
                string stored = Jpeg(Path.Combine(db.Root, "nmj_database/media/video/thumbnail"), "matrix.jpg", 50, 50);
                frmMain main = MainWindow.Open(db);
                Ui.Run(() =>
                {
                    Ctl<CheckBox>(main, "chkAspect").Checked = aspect;
                    Ctl<CheckBox>(main, "chkDisableResize").Checked = noResize;
                    Ctl<CheckBox>(main, "chkOverwriteImage").Checked = overwrite;
                    Ctl<CheckBox>(main, "chkOrigImageName").Checked = dropName;
                    // Quality 30 is set so the saved file's quantisation table can be checked.
                    Ctl<TrackBar>(main, "trkQuality").Value = 30;
                    // The drive box takes the root as a backslash path ending in a backslash.
                    Ctl<ComboBox>(main, "cboActualDrive").Text = db.Root.Replace('/', '\\') + "\\";
                    // Destination 0 keeps the image in the media folder; 1 puts it beside the
                    // movie, as Movies/matrix.jpg.
                    Ctl<ComboBox>(main, "cboDestination").SelectedIndex = destination;
                });
                Drop(main, "pbThumb", cover);
                string saved = Path.Combine(db.Root, db.Scalar("SELECT THUMBNAIL FROM SHOW WHERE SHOW_ID=1"));
                // With overwrite off, a number is added to the name, matching matrix\d+; with the
                // drop name kept it is cover.jpg.
                Assert.Matches(row, saved.Substring(db.Root.Length + 1));
                // With aspect kept, 200x100 is scaled to 124 wide and 62 high; without it the size
                // is 124x185; with resize off it stays 200x100.
                Assert.Equal(new Size(width, height), SizeOf(saved));
                // libjpeg's first quantisation value, 16 at quality 50, is 27 at quality 30.
                byte[] bytes = File.ReadAllBytes(saved);
                // 0xFF 0xDB opens a quantisation table; two marker bytes, two length bytes and one
                // precision and id byte come before the first value, hence +5.
                Assert.Equal(27, bytes[Enumerable.Range(0, bytes.Length).First(i => bytes[i] == 0xFF && bytes[i + 1] == 0xDB) + 5]);
                // The 50x50 file changes only when it was the file written over; otherwise it
                // keeps its width.
                Assert.Equal(saved == stored ? width : 50, SizeOf(stored).Width);
                MainWindow.Close(main);
            }
        }

        [Fact]
        public void PlayAndLinks_HandTheRealPathOverOrSayTheFileIsMissingAndEndQuietlyWithoutAnOpener()
        {
            using (TestDb db = new TestDb())
            {
                // The pilot notes the path it was started with; Alien is a plain file.
                string pilot = Path.Combine(Directory.CreateDirectory(Path.Combine(db.Root, "TV")).FullName, "Lost S01E01 - Pilot.avi");
                string played = Path.Combine(db.Root, "played.txt");
                // The script writes "$0", the path it was launched by, so the test can see which
                // path the window handed over.
                File.WriteAllText(pilot, "#!/bin/sh\necho \"$0\" > '" + played + "'\n");
                // The pilot must be executable to run as a program; chmod runs as a plain process
                // and the test waits for it.
                Process.Start(new ProcessStartInfo("chmod", "+x \"" + pilot + "\"") { UseShellExecute = false }).WaitForExit();
                File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(db.Root, "Movies")).FullName, "Alien.avi"), "");
                frmMain main = MainWindow.Open(db);
                Tab(main, 1);
                // PATH is kept and restored in finally so a failing click cannot leave later tests
                // without it.
                string path = Environment.GetEnvironmentVariable("PATH");
                try
                {
                    // No opener on PATH: none is found and no page opens.
                    Environment.SetEnvironmentVariable("PATH", db.Root);
                    // One row is the runnable pilot, one the empty Alien file, which finds no
                    // opener, and one an episode whose file is missing, which alone raises a box.
                    foreach (int row in new[] { 1, 3, 2 })
                    {
                        MainWindow.SelectRow(main, row);
                        Ui.Run(() => Priv.Click(main, "btPlayEpisode_Click"));
                    }
                    Ui.Run(() =>
                    {
                        Priv.Click(main, "button2_Click_1");
                        Priv.Click(main, "button1_Click_1");
                    });
                }
                finally
                {
                    Environment.SetEnvironmentVariable("PATH", path);
                }
                // The pilot runs as a separate process, so the test polls up to 50 times at 100
                // ms, five seconds in all, for its output.
                for (int i = 0; i < 50 && !File.Exists(played); i++) Thread.Sleep(100);
                Assert.Equal(pilot, File.ReadAllText(played).Trim());
                // With no opener on PATH, neither link button adds a box.
                Assert.Equal(new[] { Unc, "Playback Error" }, Captions());
                // The missing file is reported with the root in backslash form, as set in the
                // drive box.
                Assert.EndsWith(": The video to be played cannot be found.\n" + db.Root.Replace('/', '\\') + @"\TV\Lost S01E02 - Tabula Rasa.avi", Ui.Boxes.Last());
                MainWindow.Close(main);
            }
        }

        [Fact]
        public void Utilities_CleanUpBacksUpUnnamedImagesAndVacuumCompacts()
        {
            using (TestDb db = new TestDb())
            {
                string video = Path.Combine(db.Root, "nmj_database/media/video");
                // Pointing video 2 at pilot.jpg makes that poster named by a row, so it must not
                // be moved.
                db.Exec("UPDATE VIDEO SET DETAIL_POSTER='nmj_database/media/video/poster/pilot.jpg' WHERE VIDEO_ID=2");
                foreach (string image in new[] { "poster/matrix.jpg", "poster/pilot.jpg", "poster/old.jpg", "thumbnail/matrix.jpg", "thumbnail/old.jpg", "wallpaper/matrix.jpg" })
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(video, image)));
                    File.WriteAllText(Path.Combine(video, image), "");
                }
                // Fills and drops a table of 500 blobs of 1000 bytes, leaving free pages for
                // VACUUM to reclaim.
                db.Exec("CREATE TABLE junk AS WITH RECURSIVE n(x) AS (SELECT 1 UNION ALL SELECT x+1 FROM n WHERE x<500) SELECT randomblob(1000) FROM n; DROP TABLE junk;");
                Assert.NotEqual("0", db.Scalar("PRAGMA freelist_count"));
                frmMain main = MainWindow.Open(db);
                Ui.Run(() =>
                {
                    Priv.Click(main, "btCleanVideoImages_Click");
                    Priv.Click(main, "btVacuum_Click");
                });
                Assert.Equal(": Image clean up complete.", Ui.Boxes.Last());
                // Images no row names, the two old.jpg files, go to a backup folder under their
                // own folder; the rest stay put.
                Assert.Equal(new[] { "poster/backup/old.jpg", "poster/matrix.jpg", "poster/pilot.jpg", "thumbnail/backup/old.jpg", "thumbnail/matrix.jpg", "wallpaper/matrix.jpg" },
                    Directory.GetFiles(video, "*", SearchOption.AllDirectories).Select(f => f.Substring(video.Length + 1)).OrderBy(f => f, StringComparer.Ordinal));
                // VACUUM rebuilds the file, so no free page is left.
                Assert.Equal("0", db.Scalar("PRAGMA freelist_count"));
                MainWindow.Close(main);
            }
        }

        [Theory]
        [InlineData("1969-09-26", "1969-09-26", "1969-09-26")]
        [InlineData("1650-03-04", "1800-03-04", "1800-03-04")]
        [InlineData("9999-01-01", "9998-01-01", "9999-01-01")]
        [InlineData("", "9998-01-01", "9999-01-01")]
        public void ReleaseDate_ConvertsBothWaysWith9999AsNoDate(string stored, string shown, string written)
        {
            // 1650-03-04 comes back as 1800-03-04 and both 9999-01-01 and an empty string come
            // back as 9998-01-01.
            DateTime date = (DateTime)Rule("StringToDate", stored);
            Assert.Equal(DateTime.Parse(shown), date);
            // 9998-01-01 is written back as 9999-01-01, so no date survives a round trip; an
            // earlier date is written as shown.
            Assert.Equal(written, Rule("DateToString", date));
        }

        [Theory]
        [InlineData("", true)]
        [InlineData("12", true)]
        [InlineData("1a", false)]
        [InlineData("-1", false)]
        [InlineData("1.5", false)]
        public void TrackNumber_OnlyDigitsOrNothingPass(string number, bool passes)
        {
            // Only an empty string or digits pass, so "-1" and "1.5" fail as "1a" does.
            Assert.Equal(passes, Rule("VerifyInteger", number));
        }
    }
}
