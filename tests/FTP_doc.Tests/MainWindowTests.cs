/*
 * Checks what the main window lists and how it reloads. This covers the grouping of applications
 * by status, the status-bar counts, both load modes (through the BackgroundWorker, and row by row
 * from the timer), the numeric sort of the number column, the search and archive filters, and the
 * saved window bounds. Loads finish asynchronously on the UI thread, so every test waits through
 * Ui.SignIn, ClickAndReload or WaitFor before it reads the grid.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FTP_doc.Properties;
using Xunit;

namespace FTP_doc.Tests
{
    /// <summary>Jobs 4-6 and 16: the list, search, archive and window placement</summary>
    public class MainWindowTests
    {
        /// <summary>
        /// These are the id_gosuslug values the sample data shows in the main list. Tests compare
        /// them sorted, and Length is the expected row count.
        /// </summary>
        private static readonly string[] MainView = { "100001", "100007", "100002", "100003", "100004", "100005", "100006", "100008", "100009" };

        /// <summary>
        /// Compares the ids as sets by sorting both sides. It then checks the first eight statuses
        /// in order, which pins down the grouping, and the two status-bar counters.
        /// </summary>
        private static void AssertGroupedList(FormMain main)
        {
            Assert.Equal(MainView.OrderBy(x => x), Ui.Column(main, "id_gosuslug").OrderBy(x => x));
            Assert.Equal(new[] { "Не принят", "Не принят", "Ожидание приёма в работу", "Принят на рассмотрение", "Принят на рассмотрение",
                "Принят на рассмотрение", "Принят на рассмотрение", "Ожидает заявителя" }, Ui.Column(main, "status").Take(8));
            Assert.Equal("3 заявок ожидает принятия", Ui.Get<ToolStripStatusLabel>(main, "toolStripStatusLabel1").Text);
            Assert.Equal("4 заявок ожидает решения о выдаче", Ui.Get<ToolStripStatusLabel>(main, "toolStripStatusLabel2").Text);
        }

        [Fact]
        public void ListGroupsApplicationsByStatusWithWorker()
        {
            Ui.Run(() =>
            {
                // a first load that fails shows an empty list with its buttons off; the next one fills it
                Ui.Sql("DROP TABLE IF EXISTS documents_off; RENAME TABLE documents TO documents_off");
                // Signs in by hand because Ui.SignIn waits for a non-empty grid, which the failed
                // load never produces.
                Ui.Click(Ui.ShowAutoris("operator", "12345"), "button_ok");
                var main = Application.OpenForms.OfType<FormMain>().Single();
                // The time label's text changes once the first load has ended, even when that load
                // failed.
                Ui.WaitFor(() => Ui.Get<ToolStripStatusLabel>(main, "toolStripStatusLabel_TimeInterrogation").Text.StartsWith("Последняя"));
                Assert.Equal(0, Ui.Grid(main).RowCount);
                Assert.False(Ui.Get<Button>(main, "button_add").Enabled);
                Ui.Sql("RENAME TABLE documents_off TO documents");
                Ui.ClickAndReload(main, "button_refresh");
                AssertGroupedList(main);
            });
        }

        [Fact]
        public void ListRowByRowGroupsAndSortsNumberNumerically()
        {
            Ui.Run(() =>
            {
                // Mode 0 is set before sign-in so that the first load already uses row-by-row
                // loading.
                Settings.Default.TypeLoadTable = 0;
                var main = Ui.SignIn();
                AssertGroupedList(main);
                // Row-by-row loading also fills office_type and service_id, which are checked on
                // the first two rows.
                Assert.Equal(new[] { "МОУ", "454" }, new[] { Ui.Column(main, "office_type")[0], Ui.Column(main, "service_id")[1] });

                // Mono's DataGridView.Sort raises no SortCompare, so the grid's handler is called as the sort would.
                int Compare(string a, string b)
                {
                    // The arguments carry the two cell values with row indexes 0 and 1; the
                    // handler must set Handled and SortResult.
                    var e = new DataGridViewSortCompareEventArgs(Ui.Grid(main).Columns["numId"], a, b, 0, 1);
                    Ui.Call(main, "dGV_ftp_SortCompare", null, e);
                    Assert.True(e.Handled);
                    return e.SortResult;
                }
                // Values compare as year, then number. 2026.9 sorts before 2026.10 even though it
                // is larger as text, the year outweighs the number (2025.50 before 2026.1), and
                // equal values give 0.
                Assert.Equal(new[] { -1, 1, -1, 0 }, new[] { Compare("2026.9", "2026.10"), Compare("2026.10", "2026.9"), Compare("2025.50", "2026.1"), Compare("2026.7", "2026.7") });

                // the timer reloads row by row, on the grid's own thread, after the refresh button
                // has bound the grid; a selected row past the new end is let go
                Ui.ClickAndReload(main, "button_refresh");
                var grid = Ui.Grid(main);
                grid.CurrentCell = grid.Rows[grid.RowCount - 1].Cells["numId"];
                var onGridThread = true;
                // Every RowsAdded call records whether it ran on the grid's thread; the &= keeps
                // any false result.
                grid.RowsAdded += (s, e) => onGridThread &= !grid.InvokeRequired;
                // Accepting 1 makes a fifth accepted row. Moving 9 to office 5, outside the
                // operator's offices 1 to 4, drops one row from the list.
                Ui.Sql("UPDATE documents SET status = 3 WHERE id = 1; UPDATE documents SET office = 5 WHERE id = 9");
                Ui.Call(main, "timer1_Tick", null, null);
                // Refresh is enabled again only after the timer's load has finished.
                Ui.WaitFor(() => Ui.Get<Button>(main, "button_refresh").Enabled && Ui.Column(main, "status").Count(x => x == "Принят на рассмотрение") == 5);
                Assert.Equal(MainView.Length - 1, grid.RowCount);
                Assert.True(onGridThread);
            });
        }

        [Fact]
        public void SearchNarrowsByServiceIdOrNameAndResetBringsAllBack()
        {
            Ui.Run(() =>
            {
                var main = Ui.SignIn();
                Ui.Click(main, "button_filter");
                // Return in tB_idGosuslug starts a search, so the handler is called directly with
                // that key.
                var enter = new KeyEventArgs(Keys.Return);
                // a reload asked for while the worker still loads is left to that load
                Ui.Click(main, "button_refresh");
                Ui.Call(main, "timer1_Tick", null, null);
                Ui.Call(main, "tB_idGosuslug_KeyDown", null, enter);
                // The reset reloads the full list, so the searches below start from a loaded grid.
                Ui.ClickAndReload(main, "button_searchReset");
                Ui.Get<TextBox>(main, "tB_idGosuslug").Text = "100003";
                Ui.Call(main, "tB_idGosuslug_KeyDown", null, enter);
                Ui.WaitFor(() => Ui.Grid(main).RowCount == 1);
                Assert.Equal(new[] { "100003" }, Ui.Column(main, "id_gosuslug"));

                // With the id box cleared, the search runs on the name box alone.
                Ui.Get<TextBox>(main, "tB_idGosuslug").Text = "";
                Ui.Get<TextBox>(main, "tB_name").Text = "Волкова";
                Ui.Call(main, "tB_idGosuslug_KeyDown", null, enter);
                Ui.WaitFor(() => Ui.Column(main, "id_gosuslug").SequenceEqual(new[] { "100005" }));

                Ui.ClickAndReload(main, "button_searchReset");
                Ui.WaitFor(() => Ui.Grid(main).RowCount == MainView.Length);
                // The reset also clears the name box.
                Assert.Equal("", Ui.Get<TextBox>(main, "tB_name").Text);
            });
        }

        [Fact]
        public void ArchiveShowsOnlyOldFinalApplicationsAndBack()
        {
            Ui.Run(() =>
            {
                var main = Ui.SignIn();
                // The archive button switches to the one archived sample row and relabels itself
                // for the way back.
                Ui.ClickAndReload(main, "button_archive");
                Ui.WaitFor(() => Ui.Grid(main).RowCount == 1);
                Assert.Equal(new[] { "100010" }, Ui.Column(main, "id_gosuslug"));
                Assert.Equal("Основная таблица", Ui.Get<Button>(main, "button_archive").Text);

                // A second press returns to the main list, which leaves out the archived id.
                Ui.ClickAndReload(main, "button_archive");
                Ui.WaitFor(() => Ui.Grid(main).RowCount == MainView.Length);
                Assert.DoesNotContain("100010", Ui.Column(main, "id_gosuslug"));
            });
        }

        [Fact]
        public void WindowPlacementComesBackAtNextStart()
        {
            Ui.Run(() =>
            {
                var main = Ui.SignIn();
                var bounds = new Rectangle(40, 30, 1320, 700);
                // Closing the form writes its bounds to settings. Reload then rereads the stored
                // values, so the next sign-in shows they came from storage and not from memory.
                main.Bounds = bounds;
                main.Close();
                Settings.Default.Reload();
                Assert.Equal(bounds, Ui.SignIn().Bounds);
            });
        }
    }
}
