/*
 * Drives the apply form from the main window and checks what accepting or refusing an application
 * leaves behind: the documents and files rows, the signed letter saved locally and uploaded over
 * FTP, and the log table and log file. Act is the shared step. It registers a Dialogs handler for
 * the form type, selects the grid row, clicks a main-window button and waits for the reload, so
 * the form and any message boxes it raises get answered while the click is still running. Verify
 * and AssertDated inspect the results, and each test body runs inside Ui.Run, which first resets
 * the sample database and settings.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using FTP_doc.Properties;
using Xunit;

namespace FTP_doc.Tests
{
    /// <summary>Jobs 7, 8 and 17: accepting and refusing applications, signatures, logs</summary>
    public class ApplyTests
    {
        /// <summary>Selects the row, clicks the button and answers the dialog that opens with OK</summary>
        public static Dialogs Act<T>(FormMain main, int id, string button, Action<T> fill = null) where T : Form
        {
            // The handler runs the optional fill, then presses OK. If OK left the form open, for
            // example after a validation message, it closes the form itself so the modal call
            // inside the click returns and ClickAndReload's wait does not time out.
            var dialogs = new Dialogs().On<T>(f =>
            {
                fill?.Invoke(f);
                Ui.Click(f, "button_ok");
                if (f.Visible)
                    f.Close();
            });
            Ui.Select(main, id);
            Ui.ClickAndReload(main, button);
            // The timer is stopped only after the reload has ended. The same instance is returned
            // so callers can read the Messages recorded during the click.
            dialogs.Dispose();
            return dialogs;
        }

        /// <summary>
        /// The name is built from the folder, "doc", the id, today's short date in the current
        /// culture and the suffix. It matches only a file written on the same day under the same
        /// culture.
        /// </summary>
        public static string LocalFile(string folder, string id, string suffix = "") =>
            Path.Combine(folder, "doc" + id + "-" + DateTime.Now.ToShortDateString() + suffix + ".xml");

        /// <summary>
        /// The FTP path begins with '/', so it is appended by concatenation; Path.Combine would
        /// treat it as rooted and drop the RunDir part.
        /// </summary>
        public static string FtpFile(string path) => File.ReadAllText(Path.Combine(Ui.RunDir, "ftp") + path);

        /// <summary>Checks a detached CMS signature in Base64 against the content and the operator's certificate</summary>
        public static void Verify(string base64, string content)
        {
            // The true argument marks the signature as detached, so the content is supplied
            // separately and must match the signed bytes exactly in UTF-8.
            var cms = new SignedCms(new ContentInfo(Encoding.UTF8.GetBytes(content)), true);
            cms.Decode(Convert.FromBase64String(base64));
            // CheckSignature(true) checks the signature value only and does not validate the
            // certificate chain.
            cms.CheckSignature(true);
            var signer = cms.SignerInfos[0];
            Assert.Equal("CN=BTS Operator", signer.Certificate.Subject);
            Assert.Equal("2.16.840.1.101.3.4.2.1", signer.DigestAlgorithm.Value);
            // Only the signed attributes whose OIDs end in .9.5 or .2.47 are kept, so other signed
            // attributes do not affect the result, but both of these must be present and in this
            // order.
            Assert.Equal(new[] { "1.2.840.113549.1.9.5", "1.2.840.113549.1.9.16.2.47" },
                signer.SignedAttributes.Cast<CryptographicAttributeObject>().Select(a => a.Oid.Value).Where(o => o.EndsWith(".9.5") || o.EndsWith(".2.47")));
        }

        /// <summary>The letter's datedocexecutor holds the time the letter was made, in place of the template's placeholder</summary>
        public static void AssertDated(string letter)
        {
            var xml = new XmlDocument();
            xml.LoadXml(letter);
            // The parsed time must fall between five minutes ago and now. Text that is not a date
            // makes DateTime.Parse throw, and a letter from an earlier run falls outside the
            // range.
            Assert.InRange(DateTime.Parse(xml.SelectSingleNode("//datedocexecutor").InnerText), DateTime.Now.AddMinutes(-5), DateTime.Now);
        }

        [Fact]
        public void AcceptSignsUploadsAndRecords()
        {
            Ui.Run(() =>
            {
                var main = Ui.SignIn();
                // The only message expected is the question about viewing the resulting document,
                // which Dialogs answers No by default.
                var dialogs = Act<FormApply>(main, 1, "button_add");
                Assert.Equal(new[] { "Просмотреть получившийся документ?" }, dialogs.Messages);

                // Joins the document to its files row through file_apply so that status 3, the
                // cleared flag, the path, result 1 and the params JSON are all read in one query.
                var doc = Ui.Table("SELECT d.status, d.flag_file_apply, d.date_ispoln, f.* FROM documents d JOIN files f ON f.id = d.file_apply WHERE d.id = 1").Rows[0];
                Assert.Equal(new object[] { 3, 0, "/100001/apply.xml", 1, "{\"serviceId\":\"100001\", \"serviceResult\":1}" },
                    new[] { doc["status"], doc["flag_file_apply"], doc["file"], doc["service_result"], doc["params"] });
                // The due date is six days after today and is compared on the date part only.
                Assert.Equal(DateTime.Today.AddDays(6), ((DateTime)doc["date_ispoln"]).Date);
                Verify(doc["param_signature"].ToString(), doc["params"].ToString());

                var local = LocalFile("Принятые заявки", "100001");
                // The local copy and the uploaded file must be identical, text for text.
                Assert.Equal(File.ReadAllText(local), FtpFile("/100001/apply.xml"));
                AssertDated(FtpFile("/100001/apply.xml"));
                // Whitespace is preserved so the container's OuterXml keeps the file's own spacing
                // when it is checked against signaturesxml.
                var xml = new XmlDocument { PreserveWhitespace = true };
                xml.Load(local);
                Assert.Contains("принято в работу. О результатах обработки Вы будете проинформированы в течении 5 дней.", xml.SelectSingleNode("//content/p").InnerText);
                Assert.Equal("Иванова А. П.", xml.SelectSingleNode("//executorname").InnerText);
                Assert.Equal("100001", xml.SelectSingleNode("//servinfo/idgosuslug").InnerText);
                Verify(xml.SelectSingleNode("//signaturesxml").InnerText, xml.SelectSingleNode("//container").OuterXml);
                // Finds the grid row by id after the reload that Act waited for.
                Assert.Equal("Принят на рассмотрение", Ui.Grid(main).Rows.Cast<DataGridViewRow>().Single(r => r.Cells["id"].Value.ToString() == "1").Cells["status"].Value);
            });
        }

        [Fact]
        public void RefusalCarriesTheReasonAndRemembersIt()
        {
            Ui.Run(() =>
            {
                var main = Ui.SignIn();
                // The fill callback types the reason into tB_Denial before OK is pressed.
                Act<FormApply>(main, 2, "button_reject", f => Ui.Get<TextBox>(f, "tB_Denial").Text = "неполный пакет документов");
                Assert.Equal("2", Ui.Scalar("SELECT status FROM documents WHERE id = 2"));
                Assert.Contains("по причине неполный пакет документов.", FtpFile("/100002/apply.xml"));
                // A refusal stores service_result 0.
                Assert.Equal("0", Ui.Scalar("SELECT service_result FROM files WHERE file = '/100002/apply.xml'"));

                string shown = null;
                // Nothing is typed this time; the box must already hold the reason from the
                // previous refusal.
                Act<FormApply>(main, 7, "button_reject", f => shown = Ui.Get<TextBox>(f, "tB_Denial").Text);
                Assert.Equal("неполный пакет документов", shown);
                Assert.Contains("«Выдача личной книжки добровольца добровольческой организации» по причине: неполный пакет документов.", FtpFile("/100007/apply.xml"));
            });
        }

        [Fact]
        public void SecondAcceptIsRefusedAndEveryActionIsLogged()
        {
            Ui.Run(() =>
            {
                var main = Ui.SignIn();
                Act<FormApply>(main, 1, "button_add");
                // another operator accepts application 7 after the list was loaded
                Ui.Sql("UPDATE documents SET status = 3 WHERE id = 7");
                // The change above happens outside the program, so the refusal has to come from
                // the current database state. file_apply stays NULL, which Scalar reads as an
                // empty string.
                var dialogs = Act<FormApply>(main, 7, "button_add");
                Assert.Equal(new[] { "Этап принятия в работу уже выполнен" }, dialogs.Messages);
                Assert.Equal("", Ui.Scalar("SELECT file_apply FROM documents WHERE id = 7"));

                // Each log row is flattened to "document operator message" in id order, so both
                // the success and the refusal are checked together with their operator.
                var logs = Ui.Table("SELECT document_id, operator_id, message FROM logs ORDER BY id").Rows.Cast<System.Data.DataRow>()
                    .Select(r => r[0] + " " + r[1] + " " + r[2]);
                Assert.Equal(new[] { "1 1 Заявка принята", "7 1 Этап принятия в работу уже выполнен" }, logs);
                // The text log sits in the program's base directory and must hold the start line
                // and the acceptance behind a bracketed number.
                var log = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log.txt"));
                Assert.Contains("Запуск программы v1.0.0.0", log);
                Assert.Contains("[1] Заявка принята", log);
            });
        }

        [Fact]
        public void CertificateNotFoundLeavesTheApplicationUntouched()
        {
            Ui.Run(() =>
            {
                var main = Ui.SignIn();
                // A subject that matches no certificate makes signing fail.
                Settings.Default.CryptoSert = "[Subject]\n  CN=Нет такого";
                var dialogs = Act<FormApply>(main, 1, "button_add");
                Assert.Equal("Документ не подписан.\nВозможно не выбран сертификат в настройках программы.", dialogs.Messages.Last());
                // A failed signature records nothing: no files row is added and the status stays
                // 0.
                Assert.Equal("0", Ui.Scalar("SELECT COUNT(*) FROM files WHERE file = '/100001/apply.xml'"));
                Assert.Equal("0", Ui.Scalar("SELECT status FROM documents WHERE id = 1"));
            });
        }
    }
}
