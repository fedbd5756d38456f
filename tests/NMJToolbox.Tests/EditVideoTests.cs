/*
 * Drives the show and episode edit dialogs end to end. Each test first registers a Ui.When handler
 * for the dialog, then clicks the main window's edit button for a chosen tab and row, so the modal
 * dialog opens inside that click and the handler fills it in or cancels it. Afterwards the tests
 * compare the main grid, the synopsis box and the rows read back from the test database. The
 * dialog grid is indexed [column, row], with field names in column 0 and values in column 1.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace NMJToolbox.Tests
{
    /// <summary>Edit a show (frmVideoEdit) and an episode (frmEditEpisode).</summary>
    public class EditVideoTests
    {
        /// <summary>
        /// The dialog's field grid, read by reflection on the form's own type, so the same helper
        /// serves both dialog classes.
        /// </summary>
        private static DataGridView Fields(Form f)
        {
            return Priv.Get<DataGridView>(f, "dgFields");
        }

        /// <summary>
        /// Selects the tab before the row because the main grid's columns and rows change with the
        /// tab. The click runs inside Ui.Run, which returns only after the modal dialog closes, so
        /// a handler must already be registered with Ui.When.
        /// </summary>
        private static void Edit(frmMain main, int tab, int row)
        {
            Ui.Run(() => Priv.Get<TabControl>(main, "tabControl1").SelectedIndex = tab);
            MainWindow.SelectRow(main, row);
            Ui.Run(() => Priv.Click(main, "btEditVideo_Click"));
        }

        [Fact]
        public void EditShow_CancelKeepsTheRowAndOKWritesRowSynopsisMovieTitleAndIndex()
        {
            using (TestDb db = new TestDb())
            {
                // The grid reads RATING as a number (8.7): a write-back after Cancel would show here.
                db.Exec("UPDATE SHOW SET RATING='8.70' WHERE SHOW_ID=1");
                frmMain main = MainWindow.Open(db);
                // Registered before Edit so it catches the dialog: the title cell is changed and
                // then cancelled, and the next check shows whether anything was written back.
                Ui.When<frmVideoEdit>(f => { Fields(f)[1, 1].Value = "Gone"; Priv.Get<Button>(f, "btCancel").PerformClick(); });
                Edit(main, 0, 0);
                Assert.Equal("The Matrix|8.70", db.Scalar("SELECT TITLE || '|' || RATING FROM SHOW WHERE SHOW_ID=1"));

                Ui.When<frmVideoEdit>(f =>
                {
                    // Row 17 of the field list is SHOW_TYPE, and row 0 cannot be edited.
                    Assert.Equal("SHOW_TYPE", Fields(f)[0, 17].Value);
                    Assert.True(Fields(f).Rows[0].ReadOnly);
                    Assert.Equal("A hacker learns the truth.", Priv.Get<TextBox>(f, "tbSynopsis").Text);
                    Fields(f)[1, 1].Value = "Reloaded";
                    Fields(f)[1, 2].Value = "Reloaded";
                    Priv.Get<TextBox>(f, "tbSynopsis").Text = "Neo's back.";
                    Priv.Get<Button>(f, "btOK").PerformClick();
                });
                Edit(main, 0, 0);
                Ui.Run(() =>
                {
                    // After OK the main grid row and the synopsis box show the new values without
                    // reopening the database.
                    Assert.Equal("Reloaded", main.dataGridView1.Rows[0].Cells[1].Value);
                    Assert.Equal("Neo's back.", Priv.Get<TextBox>(main, "txtShowSynopsis").Text);
                });
                Assert.Equal("Reloaded|Reloaded", db.Scalar("SELECT TITLE || '|' || SEARCH_TITLE FROM SHOW WHERE SHOW_ID=1"));
                Assert.Equal("Reloaded|Reloaded", db.Scalar("SELECT TITLE || '|' || SEARCH_TITLE FROM VIDEO WHERE SHOW_ID=1"));
                // The group letter follows the new title: 'Reloaded' is filed under R.
                Assert.Equal("R", db.Scalar("SELECT GROUP_NAME FROM VIDEO_GROUP WHERE SHOW_ID=1"));
                // The synopsis is stored with its apostrophe written as the XML entity, while the
                // main window's box shows plain text.
                Assert.Equal("Neo&apos;s back.", db.Scalar("SELECT CONTENT FROM VIDEO_SYNOPSIS WHERE SHOW_ID=1"));
                MainWindow.Close(main);
            }
        }

        [Fact]
        public void EditEpisode_ReadsMediaInfoFromTheFoundFileAndWritesTheRow()
        {
            using (TestDb db = new TestDb())
            {
                // Writes a small clip under the share root's TV folder and points episode 2 at it
                // by a forward-slash path relative to that root.
                AddVideoTests.Clip(db, Path.Combine("TV", "ep.y4m"));
                db.Exec("UPDATE VIDEO SET PATH='TV/ep.y4m' WHERE VIDEO_ID=2");
                frmMain main = MainWindow.Open(db);
                Ui.When<frmEditEpisode>(f =>
                {
                    // Row 15 of the episode field list is VIDEO_CODEC; the MediaInfo button fills
                    // the media fields from the file before the title is changed.
                    Assert.Equal("VIDEO_CODEC", Fields(f)[0, 15].Value);
                    Priv.Get<Button>(f, "btMediaInfo").PerformClick();
                    Fields(f)[1, 1].Value = "Pilot, Part 1";
                    Priv.Get<Button>(f, "btOK").PerformClick();
                });
                Edit(main, 1, 1);
                Ui.Run(() => Assert.Equal("Pilot, Part 1", main.dataGridView1.Rows[1].Cells[1].Value));
                // The media values come from the clip. For example, aspect 2.000 is width 32 over
                // height 16.
                Assert.Equal("Pilot, Part 1|32|16|2.000|YUV|5.000|2|7780", db.Scalar("SELECT TITLE||'|'||WIDTH||'|'||HEIGHT||'|'||ASPECT_RATIO||'|'||VIDEO_CODEC||'|'||FPS||'|'||RUNTIME||'|'||SIZE FROM VIDEO WHERE VIDEO_ID=2"));
                // Reading the file must raise no box captioned Error.
                Assert.Empty(Ui.Boxes.FindAll(b => b.StartsWith("Error")));
                MainWindow.Close(main);
            }
        }

        // The grid's columns all hold strings, so UpdateDGRow never takes its Int64 branch: a number
        // or an emptied number cell goes to the grid and the table as the text typed.
        [Theory]
        [InlineData(0, 4, "3")]
        [InlineData(0, 8, "7.5")]
        [InlineData(1, 18, "")]
        public void UpdateDGRow_KeepsNumberColumnsAsTypedText(int tab, int col, string value)
        {
            using (TestDb db = new TestDb())
            {
                db.Exec("UPDATE VIDEO SET PLAY_COUNT='4'");
                frmMain main = MainWindow.Open(db);
                // AcceptButton lets one handler serve both dialog types without naming their OK
                // buttons.
                System.Action<Form> edit = f => { Fields(f)[1, col].Value = value; f.AcceptButton.PerformClick(); };
                if (tab == 0) Ui.When<frmVideoEdit>(edit); else Ui.When<frmEditEpisode>(edit);
                // Row 1 is SHOW_ID 2 on the show tab and VIDEO_ID 2 on the episode tab, matching
                // the query below.
                Edit(main, tab, 1);
                string name = Ui.Run(() =>
                {
                    Assert.Equal(value, main.dataGridView1.Rows[1].Cells[col].Value);
                    // Returns the column name so the database check reads the same column the grid
                    // showed, e.g. column 8 on the show tab, RATING, expected as the text "7.5".
                    return main.dataGridView1.Columns[col].Name;
                });
                Assert.Equal(value, db.Scalar("SELECT " + name + " FROM " + (tab == 0 ? "SHOW WHERE SHOW_ID=2" : "VIDEO WHERE VIDEO_ID=2")));
                Assert.DoesNotContain(Ui.Boxes, b => b.StartsWith("Error!"));
                MainWindow.Close(main);
            }
        }
    }
}
