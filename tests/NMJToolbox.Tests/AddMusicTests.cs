/*
 * Drives frmAddAudio end to end against a test database. Each test writes WAV files under the
 * database root, opens the main window on a chosen tab and row, and clicks a main window handler
 * by name. The dialog is worked from a callback registered before that click. Afterwards the test
 * reads the music tables back, flattening the rows into colon- and bar-joined strings, and
 * compares them with one expected literal. The cases cover a new album, changes to an existing
 * album's tracks, and refusals that must write nothing.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace NMJToolbox.Tests
{
    /// <summary>A new album and an album's tracks through frmAddAudio.</summary>
    public class AddMusicTests
    {
        /// <summary>Writes a short silent WAV file, with a RIFF INFO title when one is given.</summary>
        private static string Wav(string path, string title)
        {
            // Creates the album folder first, since File.WriteAllBytes does not create missing
            // directories.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            byte[] info = new byte[0];
            if (title != null)
            {
                // Pads the title with NULs to an even length, because RIFF chunk data is
                // word-aligned, and always keeps at least one terminator: "Blue Song" (9 bytes)
                // gets one NUL to make 10, while an 8-byte title gets two to make 10.
                byte[] name = Encoding.ASCII.GetBytes(title + (title.Length % 2 == 0 ? "\0\0" : "\0"));
                // The LIST size counts "INFO" (4 bytes), the INAM id (4) and its size field (4),
                // plus the padded name, so it is 12 + 10 = 22 for "Blue Song".
                info = Bytes("LIST", BitConverter.GetBytes(12 + name.Length), "INFO", "INAM", BitConverter.GetBytes(name.Length), name);
            }
            // PCM format 1, one channel, 8000 samples a second, 16000 bytes a second (8000 × 1
            // channel × 2 bytes), block align 2 and 16 bits a sample.
            byte[] fmt = Bytes(BitConverter.GetBytes((short)1), BitConverter.GetBytes((short)1), BitConverter.GetBytes(8000), BitConverter.GetBytes(16000), BitConverter.GetBytes((short)2), BitConverter.GetBytes((short)16));
            // The 1600 zero bytes are 800 silent 16-bit samples, a tenth of a second at 8000 Hz;
            // the INFO list, when present, sits between the fmt and data chunks.
            byte[] body = Bytes("WAVE", "fmt ", BitConverter.GetBytes(16), fmt, info, "data", BitConverter.GetBytes(1600), new byte[1600]);
            // The RIFF size is the length of everything after it, starting at "WAVE"; BitConverter
            // writes in machine byte order, which matches RIFF's little-endian layout on
            // little-endian hosts.
            File.WriteAllBytes(path, Bytes("RIFF", BitConverter.GetBytes(body.Length), body));
            return path;
        }

        private static byte[] Bytes(params object[] parts)
        {
            // Byte arrays pass through unchanged and every other part is cast to string and
            // ASCII-encoded, so a part of any other type throws InvalidCastException.
            return parts.SelectMany(p => p as byte[] ?? Encoding.ASCII.GetBytes((string)p)).ToArray();
        }

        private static string Rows(TestDb db, string sql)
        {
            // Values within a row are joined with ':' and rows with '|'; a NULL column comes out
            // as an empty string, which is why expected strings such as ":3:ARTIST..." begin with
            // a colon.
            return string.Join("|", db.Query(sql).Rows.Cast<DataRow>().Select(r => string.Join(":", r.ItemArray)));
        }

        /// <summary>Opens the database, picks a tab and row, and clicks a main window button with the dialog handled by act.</summary>
        private static frmMain Run(TestDb db, int tab, int row, string button, Action<frmAddAudio> act)
        {
            frmMain main = MainWindow.Open(db);
            // Tab and row are set before the click because the tests expect the dialog to take its
            // album, artist and date from the main window's selection.
            Ui.Run(() => Priv.Get<TabControl>(main, "tabControl1").SelectedIndex = tab);
            MainWindow.SelectRow(main, row);
            // The dialog is worked from a posted call, not from inside the harness's timer tick, so
            // the timer can answer the message boxes it shows.
            Exception error = null;
            // Registered before the click so that the handler is in place when the dialog opens.
            Ui.When<frmAddAudio>(f => f.BeginInvoke((MethodInvoker)(() =>
            {
                // A failure inside act is kept and the dialog closed, so the click can return and
                // the error is rethrown once it has.
                try { act(f); }
                catch (Exception ex) { error = ex; f.Close(); }
            })));
            Ui.Run(() => Priv.Click(main, button));
            if (error != null) throw error;
            return main;
        }

        private static void AddFiles(frmAddAudio f, params string[] files)
        {
            // The cast to object makes the whole string array a single argument to AddFiles,
            // instead of letting a params object[] parameter take the array as its own argument
            // list.
            Priv.Call(f, "AddFiles", (object)files);
        }

        private static void SetTrack(frmAddAudio f, int row, string number)
        {
            // Column 1 holds the track number; the text goes through the grid's editing control,
            // as typing would, and EndEdit commits it so the grid's end-of-edit handling runs.
            DataGridView grid = Priv.Get<DataGridView>(f, "dgFileList");
            grid.CurrentCell = grid[1, row];
            grid.BeginEdit(true);
            grid.EditingControl.Text = number;
            grid.EndEdit();
        }

        [Fact]
        public void NewAlbum_WritesAlbumTracksAttributesAndIndex()
        {
            using (TestDb db = new TestDb())
            {
                // 02.wav has no INFO title, and it is added before 01.wav; the first grid row is
                // then moved down before OK.
                string second = Wav(db.Root + "/Music/Blue/02.wav", null);
                string first = Wav(db.Root + "/Music/Blue/01.wav", "Blue Song");
                frmMain main = Run(db, 2, 0, "btNewVideo_Click", f =>
                {
                    Priv.Get<TextBox>(f, "tbTitle").Text = "The Blue Album";
                    Priv.Get<ComboBox>(f, "cboArtist").Text = "New Band";
                    Priv.Get<ComboBox>(f, "cboGenre").Text = "Jazz";
                    Priv.Get<DateTimePicker>(f, "dtRelease").Value = new DateTime(2001, 2, 3);
                    AddFiles(f, second, first);
                    Priv.Get<DataGridView>(f, "dgFileList").CurrentCell = Priv.Get<DataGridView>(f, "dgFileList")[2, 0];
                    Priv.Click(f, "btMoveDown_Click");
                    Priv.Click(f, "btOK_Click");
                });

                // The new album takes ID 3, its search title drops the leading "The", and the two
                // tracks give TOTAL_ITEM 2.
                Assert.Equal("3:The Blue Album:Blue Album:2001-02-03:2", Rows(db, "SELECT MUSIC_ALBUM_ID, TITLE, SEARCH_TITLE, RELEASE_DATE, TOTAL_ITEM FROM MUSIC_ALBUM WHERE MUSIC_ALBUM_ID=3"));
                // Track IDs follow on from the album's. Track 4 is 02.wav, titled "02" from its
                // file name because it has no INFO title, and track 5 is 01.wav with its INAM
                // title. Paths are stored below the root with forward slashes.
                Assert.Equal("4:02:Music/Blue/02.wav|5:Blue Song:Music/Blue/01.wav", Rows(db, "SELECT MUSIC_ID, TITLE, PATH FROM MUSIC WHERE MUSIC_ALBUM_ID=3 ORDER BY MUSIC_ID"));
                // The album and each track carry ARTIST and GENRE rows, with ARTIST linked to the
                // new person 3, and each track also has a TRACK_POSITION. Album rows have an empty
                // MUSIC_ID and track rows an empty MUSIC_ALBUM_ID.
                Assert.Equal(":3:ARTIST:New Band:3|:3:GENRE:Jazz:|4::ARTIST:New Band:3|4::GENRE:Jazz:|4::TRACK_POSITION:1:|5::ARTIST:New Band:3|5::GENRE:Jazz:|5::TRACK_POSITION:2:",
                    Rows(db, "SELECT MUSIC_ID, MUSIC_ALBUM_ID, TYPE, VALUE, MUSIC_PERSON_ID FROM MUSIC_ATTR WHERE MUSIC_ALBUM_ID=3 OR MUSIC_ID>3 ORDER BY MUSIC_ATTR_ID"));
                Assert.Equal("3:New Band", Rows(db, "SELECT * FROM MUSIC_PERSON WHERE MUSIC_PERSON_ID=3"));
                // The album is filed under "B", the first letter of its search title "Blue Album".
                Assert.Equal("B", db.Scalar("SELECT GROUP_NAME FROM MUSIC_GROUP WHERE MUSIC_ALBUM_ID=3"));
                Ui.Run(() =>
                {
                    // Back in the main window, the new artist joins the artist list and the new
                    // album becomes the current row, with its title and artist shown.
                    Assert.Equal(new object[] { "The Beatles", "Miles Davis", "New Band" }, Priv.Get<System.Collections.ArrayList>(main, "alArtist").ToArray());
                    Assert.Equal("3", main.dataGridView1.CurrentRow.Cells[0].Value.ToString());
                    Assert.Equal("The Blue Album", Priv.Get<TextBox>(main, "tbAlbumTitle").Text);
                    Assert.Equal("New Band", Priv.Get<ComboBox>(main, "cboArtistList").Text);
                });
                MainWindow.Close(main);
            }
        }

        [Fact]
        public void ModifyTracks_AddsRemovesReordersAndRenumbers()
        {
            using (TestDb db = new TestDb())
            {
                // Works album 1 from the track tab: it adds 03.wav, removes the first row after
                // confirmation, numbers the new first row as track 1 and moves row 1 up.
                string added = Wav(db.Root + "/Music/Abbey/03.wav", "Oh Darling");
                frmMain main = Run(db, 3, 0, "btAddMedia_Click", f =>
                {
                    // From the track tab the dialog shows the album's own artist and date.
                    Assert.Equal("The Beatles", Priv.Get<ComboBox>(f, "cboArtist").Text);
                    Assert.Equal(new DateTime(1969, 9, 26), Priv.Get<DateTimePicker>(f, "dtRelease").Value);
                    AddFiles(f, added);
                    Priv.Get<DataGridView>(f, "dgFileList").CurrentCell = Priv.Get<DataGridView>(f, "dgFileList")[2, 0];
                    // The Yes answer is queued before the click because removing a track asks for
                    // confirmation in a message box.
                    Ui.Answer("Yes");
                    Priv.Click(f, "btRemoveTrack_Click");
                    SetTrack(f, 0, "1");
                    Priv.Get<DataGridView>(f, "dgFileList").CurrentCell = Priv.Get<DataGridView>(f, "dgFileList")[2, 1];
                    Priv.Click(f, "btMoveUp_Click");
                    Priv.Click(f, "btOK_Click");
                });

                // "Something" ends at position 3 and the added track, ID 4, at position 1.
                Assert.Equal("2:Something:3|4:Oh Darling:1", Rows(db, "SELECT MUSIC.MUSIC_ID, TITLE, VALUE FROM MUSIC JOIN MUSIC_ATTR ON MUSIC.MUSIC_ID=MUSIC_ATTR.MUSIC_ID WHERE MUSIC.MUSIC_ALBUM_ID=1 AND TYPE='TRACK_POSITION' ORDER BY MUSIC.MUSIC_ID"));
                // The removed track, MUSIC_ID 1, keeps no attribute rows.
                Assert.Equal("0", db.Scalar("SELECT COUNT(*) FROM MUSIC_ATTR WHERE MUSIC_ID=1"));
                // The added track inherits the album's artist, person 1, and the genre Rock.
                Assert.Equal("ARTIST:The Beatles:1|GENRE:Rock:", Rows(db, "SELECT TYPE, VALUE, MUSIC_PERSON_ID FROM MUSIC_ATTR WHERE MUSIC_ID=4 AND TYPE<>'TRACK_POSITION' ORDER BY TYPE"));
                Assert.Equal("Music/Abbey/03.wav", db.Scalar("SELECT PATH FROM MUSIC WHERE MUSIC_ID=4"));
                // TOTAL_ITEM counts the two tracks that remain.
                Assert.Equal("2", db.Scalar("SELECT TOTAL_ITEM FROM MUSIC_ALBUM WHERE MUSIC_ALBUM_ID=1"));
                Ui.Run(() => Assert.Equal(new[] { "Something", "So What", "Oh Darling" }, main.dataGridView1.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value.ToString()).ToArray()));
                MainWindow.Close(main);
            }
        }

        [Theory]
        [InlineData("no file", "You must have at least one media file")]
        [InlineData("no title", "You must enter a title, an artist and a genre")]
        [InlineData("outside the share", "does not appear to be valid")]
        [InlineData("already in the database", "Music/Abbey/01.mp3 is already in the database")]
        [InlineData("track not a number", "Track numbers must be whole numbers")]
        [InlineData("last track", "You cannot have less than 1 track")]
        public void Refusals_LeaveTheDatabaseAsItWas(string refusal, string message)
        {
            using (TestDb db = new TestDb())
            {
                string file = Wav(db.Root + "/Music/New/01.wav", null);
                // Only "last track" opens an existing album through btAddMedia_Click and clicks
                // Remove, so it adds no file; every other case starts a new album.
                bool modify = refusal == "last track";
                frmMain main = Run(db, 2, 1, modify ? "btAddMedia_Click" : "btNewVideo_Click", f =>
                {
                    Priv.Get<TextBox>(f, "tbTitle").Text = refusal == "no title" ? "" : "New";
                    Priv.Get<ComboBox>(f, "cboArtist").Text = "Miles Davis";
                    // A file in the root's parent directory lies outside the share, and the
                    // already stored Abbey/01.mp3 path trips the duplicate check.
                    if (refusal == "outside the share") AddFiles(f, Wav(Path.GetDirectoryName(db.Root) + "/outside.wav", null));
                    else if (refusal == "already in the database") AddFiles(f, file, db.Root + "/Music/Abbey/01.mp3");
                    else if (refusal != "no file" && !modify) AddFiles(f, file);
                    if (refusal == "track not a number") SetTrack(f, 0, "x");
                    Priv.Click(f, modify ? "btRemoveTrack_Click" : "btOK_Click");
                    // A refusal leaves the dialog open, so it is closed here to let the main
                    // window's click return.
                    f.Close();
                });

                Assert.Contains(Ui.Boxes, b => b.Contains(message));
                // The album, track, attribute and person counts must stay at 2, 3, 13 and 2 in
                // every case.
                Assert.Equal("2:3:13:2", Rows(db, "SELECT (SELECT COUNT(*) FROM MUSIC_ALBUM), (SELECT COUNT(*) FROM MUSIC), (SELECT COUNT(*) FROM MUSIC_ATTR), (SELECT COUNT(*) FROM MUSIC_PERSON)"));
                MainWindow.Close(main);
            }
        }
    }
}
