/*
 * xUnit tests that drive the answer forms for positive, paper and negative answers. They check the
 * letter uploaded as /serviceId/finaly.xml plus the status and service_result written to the
 * database. Each test body runs inside Ui.Run and changes Settings.Default, so values such as
 * TypeLoadTable and DocGenerNew set by one step carry into the next.
 */
using System.Linq;
using System.Windows.Forms;
using FTP_doc.Properties;
using Xunit;

namespace FTP_doc.Tests
{
    /// <summary>Jobs 9-11: positive, paper and negative answers</summary>
    public class AnswerTests
    {
        [Fact]
        public void PositiveAnswerWithBothGenerators()
        {
            Ui.Run(() =>
            {
                Settings.Default.TypeLoadTable = 0;
                var main = Ui.SignIn();
                ApplyTests.Act<FormAnswerPositive>(main, 3, "button_answer", f =>
                {
                    // Class 5 with the second letter entry (index 1) is expected to read as "5-Б"
                    // in the letter.
                    Ui.Get<NumericUpDown>(f, "num_class").Value = 5;
                    Ui.Get<ComboBox>(f, "cB_class").SelectedIndex = 1;
                });
                var letter = ApplyTests.FtpFile("/100003/finaly.xml");
                Assert.Contains("Ваш ребёнок - Кузнецова Ольга Андреевна зачислен в 5-Б класс.", letter);
                Assert.Contains("оригиналы документов в течение 10 дней", letter);
                ApplyTests.AssertDated(letter);
                // A positive answer leaves status 6 and service_result 1 on the final file.
                Assert.Equal("6", Ui.Scalar("SELECT status FROM documents WHERE id = 3"));
                Assert.Equal("1", Ui.Scalar("SELECT f.service_result FROM documents d JOIN files f ON f.id = d.file_finaly WHERE d.id = 3"));

                // Turning DocGenerNew off switches to the other generator, whose wording uses a
                // group number instead of a class.
                Settings.Default.DocGenerNew = false;
                ApplyTests.Act<FormAnswerPositive>(main, 4, "button_answer", f => Ui.Get<TextBox>(f, "tB_group").Text = "7");
                letter = ApplyTests.FtpFile("/100004/finaly.xml");
                Assert.Contains("Ваш ребёнок - Смирнов Дмитрий Олегович зачислен в группу № 7.", letter);
                ApplyTests.AssertDated(letter);
                Assert.Equal("6", Ui.Scalar("SELECT status FROM documents WHERE id = 4"));
                // The signed parameters must carry this service id and result 1.
                ApplyTests.Verify(Ui.Scalar("SELECT param_signature FROM files WHERE file = '/100004/finaly.xml'"), "{\"serviceId\":\"100004\", \"serviceResult\":1}");

                // a signed application to additional education gets no deadline
                Settings.Default.DocGenerNew = true;
                // Only the question about the signed application is answered yes. The dialogs
                // object is disposed right after the act, so later prompts are not answered this
                // way.
                var dialogs = new Dialogs { Yes = q => q == "Заявление подписано?" };
                ApplyTests.Act<FormAnswerPositive>(main, 5, "button_answer");
                dialogs.Dispose();
                letter = ApplyTests.FtpFile("/100005/finaly.xml");
                Assert.Contains("о предоставлении места для поступающего в Центр детского творчества.", letter);
                Assert.DoesNotContain("оригиналы документов", letter);
            });
        }

        [Fact]
        public void AnswerOpensRowByRowForAnOfficeWithNoType()
        {
            Ui.Run(() =>
            {
                // an operator with no offices sees, row by row, the applications of office 0
                Settings.Default.TypeLoadTable = 0;
                // Adds an operator 'all' whose password is stored as MySQL MD5 of '1', and moves
                // document 3 to office 0, so exactly one row should appear.
                Ui.Sql("INSERT INTO autoris (id, login, password, fio, tel) VALUES (2, 'all', MD5('1'), 'Петров', ''); UPDATE documents SET office = 0 WHERE id = 3");
                Ui.Click(Ui.ShowAutoris("all", "1"), "button_ok");
                var main = Application.OpenForms.OfType<FormMain>().Single();
                Ui.WaitFor(() => Ui.Grid(main).RowCount == 1);
                string opened = null;
                // The handler records the title of the answer form that opens and closes it at
                // once, so the test asserts only which document was opened.
                using (new Dialogs().On<FormAnswerPositive>(f => { opened = f.Text; f.Close(); }))
                {
                    Ui.Select(main, 3);
                    Ui.ClickAndReload(main, "button_answer");
                }
                Assert.Contains("[100003]", opened);
            });
        }

        [Fact]
        public void PaperAnswerTellsWhereAndWhenToCollectTheBook()
        {
            Ui.Run(() =>
            {
                var main = Ui.SignIn();
                ApplyTests.Act<FormAnsPaper>(main, 6, "button_answer", f =>
                {
                    Ui.Get<TextBox>(f, "tB_Mesto").Text = "ул. Мира, 1";
                    Ui.Get<ComboBox>(f, "cB_TimeFrom").Text = "9:00";
                });
                Assert.Contains("Получить её Вы можете по адресу: ул. Мира, 1 с 9:00 до 17:00.", ApplyTests.FtpFile("/100006/finaly.xml"));
                ApplyTests.AssertDated(ApplyTests.FtpFile("/100006/finaly.xml"));
                var doc = Ui.Table("SELECT d.status, d.flag_file_finaly, f.service_result FROM documents d JOIN files f ON f.id = d.file_finaly WHERE d.id = 6").Rows[0];
                // A paper answer leaves status 5, flag_file_finaly 0 and service_result 1, and the
                // place is saved to Settings.Default.Mesto.
                Assert.Equal(new object[] { 5, 0, 1 }, doc.ItemArray);
                Assert.Equal("ул. Мира, 1", Settings.Default.Mesto);

                string place = null;
                using (var dialogs = new Dialogs().On<FormAnsPaper>(f =>
                {
                    place = Ui.Get<TextBox>(f, "tB_Mesto").Text;
                    Ui.Click(f, "button_ok");
                    f.Close();
                }))
                {
                    // Reopening the form for the same row must prefill the saved place, refuse
                    // with this message and add no second files row for the path.
                    new FormAnsPaper(Ui.Grid(main).CurrentRow).ShowDialog();
                    Assert.Equal(new[] { "Этап отказа в выдаче уже выполнен" }, dialogs.Messages);
                }
                Assert.Equal("ул. Мира, 1", place);
                Assert.Equal("1", Ui.Scalar("SELECT COUNT(*) FROM files WHERE file = '/100006/finaly.xml'"));
            });
        }

        [Fact]
        public void NegativeAnswerGivesTheReasonAndVolunteerBookWording()
        {
            Ui.Run(() =>
            {
                var main = Ui.SignIn();
                // A refusal leaves status 4 and service_result 0, and the typed reason appears in
                // the letter.
                ApplyTests.Act<FormAnswerNegative>(main, 4, "button_negative", f => Ui.Get<TextBox>(f, "tB_Otkaz").Text = "нет свободных мест");
                Assert.Contains("зачисления Вашего ребенка - Смирнов Дмитрий Олегович в Детский сад №5 по причине нет свободных мест.", ApplyTests.FtpFile("/100004/finaly.xml"));
                Assert.Equal("4", Ui.Scalar("SELECT status FROM documents WHERE id = 4"));
                ApplyTests.AssertDated(ApplyTests.FtpFile("/100004/finaly.xml"));
                Assert.Equal("0", Ui.Scalar("SELECT f.service_result FROM documents d JOIN files f ON f.id = d.file_finaly WHERE d.id = 4"));

                // No reason is typed for document 6, yet the letter still holds the reason given
                // for document 4.
                ApplyTests.Act<FormAnswerNegative>(main, 6, "button_negative");
                Assert.Contains("об отказе в выдаче Вам личной книжки добровольца добровольческой организации по причине нет свободных мест.", ApplyTests.FtpFile("/100006/finaly.xml"));
            });
        }
    }
}
