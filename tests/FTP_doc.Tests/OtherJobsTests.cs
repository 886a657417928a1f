/*
 * Covers the information window, downloading an application's file from FTP, the settings form,
 * the update check, the day-count declension and FTP failures. Tests that open modal forms
 * register Dialogs handlers by form type before the click that opens them, and dispose the Dialogs
 * afterwards. The handlers read controls by field name through Ui.Get and close the form with one
 * of its buttons, so the click that opened it can return. Every test except the declension one
 * starts from the sample data through Ui.Run.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FTP_doc.Properties;
using FTP_doc.Version;
using Xunit;

namespace FTP_doc.Tests
{
    /// <summary>Jobs 12-15: information, download, settings and the update check</summary>
    public class OtherJobsTests
    {
        [Fact]
        public void InformationShowsTheApplicationAndItsHistory()
        {
            Ui.Run(() =>
            {
                var main = Ui.SignIn();
                // Accepting application 1 first writes a log row, which the history grid must then
                // show.
                ApplyTests.Act<FormApply>(main, 1, "button_add");
                string[] shown = null;
                using (new Dialogs().On<FormInfo>(f =>
                {
                    // Each history row is read as columns 1 and 2 joined by ": ".
                    var history = Ui.Get<DataGridView>(f, "dGV_logs").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value + ": " + r.Cells[2].Value);
                    // Three text boxes are read in order, then the history lines, into one array
                    // that is checked after the form has closed.
                    shown = new[] { "tB_applicant", "tB_status", "tB_office" }.Select(n => Ui.Get<TextBox>(f, n).Text).Concat(history).ToArray();
                    Ui.Click(f, "button_close");
                }))
                {
                    Ui.Select(main, 1);
                    Ui.Click(main, "button_Info");
                }
                Assert.Equal(new[] { "Петров Пётр Петрович", "Принят на рассмотрение", "СОШ №1", "Иванова Анна Петровна: Заявка принята" }, shown);
            });
        }

        [Fact]
        public void DownloadCellSavesTheFileFromFtp()
        {
            Ui.Run(() =>
            {
                var main = Ui.SignIn();
                // The temp file's content includes its own path, so the uploaded bytes are unique
                // to this run.
                var upload = Path.GetTempFileName();
                File.WriteAllText(upload, "<zayavlenie>" + upload + "</zayavlenie>");
                Assert.True(MyStatic.UploadToFtp(upload, "/100001/zayavlenie.xml"));

                var saveAs = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
                using (var dialogs = new Dialogs { SaveAs = saveAs })
                {
                    void ClickDownload(int id)
                    {
                        Ui.Select(main, id);
                        var grid = Ui.Grid(main);
                        // Calls the cell handler with the button column and the current row, as a
                        // click on that cell would.
                        Ui.Call(main, "dGV_ftp_CellContentClick", null, new DataGridViewCellEventArgs(grid.Columns["column_button"].Index, grid.CurrentCell.RowIndex));
                    }
                    ClickDownload(1);
                    // The extra ".xml" gives the second save a different target, so the first file
                    // stays untouched. Row 2 has no file ID, so only a message appears.
                    dialogs.SaveAs += ".xml";
                    ClickDownload(2);
                    Assert.Equal(new[] { "Документ загружен", "Не найден ID файла" }, dialogs.Messages);
                }
                Assert.Equal(File.ReadAllBytes(upload), File.ReadAllBytes(saveAs));
            });
        }

        [Fact]
        public void SettingsOpenWhileCertificateIsUnsetAndSavedValuesAreUsed()
        {
            Ui.Run(() =>
            {
                // The saved certificate is kept for later, and the setting is emptied so that
                // sign-in finds no certificate set.
                var certificate = Settings.Default.CryptoSert;
                Settings.Default.CryptoSert = "";
                var opened = 0;
                string shown = null;
                using (new Dialogs().On<FormSettings>(f =>
                {
                    // opened counts appearances of the form. The first appearance comes at sign-in
                    // because no certificate is set and is cancelled. The second fills the
                    // executor, selects the certificate again and saves. The third only reads the
                    // selection.
                    if (opened++ == 0)
                    {
                        Ui.Click(f, "button_cancel");
                        return;
                    }
                    var certs = Ui.Get<ComboBox>(f, "cB_cert");
                    if (opened == 3)
                    {
                        shown = certs.SelectedItem?.ToString();
                        Ui.Click(f, "button_cancel");
                        return;
                    }
                    Ui.Get<TextBox>(f, "tB_executor").Text = "Петрова О. И.";
                    certs.SelectedItem = certs.Items.Cast<object>().Single(c => c.ToString() == certificate);
                    Ui.Click(f, "button_ok");
                }))
                {
                    var main = Ui.SignIn();
                    // After the cancel there is still no certificate, so accepting is disabled
                    // while the information button stays enabled.
                    Assert.Equal(1, opened);
                    Ui.Select(main, 1);
                    Assert.False(Ui.Get<Button>(main, "button_add").Enabled);
                    Assert.True(Ui.Get<Button>(main, "button_Info").Enabled);

                    Ui.ClickAndReload(main, "button_settings");
                    Assert.Equal(2, opened);
                    // Reload rereads stored settings, which shows that OK saved the certificate.
                    Settings.Default.Reload();
                    Assert.Equal(certificate, Settings.Default.CryptoSert);
                    Ui.ClickAndReload(main, "button_settings");
                    Assert.Equal(3, opened);
                    Assert.Equal(certificate, shown);
                    string executor = null;
                    Ui.Select(main, 2);
                    // The apply form's executor box shows the saved executor, and with a
                    // certificate now set the acceptance reaches status 3.
                    ApplyTests.Act<FormApply>(main, 1, "button_add", f => executor = Ui.Get<TextBox>(f, "textBox_Executor").Text);
                    Assert.Equal("Петрова О. И.", executor);
                    Assert.Equal("3", Ui.Scalar("SELECT status FROM documents WHERE id = 1"));
                }
            });
        }

        [Fact]
        public void UpdateCheckShowsEachOutcome()
        {
            Ui.Run(() =>
            {
                Ui.UpdateServer("1.0.1.0", "false");
                var main = Ui.SignIn();
                Assert.Equal("Доступна новая версия программы!", Ui.Get<ToolTip>(main, "toolTip1").GetToolTip(Ui.Get<Button>(main, "button_update")));

                var shown = new System.Collections.Generic.List<string>();
                using (var dialogs = new Dialogs()
                    .On<FormNewVersion>(f => { shown.Add(Ui.Get<Label>(f, "label_version").Text); Ui.Click(f, "button_ok"); })
                    .On<FormNewVersionCritical>(f => { shown.Add(Ui.Get<Label>(f, "label_version").Text); Ui.Click(f, "button_ok"); }))
                {
                    // The checks run in turn against a newer ordinary version, a newer critical
                    // version, an older version and an unreachable port. The first two open
                    // version forms; the last two only show message boxes.
                    Ui.Click(main, "button_update");
                    Ui.UpdateServer("2.0.0.0", "true");
                    Ui.Click(main, "button_update");
                    Ui.UpdateServer("0.9.0.0", "false");
                    Ui.Click(main, "button_update");
                    Settings.Default.UpdateServer = "http://127.0.0.1:1/";
                    Ui.Click(main, "button_update");
                    Assert.Equal(new[] { "Новая версия не найдена", "Сервер обновлений временно недоступен" }, dialogs.Messages);
                }
                Assert.Equal(new[] { "Доступна новая версия программы: 1.0.1.0", "Доступна новая версия программы: 2.0.0.0\nНеобходимо установить обновление!" }, shown);
            });
        }

        [Fact]
        public void DeclensionFollowsRussianPluralRules()
        {
            // The cases follow Russian rules: a final digit of 1 but not 11 gives the first form
            // (101), a final digit of 2 to 4 but not 12 to 14 gives the second, and everything
            // else gives the third (0, 111).
            string Days(int n) => MyStatic.GetDeclension(n, "день", "дня", "дней");
            Assert.All(new[] { 1, 21, 101 }, n => Assert.Equal("день", Days(n)));
            Assert.All(new[] { 2, 4, 22, 24 }, n => Assert.Equal("дня", Days(n)));
            Assert.All(new[] { 0, 5, 11, 12, 14, 20, 25, 111 }, n => Assert.Equal("дней", Days(n)));
        }

        [Fact]
        public void UploadFailsWhenFtpServerIsDown()
        {
            Ui.Run(() =>
            {
                // Nothing is expected to listen on port 1, so both calls must return false rather
                // than throw.
                Settings.Default.ServerFTP = "127.0.0.1:1";
                var file = Path.GetTempFileName();
                Assert.False(MyStatic.UploadToFtp(file, "/100001/apply.xml"));
                Assert.False(MyStatic.DownloadFromFtp(file, "/100001/zayavlenie.xml"));
            });
        }
    }
}
