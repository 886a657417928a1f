/*
 * Builds, signs and records an answer document for the grid row the form was opened with. Load
 * fills the fields from the row and saved settings. OK then runs a fixed chain: check that the
 * row's status is 3, write the XML from the template to _path, let the user preview it, then
 * UpdateMySql. UpdateMySql calls SaveFile first, which signs the file and its parameters, uploads
 * it over FTP and inserts a files row. Only after that insert succeeds is the documents row set to
 * status 5. If that update fails, the files row is deleted again.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using FTP_doc.Properties;
using MySql.Data.MySqlClient;

namespace FTP_doc
{
    /// <summary>
    /// Ответ по личной книжке добровольца (ДобрОрг): где и когда заявитель может её получить.
    /// Документ строится по шаблону status3.xml, подписывается, загружается на FTP, и заявка
    /// переходит в статус 5 "Ожидает заявителя".
    /// </summary>
    public partial class FormAnsPaper : Form
    {
        /// <summary>
        /// Source row; the code reads its cells "id", "fio", "name_usl" and "id_gosuslug", so the
        /// grid must have columns with these names.
        /// </summary>
        private readonly DataGridViewRow _dgvr;
        /// <summary>
        /// Set in Load and used in the file name, the FTP path, the servinfo element and the signed
        /// parameters.
        /// </summary>
        private string _idGosUslugi;
        /// <summary>
        /// Relative path of the generated document, set in button_ok_Click before DocGenerXml;
        /// DocContainer, SaveFile and the preview all read the file at this path.
        /// </summary>
        private string _path;

        public FormAnsPaper(DataGridViewRow dgvr)
        {
            InitializeComponent();
            _dgvr = dgvr;
        }

        private void FormAnsPaper_Load(object sender, EventArgs e)
        {
            // A null cell value in any of the cells read below throws here, because ToString is
            // called on it directly.
            textBox_Executor.Text = Settings.Default.Executor;
            textBox_ExecutorTel.Text = Settings.Default.ExecutorTel;
            tB_Applicat.Text = _dgvr.Cells["fio"].Value.ToString();
            tB_service.Text = _dgvr.Cells["name_usl"].Value.ToString();
            tB_Mesto.Text = Settings.Default.Mesto;
            _idGosUslugi = _dgvr.Cells["id_gosuslug"].Value.ToString();
            // The service id is shown in the title, e.g. "[123]" is appended for id 123.
            Text += " [" + _idGosUslugi + "]";
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            // The place is saved before the status check, so it is kept even if the action is then
            // refused or cancelled.
            Settings.Default.Mesto = tB_Mesto.Text;
            Settings.Default.Save();
            // Выдать книжку можно только по заявке в статусе 3
            if (!CheckStatus())
            {
                const string externalMessage = "Этап отказа в выдаче уже выполнен";
                // The refusal is logged against the row id, so the history shows the attempt.
                Connection.AddLogs(_dgvr.Cells["id"].Value.ToString(), externalMessage);
                MessageBox.Show(externalMessage, "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Example: id 123 gives "Принятые решения/doc123-<short date>_положительное.xml"; the
            // short date format follows the current culture, and a second run on the same date
            // writes to the same file.
            _path = "Принятые решения/doc" + _idGosUslugi + "-" + dTP_DateOut.Value.ToShortDateString() + "_положительное.xml";
            if (!DocGenerXml()) return;

            // The preview comes after the file is written but before it is signed. Answering No to
            // "Продолжить?" leaves the unsigned file on disk and the database unchanged.
            if (MessageBox.Show("Просмотреть получившийся документ?", "Вопрос", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (!File.Exists(_path))
                {
                    MessageBox.Show("Файл пустой или не найден", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Process.Start with a file path opens it in the program associated with its
                // extension.
                Process.Start(_path);
                if (MessageBox.Show("Продолжить?", "Вопрос", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
            }

            // The form stays open when any later step fails, so the user can retry.
            if (!UpdateMySql()) return;
            Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private bool DocGenerXml()
        {
            // The template is looked up relative to the working directory.
            if (!File.Exists("шаблон/status3.xml"))
            {
                MessageBox.Show("Не найден шаблон: status3.xml", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            var doc = XDocument.Load("шаблон/status3.xml");
            // Every element is looked up in the root's default namespace; without it Element would
            // find nothing in a namespaced template.
            var ns = doc.Root.GetDefaultNamespace();
            var body2 = doc.Root.Element(ns + "body2");
            var container = body2?.Element(ns + "container");
            var servinfo = body2?.Element(ns + "servinfo");
            // content and executor may be missing and are then skipped, but container and servinfo
            // are required.
            if (container == null || servinfo == null)
            {
                MessageBox.Show("Ошибка при формировании документа (Не удалось получить тег контейнера)", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            var content = container.Element(ns + "content");
            if (content != null)
            {
                // Setting Value to an empty string removes the template's existing children, so
                // only the new paragraph remains.
                content.Value = "";
                content.Add(new XElement(ns + "p", "Уважаемый(ая) " + tB_Applicat.Text +
                    ". Сообщаем Вам, что Вам выдана личная книжка добровольца. Получить её Вы можете по адресу: " + tB_Mesto.Text +
                    " с " + cB_TimeFrom.Text + " до " + cB_TimeTo.Text + "."));
            }
            var executor = container.Element(ns + "executor");
            executor?.Element(ns + "executorname")?.SetValue(textBox_Executor.Text);
            executor?.Element(ns + "executorphone")?.SetValue(textBox_ExecutorTel.Text);
            // The executor date is cleared, while the document date below gets the current time in
            // the culture's "g" short date-time format.
            executor?.Element(ns + "executordate")?.SetValue(string.Empty);
            container.Element(ns + "docstatus")?.Element(ns + "datedocexecutor")?.SetValue(DateTime.Now.ToString("g"));
            // SetElementValue creates idgosuslug if the template lacks it, so the Element call on
            // the next line finds a node.
            servinfo.SetElementValue(ns + "idgosuslug", _idGosUslugi);
            servinfo.Element(ns + "idgosuslug").SetAttributeValue("style", "display: none !important;");

            try
            {
                // DisableFormatting writes no added indentation, so the text DocContainer later
                // cuts out is exactly what was generated.
                doc.Save(_path, SaveOptions.DisableFormatting);
                return true;
            }
            catch (Exception exception)
            {
                MessageBox.Show("Не удалось сохранить документ: " + exception.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// Текст между первыми &lt;container&gt; и &lt;/container&gt;, null если его нет
        /// </summary>
        private string DocContainer()
        {
            try
            {
                // Any failure reading the file or cutting the substring is caught and turned into
                // null, which SaveFile treats as an empty container.
                var text = File.ReadAllText(_path);
                // Ordinal search for the literal tag, so a container element written with a prefix
                // or attributes would not match.
                var begin = text.IndexOf("<container>", StringComparison.Ordinal) + "<container>".Length;
                return text.Substring(begin, text.IndexOf("</container>", StringComparison.Ordinal) - begin);
            }
            catch
            {
                return null;
            }
        }

        private bool UpdateMySql()
        {
            // SaveFile returns the new files id, or 0 on any failure, after reporting the failure
            // itself.
            var id = SaveFile();
            if (id == 0)
            {
                return false;
            }

            var mySqlConnection = new MySqlConnection(Connection.Conn);
            mySqlConnection.Open();
            var mySqlCommand = mySqlConnection.CreateCommand();
            try
            {
                mySqlCommand.CommandText = "UPDATE documents SET fio = @fio, status = @status, name_usl = @name_usl, file_finaly = @file_finaly, flag_file_finaly = @flag_file_finaly WHERE id = @id";
                mySqlCommand.Parameters.AddWithValue("@fio", tB_Applicat.Text);
                // Status 5 is the next stage after the status 3 that CheckStatus requires.
                mySqlCommand.Parameters.AddWithValue("@status", 5);
                mySqlCommand.Parameters.AddWithValue("@name_usl", tB_service.Text);
                // Links the document to the files row just inserted by SaveFile.
                mySqlCommand.Parameters.AddWithValue("@file_finaly", id);
                mySqlCommand.Parameters.AddWithValue("@flag_file_finaly", 0);
                mySqlCommand.Parameters.AddWithValue("@id", _dgvr.Cells["id"].Value);
                mySqlCommand.ExecuteNonQuery();
                Logger.Log.Info("[" + _dgvr.Cells["id"].Value + "] Ожидает заявителя");
                Connection.AddLogs(_dgvr.Cells["id"].Value.ToString(), "Ожидает заявителя");
                return true;
            }
            catch (Exception exception)
            {
                Logger.Log.Warn($"[{_dgvr.Cells["id"].Value}] Возникла ошибка обновления записи: {exception.Message}");
                Connection.AddLogs(_dgvr.Cells["id"].Value.ToString(), "Возникла ошибка обновления записи: " + exception.Message);
                MessageBox.Show(@"Возникла ошибка обновления записи: " + "\n" + exception, "Ошибка обновления", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Removes the files row from SaveFile so it is not left without a document
                // pointing to it; DelFile logs its own errors and does not report them.
                DelFile(id);
                return false;
            }
            finally
            {
                mySqlConnection.Close();
            }
        }

        /// <summary>
        /// Подпись документа, загрузка на FTP и запись в files. Возвращает ID файла или 0.
        /// </summary>
        private int SaveFile()
        {
            // The container text is captured before the signaturesxml placeholder call and before
            // signing rewrites the file.
            var fileContainer = DocContainer();
            MyXmlAccess.DocRepl("<signaturesxml>$$$</signaturesxml>", "<signaturesxml></signaturesxml>", _path);
            const int serviceResult = 1;
            // Example: id "123" gives {"serviceId":"123", "serviceResult":1}; this exact string is
            // stored in files.params.
            var fileParams = "{\"serviceId\":\"" + _idGosUslugi + "\", \"serviceResult\":" + serviceResult + "}";
            var signature = "";
            if (string.IsNullOrEmpty(fileContainer))
            {
                Logger.Log.Warn("Пустой контейнер файла, запись в базе данных не создана.");
                MessageBox.Show("Пустой контейнер файла, запись в базе данных не создана.", "Ошибка обновления", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }

            var fileIsSigned = false;
            // Only certificates whose ToString text equals the saved setting are used; with
            // several matches each one re-signs in turn and the last one's results are kept.
            foreach (var cert in Cripto.GetAllCertificates())
            {
                if (cert.ToString() != Settings.Default.CryptoSert) continue;
                var xmlDocOriginal = new XmlDocument();
                xmlDocOriginal.Load(_path);
                var old = xmlDocOriginal.InnerXml;
                var signedXmlDoc = Cripto.FileSignCadesBesX(xmlDocOriginal, cert);
                MyStatic.SaveFileXml(signedXmlDoc, _path);
                // FileSignCadesBesX returns the document unchanged when it has no signaturesxml
                // element, so this stays false and the code below stops.
                fileIsSigned = !old.Equals(signedXmlDoc.InnerXml);
                var paramTemplate = MyStatic.GetFileParam();
                // If GetFileParam returns text, its empty container element is filled with the
                // parameters; otherwise the bare parameter string is signed.
                paramTemplate = paramTemplate != "" ? paramTemplate.Replace("<container></container>", "<container>" + fileParams + "</container>") : fileParams;
                // A detached signature over the parameter text, stored next to it in
                // files.param_signature.
                signature = MyStatic.GetSignaturesFromStream(Cripto.FileSignCadesBes(MyStatic.GenerateStreamFromString(paramTemplate), cert, true, false));
            }
            // Also reached when no certificate matched, since signature is then still empty.
            if (signature == string.Empty || !fileIsSigned)
            {
                const string externalMessage = "Документ не подписан";
                Logger.Log.Warn($"[{_dgvr.Cells["id"].Value}] {externalMessage}");
                Connection.AddLogs(_dgvr.Cells["id"].Value.ToString(), externalMessage);
                MessageBox.Show(externalMessage + ".\nВозможно не выбран сертификат в настройках программы.", "Ошибка обновления", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }

            // Remote name per service id, e.g. "/123/finaly.xml"; repeated runs for one id use the
            // same name.
            var nameFile = "/" + _idGosUslugi + "/finaly.xml";
            if (!MyStatic.UploadToFtp(_path, nameFile))
            {
                const string externalMessage = "Возникла ошибка при загрузке файл на FTP-сервер.";
                Logger.Log.Warn($"[{_dgvr.Cells["id"].Value}] {externalMessage}");
                Connection.AddLogs(_dgvr.Cells["id"].Value.ToString(), externalMessage + " Файл: " + nameFile);
                MessageBox.Show(externalMessage, "Ошибка обновления", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }

            var mySqlConnection = new MySqlConnection(Connection.Conn);
            mySqlConnection.Open();
            var mySqlCommand = mySqlConnection.CreateCommand();
            try
            {
                mySqlCommand.CommandText = "INSERT INTO files (file, service_result, params, param_signature) VALUES (@file, @service_result, @params, @param_signature)";
                mySqlCommand.Parameters.AddWithValue("@file", nameFile);
                mySqlCommand.Parameters.AddWithValue("@service_result", serviceResult);
                mySqlCommand.Parameters.AddWithValue("@params", fileParams);
                mySqlCommand.Parameters.AddWithValue("@param_signature", signature);
                mySqlCommand.ExecuteNonQuery();
                // @@IDENTITY на том же соединении, что и INSERT
                mySqlCommand = mySqlConnection.CreateCommand();
                mySqlCommand.CommandText = "SELECT @@IDENTITY";
                // ExecuteScalar returns the id as a numeric object, which Convert.ToInt32 narrows
                // to the int that UpdateMySql stores in file_finaly.
                var newId = Convert.ToInt32(mySqlCommand.ExecuteScalar());
                Logger.Log.Info("[" + _dgvr.Cells["id"].Value + "] Файл сохранён в базе данных");
                return newId;
            }
            catch (Exception e)
            {
                Logger.Log.Warn($"[{_dgvr.Cells["id"].Value}] Возникла при добавлении файла в БД: {e.Message}");
                Connection.AddLogs(_dgvr.Cells["id"].Value.ToString(), "Возникла при добавлении файла в БД: " + e.Message);
                MessageBox.Show(@"Возникла при добавлении файла в БД: " + "\n" + e.Message, "Ошибка обновления", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
            finally
            {
                mySqlConnection.Close();
            }
        }

        private void DelFile(int fileId)
        {
            var mySqlConnection = new MySqlConnection(Connection.Conn);
            mySqlConnection.Open();
            var mySqlCommand = mySqlConnection.CreateCommand();
            mySqlCommand.CommandText = "DELETE FROM files WHERE id = @id";
            mySqlCommand.Parameters.AddWithValue("@id", fileId);
            try
            {
                mySqlCommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                Logger.Log.Warn("Ошибка удаления файла из базы данных: " + e.Message);
            }
            finally
            {
                mySqlConnection.Close();
            }
        }

        /// <summary>
        /// True only if the documents row currently has status 3.
        /// </summary>
        private bool CheckStatus()
        {
            var mySqlConnection = new MySqlConnection(Connection.Conn);
            mySqlConnection.Open();
            var mySqlCommand = mySqlConnection.CreateCommand();
            mySqlCommand.CommandText = "SELECT `status` FROM `documents` WHERE `documents`.`id` = @id";
            mySqlCommand.Parameters.AddWithValue("@id", _dgvr.Cells["id"].Value);
            try
            {
                // A missing row makes ExecuteScalar return null; ToString then throws, and the
                // catch below turns that into false.
                return mySqlCommand.ExecuteScalar().ToString() == "3";
            }
            catch (Exception exception)
            {
                Logger.Log.Warn($"[{_dgvr.Cells["id"].Value}] Ошибка при проверке статуса главной таблицы: {exception.Message}");
                return false;
            }
            finally
            {
                mySqlConnection.Close();
            }
        }
    }
}
