/*
 * Records a negative decision for one document row. The form is filled from a DataGridViewRow and
 * saved settings. On OK it checks in MySQL that the row's status is 3, builds an XML answer from
 * the status3.xml template at a per-request path and can open it for viewing. It then signs the
 * file, uploads it over FTP, inserts a files record and sets the documents row to status 4. The
 * helpers read _path, _idGosUslugi and _serviceId, so they assume Load has run and the OK handler
 * has assigned _path; a failed step shows a message and ends the chain.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.IO;
using System.Xml;
using FTP_doc.Properties;
using System.Diagnostics;
using System.Xml.Linq;

namespace FTP_doc
{
    public partial class FormAnswerNegative : Form
    {
        /// <summary>
        /// Source grid row; the code reads its cells by name (fio, name_usl, childname,
        /// id_gosuslug, service_id, office, id) and UpdateMySql also reads it by index 0, so the
        /// grid must expose these columns.
        /// </summary>
        private readonly DataGridViewRow _dgvr;

        /// <summary>
        /// Taken from the id_gosuslug cell in Load; used in the window title, the output file name,
        /// the idgosuslug element, the signed attachment and the FTP folder name.
        /// </summary>
        private string _idGosUslugi;

        /// <summary>
        /// Relative to the current directory; stays null until the OK handler assigns it just
        /// before DocGenerXml, and every later file step reads and writes this same path.
        /// </summary>
        private string _path;

        /// <summary>
        /// Stays 0 when the cell is empty or does not parse, because TryParse writes 0 on failure;
        /// DocGenerXml compares it against 454 to pick the letter text.
        /// </summary>
        int _serviceId; // ID сервиса

        /// <summary>
        /// The row is kept by reference and only read, so its cells must still hold values when
        /// Load and the OK handler run.
        /// </summary>
        public FormAnswerNegative(DataGridViewRow dgvr)
        {
            InitializeComponent();

            _dgvr = dgvr;
        }

        private void FormAnswerNegative_Load(object sender, EventArgs e)
        {
            // Executor name and phone always come from user settings; the refusal reason is
            // prefilled only when a non-empty one was saved, otherwise the text box keeps its
            // designer default.
            textBox_Executor.Text = Settings.Default.Executor;
            textBox_ExecutorTel.Text = Settings.Default.ExecutorTel;
            if (Settings.Default.Otkaz != "")
            {
                tB_Otkaz.Text = Settings.Default.Otkaz;
            }
            // Value.ToString() throws if a cell holds null; a database NULL arriving as DBNull
            // gives an empty string instead.
            tB_Applicat.Text = _dgvr.Cells["fio"].Value.ToString();
            tB_service.Text = _dgvr.Cells["name_usl"].Value.ToString();
            tB_child.Text = _dgvr.Cells["childname"].Value.ToString();
            _idGosUslugi = _dgvr.Cells["id_gosuslug"].Value.ToString();
            // Appends the request id, so the title reads like "Отрицательный ответ [77]" when
            // id_gosuslug is 77.
            Text = Text + @" [" + _idGosUslugi + @"]";
            if (!string.IsNullOrEmpty(_dgvr.Cells["service_id"].Value.ToString()))
            {
                int.TryParse(_dgvr.Cells["service_id"].Value.ToString(), out _serviceId);
            }
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            // The reason is saved before the status check, so it is remembered for the next form
            // even if this attempt stops.
            Settings.Default.Otkaz = tB_Otkaz.Text;
            Settings.Default.Save();
            // CheckStatus returns false for any status other than 3, for a missing row and for a
            // query error, and all of these are logged and reported as the stage already being
            // done.
            if (!CheckStatus())
            {
                const string warn = "Этап отказа в выдаче уже выполнен";
                Connection.AddLogs(_dgvr.Cells["id"].Value.ToString(), warn);
                MessageBox.Show(warn, @"Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // With id 77 the file becomes "Принятые решения/doc77-<short date>_отрицательное.xml",
            // the date formatted by the current culture; the folder must already exist, or the
            // save in DocGenerXml fails.
            _path = @"Принятые решения/doc" + _idGosUslugi + "-" +
                    dTP_DateOut.Value.ToShortDateString() + "_отрицательное.xml";
            if (!DocGenerXml())
            {
                return;
            }
            // Viewing is optional; answering No skips straight to UpdateMySql, while answering Yes
            // and then No at "Продолжить?" leaves the generated file on disk and writes nothing to
            // the database.
            if (MessageBox.Show(@"Просмотреть получившийся документ?", @"Вопрос", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (!File.Exists(_path))
                {
                    MessageBox.Show(@"Файл пустой или не найден", @"Внимание!", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }
                // If CryptoGSS.exe exists under the user's ApplicationData folder, the file is
                // opened through explorer with an absolute path; otherwise the relative path is
                // handed to the shell to open with its default program.
                if (File.Exists(
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                        @"GSS PMR\CryptoGSS\CryptoGSS.exe")))
                {
                    string path = Path.Combine(Directory.GetCurrentDirectory(), _path);
                    Process.Start(@"explorer", path);
                }
                else
                {
                    Process.Start(_path);
                }
                if (MessageBox.Show(@"Продолжить?", @"Вопрос", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                    DialogResult.No)
                {
                    return;
                }
            }
            // UpdateMySql runs SaveFile first, so signing, FTP upload and both database writes all
            // happen here; the form closes only on full success.
            if (!UpdateMySql())
            {
                return;
            }
            Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private string MainText()
        {
            // Builds the enrolment refusal sentence from the applicant, child, the row's office
            // cell and the reason; DocGenerXml's non-454 branch writes the same text inline rather
            // than calling this method.
            return @"Уважаемый(ая) " + tB_Applicat.Text +
                   @". Сообщаем Вам о невозможности предоставлении места для зачисления Вашего ребенка - " +
                   tB_child.Text + @" в " + _dgvr.Cells["office"].Value + @" по причине " + tB_Otkaz.Text + @".";
        }
        ////Создание документа без XML, не используется 

        private bool DocGener()
        {
            // Overwrites any existing file at _path with a fresh copy of the template before the
            // placeholders are filled.
            if (File.Exists(@"шаблон/status3.xml"))
            {
                File.Copy(@"шаблон/status3.xml", _path, true);
            }
            else
            {
                MessageBox.Show(@"Не найден шаблон: status3.xml", @"Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // Each DocRepl call passes a template snippet holding the $$$ placeholder, its filled
            // form and the target file, so the template must contain these snippets exactly as
            // written.
            MyXmlAccess.DocRepl(@"<content>$$$</content>", @"<content>" + MainText() + @"</content>", _path);

            MyXmlAccess.DocRepl(@"<executorname>$$$</executorname>", @"<executorname>" + textBox_Executor.Text + @"</executorname>",
                _path);

            MyXmlAccess.DocRepl(@"<executordate>$$$</executordate>", @"<executordate></executordate>", _path);
            MyXmlAccess.DocRepl(@"<datedocexecutor>$$$</datedocexecutor>", @"<datedocexecutor>" + DateTime.Now.ToString(@"g") + @"</datedocexecutor>",
                _path);

            MyXmlAccess.DocRepl(@"<executorphone>$$$</executorphone>", @"<executorphone>" + textBox_ExecutorTel.Text + @"</executorphone>",
                _path);
            // Unlike the others, this snippet is matched empty (no $$$) and gains an inline style
            // attribute along with the request id.
            MyXmlAccess.DocRepl(@"<idgosuslug></idgosuslug>", @"<idgosuslug style=" + "\"" + "display: none !important;" + "\"" + ">" + _idGosUslugi + @"</idgosuslug>", _path);
            return true;
        }

        //Генерация документа XML
        private bool DocGenerXml()
        {
            // The template path is relative to the current directory, like _path.
            if (!File.Exists(@"шаблон/status3.xml"))
            {
                MessageBox.Show(@"Не найден шаблон: status3.xml", @"Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // read the XML file into an XML document
            var xdoc = XDocument.Load(@"шаблон/status3.xml");
            // get the "root" (i.e. top-level element in the document)
            var ns = xdoc.Root?.GetDefaultNamespace();
            // GetDefaultNamespace does not return null, so this branch catches only a document
            // without a root; a root with no namespace yields XNamespace.None and element lookups
            // go on without a prefix.
            if (ns == null)
            {
                MessageBox.Show(@"Ошибка при формировании документа (Не удалось получить корневой элемент)", @"Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // grab the body2 element from the document
            var body2 = xdoc.Root?.Element(ns + @"body2");
            // Required structure is root/body2/container and root/body2/servinfo; a missing body2,
            // container or servinfo stops generation before anything is saved. Missing content,
            // executor or docstatus children are simply left unfilled.
            if (body2 != null)
            {
                // load the container section
                var container = body2.Element(ns + @"container");
                if (container != null)
                {
                    // fill the main content
                    var content = container.Element(ns + @"content");
                    if (content != null)
                    {
                        // Setting Value to an empty string removes the template's existing child
                        // nodes, so the new paragraph becomes the only content.
                        content.Value = "";
                        // A value of 454 selects a refusal wording that leaves out the child and
                        // office; any other value, including 0, selects the enrolment wording.
                        if (_serviceId == 454)
                        {
                            content.Add(new XElement(ns + @"p", @"Уважаемый(ая) " + tB_Applicat.Text +
                                                                @". Сообщаем Вам о принятии решения об отказе в выдаче Вам личной книжки добровольца добровольческой организации по причине " +
                                                                tB_Otkaz.Text + @"."));
                        }
                        else
                        {
                            content.Add(new XElement(ns + @"p", @"Уважаемый(ая) " + tB_Applicat.Text +
                                                                @". Сообщаем Вам о невозможности предоставлении места для зачисления Вашего ребенка - " +
                                                                tB_child.Text + @" в " + _dgvr.Cells["office"].Value +
                                                                @" по причине " + tB_Otkaz.Text + @"."));
                        }
                            
                    }
                    // fill the executor information
                    var executor = container.Element(ns + @"executor");
                    if (executor != null)
                    {
                        var executorname = executor.Element(ns + @"executorname");
                        if (executorname != null)
                        {
                            executorname.Value = textBox_Executor.Text;
                        }
                        var executorphone = executor.Element(ns + @"executorphone");
                        if (executorphone != null)
                        {
                            executorphone.Value = textBox_ExecutorTel.Text;
                        }
                        var executordate = executor.Element(ns + @"executordate");
                        if (executordate != null)
                        {
                            // The executor date is cleared rather than filled; the timestamp goes
                            // into docstatus/datedocexecutor instead.
                            executordate.Value = string.Empty;
                        }
                    }
                    // fill the main document status
                    var docstatus = container.Element(ns + @"docstatus");
                    // The timestamp replaces the template's placeholder in datedocexecutor. "g"
                    // uses the current culture.
                    docstatus?.Element(ns + @"datedocexecutor")?.SetValue(DateTime.Now.ToString(@"g"));
                }
                else
                {
                    MessageBox.Show(@"Ошибка при формировании документа (Не удалось получить тег контейнера)", @"Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // grab the document service info
                var servinfo = body2.Element(ns + @"servinfo");
                if (servinfo != null)
                {
                    //fill the service ID
                    var idgosuslug = servinfo.Element(ns + @"idgosuslug");
                    // When the template lacks idgosuslug it is created with the id and the hidden
                    // style; when present, its text is replaced and the style attribute is added
                    // to it.
                    if (idgosuslug == null)
                    {
                        idgosuslug = new XElement(ns + @"idgosuslug", _idGosUslugi,
                            new XAttribute(@"style", @"display: none !important;"));
                        servinfo.Add(idgosuslug);
                    }
                    else
                    {
                        idgosuslug.Value = _idGosUslugi;
                        idgosuslug.Add(new XAttribute(@"style", @"display: none !important;"));
                    }
                }
                else
                {
                    MessageBox.Show(@"Ошибка при формировании документа (Не удалось получить тег сервисной информации)", @"Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            else
            {
                MessageBox.Show(@"Ошибка при формировании документа (Не удалось получить тег body2)", @"Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // Only saving is guarded; a malformed template makes XDocument.Load throw before this
            // point, outside this try.
            try
            {
                xdoc.Save(_path);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"Не удалось сохранить документ: " + ex.Message, @"Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        //Функция для выборки значения из тега для записи уто в базу MySql
        private string DocContainer()
        {
            // Returns the raw text between the first "<container>" and the first "</container>" in
            // the saved file, or null if either is missing. For "<a><container>xy</container>",
            // begin = 3 + 11 = 14 and length = 16 - 14 = 2, giving "xy". The match is literal, so a
            // prefixed tag or one with attributes is not found.
            try
            {
                // Reads the file as already saved by DocGenerXml, so it sees the generated text
                // and not the in-memory document.
                var sr = new StreamReader(_path);
                var text = sr.ReadToEnd();
                const string openTag = "<container>";
                // When no "<container>" is found IndexOf gives -1, begin becomes 10 and the result
                // depends on where the close tag is; a negative length makes Substring throw,
                // which is caught and returns null.
                var begin = text.IndexOf(openTag, StringComparison.Ordinal) + openTag.Length;
                const string closeTag = "</container>";
                var length = text.IndexOf(closeTag, StringComparison.Ordinal) - begin;
                var value = text.Substring(begin, length);
                sr.Close();
                return value;
            }
            catch
            {
                return null;
            }
        }

        // Добавление записи в основную таблицу
        private bool UpdateMySql()
        {
            // SaveFile returns 0 on every failure and otherwise the new files row id, so 0 is the
            // only error signal here.
            var fileId = SaveFile();
            if (fileId == 0) // ошибка
            {
                return false;
            }
            var conn = new MySqlConnection(Connection.Conn);
            conn.Open();
            var cmd = conn.CreateCommand();
            try
            {
                // Status 4 marks the refusal stage done, the state CheckStatus guards against on a
                // repeat click, and flag_file_finaly is set to 0 alongside the new file id.
                cmd.CommandText =
                    @"UPDATE documents SET fio = @fio, status = @status, name_usl = @name_usl, file_finaly = @file_finaly, flag_file_finaly = @flag_file_finaly WHERE id = @id";
                cmd.Parameters.AddWithValue(@"@fio", tB_Applicat.Text);
                cmd.Parameters.AddWithValue(@"@status", 4);
                cmd.Parameters.AddWithValue(@"@name_usl", tB_service.Text);
                cmd.Parameters.AddWithValue(@"@file_finaly", fileId);
                cmd.Parameters.AddWithValue(@"@flag_file_finaly", 0);
                // The row is matched by its first cell, while logging uses the cell named "id".
                cmd.Parameters.AddWithValue(@"@id", _dgvr.Cells[0].Value);
                cmd.ExecuteNonQuery();
                Logger.Log.Info(@"[" + _dgvr.Cells[@"id"].Value + @"] " + @"Отказано в приёме в МОУ/ДОУ");
                Connection.AddLogs(_dgvr.Cells[@"id"].Value.ToString(), @"Отказано в приёме в МОУ/ДОУ");
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log.Warn(@"[" + _dgvr.Cells[@"id"].Value + @"] " + @"Возникла ошибка обновления записи: " + ex.Message);
                Connection.AddLogs(_dgvr.Cells[@"id"].Value.ToString(), @"Возникла ошибка обновления записи: " + ex.Message);
                MessageBox.Show(@"Возникла ошибка обновления записи: " + "\n" + ex.Message, @"Ошибка обновления",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                // DelFile removes only the files row inserted by SaveFile; the signed file and its
                // FTP copy are left in place.
                DelFile(fileId);
                return false;
            }
            finally
            {
                conn.Close();
            }
        }

        //Добавление в таблицу files
        private int SaveFile()
        {
            // The container text is captured before the signaturesxml placeholder is cleared and
            // before signing, and is used here only to check that the generated file has a
            // non-empty container.
            var container = DocContainer();
            MyXmlAccess.DocRepl(@"<signaturesxml>$$$</signaturesxml>", @"<signaturesxml></signaturesxml>", _path);
            var serviceId = _idGosUslugi;
            var serviceResult = 0;
            // For request id 77 this yields {"serviceId":"77", "serviceResult":0}; the same string
            // is signed, stored in params and placed into the params template.
            var attachment = "{" +
                             "\"serviceId\":\"" + serviceId + "\"," +
                             " \"serviceResult\":" + serviceResult +
                             "}";
            var signature = "";
            if (!string.IsNullOrEmpty(container))
            {
                var fileIsSigned = false;
                // Only certificates whose ToString() equals the CryptoSert setting are used; with
                // no match the loop does nothing, signature stays empty and the method returns 0
                // below.
                foreach (var cert in Cripto.GetAllCertificates())
                {
                    if (cert.ToString() != Settings.Default.CryptoSert) continue;
                    var xmlDocOriginal = new XmlDocument();
                    xmlDocOriginal.Load(_path);
                    var oldXmlString = xmlDocOriginal.InnerXml;
                    var xmlDoc = Cripto.FileSignCadesBesX(xmlDocOriginal, cert);
                    var newXmlString = xmlDoc.InnerXml;
                    MyStatic.SaveFileXml(xmlDoc, _path);
                    // Signing is judged successful only if the document's InnerXml changed after
                    // FileSignCadesBesX; the signed XML is saved back over _path before the
                    // comparison.
                    fileIsSigned = !Equals(oldXmlString, newXmlString);
                    var paramTemplate = MyStatic.GetFileParam();
                    // A non-empty params template has its empty container replaced by the
                    // attachment JSON and is signed as a whole; otherwise the bare attachment is
                    // signed.
                    if (paramTemplate != "")
                    {
                        paramTemplate = paramTemplate.Replace(@"<container></container>", @"<container>" + attachment + @"</container>");
                        signature = MyStatic.GetSignaturesFromStream(Cripto.FileSignCadesBes(MyStatic.GenerateStreamFromString(paramTemplate), cert, true, false));
                    }
                    else
                    {
                        using (var ms = MyStatic.GenerateStreamFromString(attachment))
                        {
                            signature = MyStatic.GenerateStringFromStream(Cripto.FileSignCadesBes(ms, cert, true, false));
                        }
                    }
                }
                // Both the detached params signature and a changed document are required; either
                // one missing aborts before the FTP upload.
                if (signature == string.Empty || !fileIsSigned)
                {
                    var warn = "Документ не подписан";
                    Logger.Log.Warn(@"[" + _dgvr.Cells[@"id"].Value + @"] " + warn);
                    Connection.AddLogs(_dgvr.Cells[@"id"].Value.ToString(), warn);
                    MessageBox.Show(warn + ".\nВозможно не выбран сертификат в настройках программы.", @"Ошибка обновления",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return 0;
                }
            }
            else
            {
                Logger.Log.Warn(@"Пустой контейнер файла, запись в базе данных не создана.");
                MessageBox.Show(@"Пустой контейнер файла, запись в базе данных не создана.", @"Ошибка обновления", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }

            // Every upload for a request goes to the same remote name under its id folder, so a
            // repeat run targets the same finaly.xml.
            var nameFile = @"/" + _idGosUslugi + @"/finaly.xml";
            //Отправляем файл на Ftp
            if (!MyStatic.UploadToFtp(_path, nameFile))
            {
                const string warn = "Возникла ошибка при загрузке файл на FTP-сервер.";
                Logger.Log.Warn(@"[" + _dgvr.Cells[@"id"].Value + @"] " + warn);
                Connection.AddLogs(_dgvr.Cells[@"id"].Value.ToString(), warn + @" Файл: " + nameFile);
                MessageBox.Show(warn, @"Ошибка обновления", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }

            var conn = new MySqlConnection(Connection.Conn);
            conn.Open();

            var cmd = conn.CreateCommand();

            try
            {
                cmd.CommandText =
                    @"INSERT INTO files " +
                    @"( file, " +
                    @" service_result, " +
                    @" params, " +
                    @" param_signature) " +
                    @"VALUES (@file, @service_result, @params, @param_signature)";

                cmd.Parameters.AddWithValue(@"@file", nameFile);
                cmd.Parameters.AddWithValue(@"@service_result", serviceResult);
                cmd.Parameters.AddWithValue(@"@params", attachment);
                cmd.Parameters.AddWithValue(@"@param_signature", signature);
                cmd.ExecuteNonQuery();

                cmd = conn.CreateCommand();
                // SELECT @@IDENTITY runs on the same open connection right after the INSERT, so it
                // returns the id generated for this files row.
                cmd.CommandText = @"SELECT @@IDENTITY";
                var idFile = Convert.ToInt32(cmd.ExecuteScalar());

                Logger.Log.Info(@"[" + _dgvr.Cells[@"id"].Value + @"] " + @"Файл сохранён в базе данных");
                return idFile;
            }
            catch (Exception ex)
            {
                Logger.Log.Warn(@"[" + _dgvr.Cells[@"id"].Value + @"] " + @"Возникла при добавлении файла в БД: " + ex.Message);
                Connection.AddLogs(_dgvr.Cells[@"id"].Value.ToString(), @"Возникла при добавлении файла в БД: " + ex.Message);
                MessageBox.Show(@"Возникла при добавлении файла в БД: " + "\n" + ex.Message, @"Ошибка обновления",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
            finally
            {
                conn.Close();
            }
        }

        //Удаление файла, при ошибке добавления записи в базу-MySql
        private void DelFile(int fileId)
        {
            // Opens its own connection outside the try, so a failure to connect propagates to the
            // caller instead of being logged here.
            var conn = new MySqlConnection(Connection.Conn);
            conn.Open();
            var cmd = conn.CreateCommand();
            cmd.CommandText = @"DELETE FROM files WHERE id = @id";
            cmd.Parameters.AddWithValue(@"@id", fileId);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Logger.Log.Warn(@"Ошибка удаления файла из базы данных: " + ex.Message);
            }
            finally
            {
                conn.Close();
            }
        }
        //Проверка статусов
        private bool CheckStatus()
        {
            // Uses its own connection, separate from the update connections later in the chain.
            var conn = new MySqlConnection(Connection.Conn);
            conn.Open();
            var cmd = conn.CreateCommand();
            cmd.CommandText = @"SELECT status FROM documents WHERE id = @id";
            cmd.Parameters.AddWithValue(@"@id", _dgvr.Cells[@"id"].Value);
            try
            {
                // A missing row makes ExecuteScalar return null, and the exception from ToString
                // is caught below and yields false.
                var result = cmd.ExecuteScalar().ToString();
                // The status is compared as text, so only a value whose string form is exactly "3"
                // lets the refusal proceed.
                if (result == "3")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Warn(@"[" + _dgvr.Cells[@"id"].Value + @"] " + @"Ошибка при проверке статуса главной таблицы: " + ex.Message);
                return false;
            }
            finally
            {
                conn.Close();
            }

        }

    }
}
