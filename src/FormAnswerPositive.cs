/*
 * Shows a form for the positive answer to an application taken from one grid row, then builds the
 * answer XML from a template, signs it, uploads it to FTP and records it in MySQL. Load fills the
 * fields from the row and from settings, and maps the office type to _type, which then picks the
 * visible controls and the wording. OK runs these steps in order: CheckStatus, building the file
 * at _path (DocGenerXml or DocGener, chosen by a setting), an optional preview, then UpdateMySql.
 * UpdateMySql first calls SaveFile to sign, upload and insert the file row, then updates the
 * document row. A failing step returns false or 0 and leaves the form open.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using MySql.Data.MySqlClient;

namespace FTP_doc
{
    public class FormAnswerPositive : Form
    {
        /// <summary>
        /// The application row the form was opened for. Its cells are read by name ("fio",
        /// "name_usl", "childname", "id_gosuslug", "office_type", "office", "id") in Load, in the
        /// text builders and in the database calls.
        /// </summary>
        private readonly DataGridViewRow _dgvr;
        /// <summary>
        /// Set in Load from the "id_gosuslug" cell. It goes into the file name, the hidden
        /// idgosuslug tag, the signed params JSON and the FTP folder.
        /// </summary>
        private string _idGosUslugi;
        /// <summary>
        /// Relative path of the generated answer file. button_ok_Click sets it before generation,
        /// and DocContainer and SaveFile read it, so none of them may run before OK.
        /// </summary>
        private string _path;
        /// <summary>
        /// 1, 2 or 3 for the office types МОУ, ДОУ and ОДО, and 0 for anything else. Load sets it,
        /// and it selects both the controls shown and the sentence that says where the child is
        /// enrolled.
        /// </summary>
        private int _type;
        /// <summary>
        /// Read both in Load and during text generation. When true, the paragraph with the deadline
        /// for the originals is left out. To hide the deadline controls for ОДО it must be set
        /// before the form is shown, because Load reads it only once.
        /// </summary>
        public bool IsSigned;
        private IContainer components;
        private Button button_ok;
        private Label label5;
        private DateTimePicker dTP_DateOut;
        private DateTimePicker dTP_consid;
        private Label label6;
        private TextBox tB_service;
        private Label label1;
        private TextBox tB_Applicat;
        private Label label7;
        private TextBox textBox_ExecutorTel;
        private TextBox textBox_Executor;
        private Label label_tel;
        private Label label_name_operator;
        private Label label2;
        private Button button_Cancel;
        private TextBox tB_Mesto;
        private Label label8;
        private ComboBox cB_TimeFrom;
        private ComboBox cB_TimeTo;
        private Label label9;
        private Label label10;
        private Label lab_class;
        private NumericUpDown num_class;
        private Label lab_word;
        private ComboBox cB_class;
        private Label lab_group;
        private TextBox tB_group;
        private TextBox tB_child;
        private Label label3;

        /// <summary>
        /// Only stores the row. All reading of cell values waits until Load.
        /// </summary>
        public FormAnswerPositive(DataGridViewRow dgvr)
        {
            InitializeComponent();
            _dgvr = dgvr;
        }

        private void FormAnswerPositive_Load(object sender, EventArgs e)
        {
            textBox_Executor.Text = Properties.Settings.Default.Executor;
            textBox_ExecutorTel.Text = Properties.Settings.Default.ExecutorTel;
            // The picker starts at the current moment, so the deadline becomes now plus the
            // configured number of days. The text builders later turn it back into a day count.
            dTP_consid.Value = dTP_consid.Value.AddDays(Properties.Settings.Default.TimeDocAnswer);
            tB_Applicat.Text = _dgvr.Cells["fio"].Value.ToString();
            tB_service.Text = _dgvr.Cells["name_usl"].Value.ToString();
            tB_child.Text = _dgvr.Cells["childname"].Value.ToString();
            tB_Mesto.Text = Properties.Settings.Default.Mesto;
            _idGosUslugi = _dgvr.Cells["id_gosuslug"].Value.ToString();
            // Appends the service id to the window title, for example "Положительный ответ [123]".
            Text += " [" + _idGosUslugi + "]";
            // An office type other than the three known values gives _type 0. No case of the next
            // switch matches 0, so the designer defaults stay in force: class controls visible and
            // group controls hidden.
            switch (_dgvr.Cells["office_type"].Value.ToString())
            {
                case "МОУ":
                    _type = 1;
                    break;
                case "ДОУ":
                    _type = 2;
                    break;
                case "ОДО":
                    _type = 3;
                    break;
                default:
                    _type = 0;
                    break;
            }
            switch (_type)
            {
                case 1:
                    Text += " МОУ";
                    lab_group.Visible = false;
                    tB_group.Visible = false;
                    lab_class.Visible = true;
                    num_class.Visible = true;
                    lab_word.Visible = true;
                    cB_class.Visible = true;
                    // Selects the first letter so that cB_class.Text is never empty when the class
                    // sentence is built.
                    cB_class.SelectedIndex = 0;
                    break;
                case 2:
                    Text += " ДОУ";
                    lab_group.Visible = true;
                    tB_group.Visible = true;
                    lab_class.Visible = false;
                    num_class.Visible = false;
                    lab_word.Visible = false;
                    cB_class.Visible = false;
                    break;
                case 3:
                    Text += " ОДО";
                    lab_group.Visible = false;
                    tB_group.Visible = false;
                    lab_class.Visible = false;
                    num_class.Visible = false;
                    lab_word.Visible = false;
                    cB_class.Visible = false;
                    // For ОДО with a signed answer the deadline is not used in the text, so its
                    // label and picker are hidden as well.
                    if (IsSigned)
                    {
                        label6.Visible = false;
                        dTP_consid.Visible = false;
                    }
                    break;
            }
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            // Only a document whose status in the database is "3" may proceed. Any other status,
            // and a failed query, stop here with a warning that is also written to the document's
            // log.
            if (!CheckStatus())
            {
                const string externalMessage = "Этап отказа в выдаче уже выполнен";
                Connection.AddLogs(_dgvr.Cells["id"].Value.ToString(), externalMessage);
                MessageBox.Show(externalMessage, "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The file goes into the "Принятые решения" folder under the current directory. For id
            // 123 the name is "doc123-<short date of dTP_DateOut>_положительное.xml", and the date
            // is formatted for the current culture.
            _path = "Принятые решения/doc" + _idGosUslugi + "-" + dTP_DateOut.Value.ToShortDateString() + "_положительное.xml";
            // The setting picks the generator. DocGenerXml edits the parsed template, while
            // DocGener copies it and replaces "$$$" placeholders as text. Both write to _path and
            // return false after showing their own message.
            if (Properties.Settings.Default.DocGenerNew)
            {
                if (!DocGenerXml()) return;
            }
            else
            {
                if (!DocGener()) return;
            }

            if (MessageBox.Show("Просмотреть получившийся документ?", "Вопрос", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (!File.Exists(_path))
                {
                    MessageBox.Show("Файл пустой или не найден", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // When CryptoGSS.exe is found under the roaming AppData folder, the file is opened
                // through explorer with an absolute path. Otherwise the relative path is handed to
                // the shell, which opens it with the program associated with .xml.
                if (File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GSS PMR\\CryptoGSS\\CryptoGSS.exe")))
                {
                    var fullPath = Path.Combine(Directory.GetCurrentDirectory(), _path);
                    System.Diagnostics.Process.Start("explorer", fullPath);
                }
                else
                {
                    System.Diagnostics.Process.Start(_path);
                }

                // Answering No leaves the generated file on disk but writes nothing to the
                // database or FTP, so OK can be pressed again.
                if (MessageBox.Show("Продолжить?", "Вопрос", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
            }

            // The form closes only after both the file row and the document row were written. On
            // any failure the user can retry.
            if (!UpdateMySql()) return;
            Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e) => Close();

        /// <summary>
        /// Заполняет тело документа на основе данных из строк формы
        /// </summary>
        /// <returns></returns>
        private string MainText()
        {
            // Empty for _type 0, which gives the sentence "зачислен ." with nothing before the
            // dot.
            string s = "";
            switch (_type)
            {
                case 1: //Школа
                    // For example class 5 and letter "А" give "в 5-А класс".
                    s = "в " + num_class.Value.ToString() + "-" + cB_class.Text + " класс";
                    break;
                case 2: //Садик
                    s = "в группу № " + tB_group.Text;
                    break;
                case 3: //Доп. обр.
                    s = _dgvr.Cells["office"].Value.ToString();
                    break;
            }

            // The result is markup with <p> tags. DocGener pastes it into the template as text, so
            // it becomes child elements of content.
            var main = "<p>Уважаемый(ая) " + tB_Applicat.Text + ". Сообщаем Вам о предоставлении места для поступающего в " + _dgvr.Cells["office"].Value + ". Ваш ребёнок - " + tB_child.Text +
                       " зачислен " + s + ".</p>";
            if (!IsSigned)
            {
                // The day count is the whole days from now to the deadline plus one. With a
                // deadline set 10 days ahead when the form opened, the gap is a little under 10
                // days, so Days is 9 and the text says 10.
                main +=
                    "<p>Для зачисления ребенка и оформления личного дела Вам необходимо предоставить в организацию образования оригиналы документов в течение " +
                    (dTP_consid.Value.Subtract(DateTime.Now).Days + 1) + " дней с даты регистрации заявления.</p>";
            }

            return main;
        }

        /// <summary>
        /// Шаблонизация документа для случая когда открытие файла выполняется не через класс XmlDocument, а по старинке (внутренним устройством системы)
        /// </summary>
        /// <returns></returns>
        private bool DocGener()
        {
            if (File.Exists("шаблон/status3.xml"))
            {
                // The template is copied over any earlier file with the same name, so generating
                // again for the same date replaces the file.
                File.Copy("шаблон/status3.xml", _path, true);
            }
            else
            {
                MessageBox.Show("Не найден шаблон: status3.xml", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            MyXmlAccess.DocRepl("<content>$$$</content>", "<content>" + MainText() + "</content>", _path);
            MyXmlAccess.DocRepl("<executorname>$$$</executorname>", "<executorname>" + textBox_Executor.Text + "</executorname>", _path);
            // The executor date is cleared, not filled.
            MyXmlAccess.DocRepl("<executordate>$$$</executordate>", "<executordate></executordate>", _path);
            MyXmlAccess.DocRepl("<datedocexecutor>$$$</datedocexecutor>", "<datedocexecutor>" + DateTime.Now.ToString("g") + "</datedocexecutor>", _path);
            MyXmlAccess.DocRepl("<executorphone>$$$</executorphone>", "<executorphone>" + textBox_ExecutorTel.Text + "</executorphone>", _path);
            // The template's empty idgosuslug tag becomes one that carries the id and a style that
            // hides it.
            MyXmlAccess.DocRepl("<idgosuslug></idgosuslug>", "<idgosuslug style=\"display: none !important;\">" + _idGosUslugi + "</idgosuslug>", _path);
            return true;
        }

        /// <summary>
        /// Шаблонизация документа с испрользованием модуля XmlDocument
        /// </summary>
        /// <returns></returns>
        private bool DocGenerXml()
        {
            if (!File.Exists("шаблон/status3.xml"))
            {
                MessageBox.Show("Не найден шаблон: status3.xml", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Loads the template afresh on each call, so edits are only ever written to _path and
            // never back to the template.
            var doc = XDocument.Load("шаблон/status3.xml");
            // GetDefaultNamespace never returns null for an existing root, so this check only
            // catches a document without a root. Every lookup below adds ns, so the template's
            // elements must be in that default namespace.
            var ns = doc.Root?.GetDefaultNamespace();
            if (ns == null)
            {
                MessageBox.Show("Ошибка при формировании документа (Не удалось получить корневой элемент)", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            var body2 = doc.Root?.Element(ns + "body2");
            if (body2 != null)
            {
                var container = body2.Element(ns + "container");
                if (container != null)
                {
                    var content = container.Element(ns + "content");
                    if (content != null)
                    {
                        // Setting Value to an empty string removes the template's child nodes, so
                        // the paragraphs below replace the content instead of adding to it.
                        content.Value = "";
                        // ОДО answers name only the office and leave out the sentence about the
                        // child.
                        if (_type == 3)
                        {
                            content.Add(new XElement(ns + "p", "Уважаемый(ая) " + tB_Applicat.Text + ". Сообщаем Вам о предоставлении места для поступающего в " + _dgvr.Cells["office"].Value + ".")
                            );
                            if (!IsSigned)
                            {
                                content.Add(new XElement(ns + "p", "Для зачисления ребенка и оформления личного дела Вам необходимо предоставить в организацию образования оригиналы документов в течение " +
                                                                   (dTP_consid.Value.Subtract(DateTime.Now).Days + 1) + " дней с даты регистрации заявления."));
                            }
                        }
                        else
                        {
                            string s;
                            switch (_type)
                            {
                                case 1: s = num_class.Value.ToString() + "-" + cB_class.Text + " класс"; break;
                                case 2: s = "группу № " + tB_group.Text; break;
                                // Reached for _type 0, where the office name stands in place of a
                                // class or group.
                                default: s = _dgvr.Cells["office"].Value.ToString(); break;
                            }

                            content.Add(
                                new XElement(ns + "p", "Уважаемый(ая) " + tB_Applicat.Text + ". Сообщаем Вам о предоставлении места для поступающего в " + _dgvr.Cells["office"].Value?.ToString() +
                                                       ". Ваш ребёнок - " + tB_child.Text +
                                                       " зачислен в " + s + "."),
                                // A signed answer leaves out the deadline paragraph; Add skips null.
                                IsSigned ? null : new XElement(ns + "p", "Для зачисления ребенка и оформления личного дела Вам необходимо предоставить в организацию образования оригиналы документов в течение " +
                                                       (dTP_consid.Value.Subtract(DateTime.Now).Days + 1) + " дней с даты регистрации заявления."));
                        }
                    }

                    // A missing executor or docstatus block, or a missing element inside them, is
                    // skipped without an error. A missing container, servinfo or body2 stops
                    // generation with a message.
                    var executor = container.Element(ns + "executor");
                    if (executor != null)
                    {
                        var executorname = executor.Element(ns + "executorname");
                        if (executorname != null)
                        {
                            executorname.Value = textBox_Executor.Text;
                        }

                        var executorphone = executor.Element(ns + "executorphone");
                        if (executorphone != null)
                        {
                            executorphone.Value = textBox_ExecutorTel.Text;
                        }

                        var executordate = executor.Element(ns + "executordate");
                        if (executordate != null)
                        {
                            executordate.Value = string.Empty;
                        }
                    }

                    var docstatus = container.Element(ns + "docstatus");
                    // Like the Value assignments above, the date replaces the placeholder.
                    docstatus?.Element(ns + "datedocexecutor")?.SetValue(DateTime.Now.ToString("g"));
                }
                else
                {
                    MessageBox.Show("Ошибка при формировании документа (Не удалось получить тег контейнера)", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                var servinfo = body2.Element(ns + "servinfo");
                if (servinfo != null)
                {
                    var xmlNode = servinfo.Element(ns + "idgosuslug");
                    // The id is written into servinfo whether or not the template has the tag, and
                    // it always carries the hiding style.
                    if (xmlNode == null)
                    {
                        xmlNode = new XElement(ns + "idgosuslug", _idGosUslugi, new XAttribute("style", "display: none !important;"));
                        servinfo.Add(xmlNode);
                    }
                    else
                    {
                        xmlNode.Value = _idGosUslugi;
                        xmlNode.Add(new XAttribute("style", "display: none !important;"));
                    }
                }
                else
                {
                    MessageBox.Show("Ошибка при формировании документа (Не удалось получить тег сервисной информации)", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            else
            {
                MessageBox.Show("Ошибка при формировании документа (Не удалось получить тег body2)", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            try
            {
                // DisableFormatting writes the tree without indentation, so no whitespace is added
                // around the text that is signed later.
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
        /// Returns the raw text between the first "&lt;container&gt;" and the first
        /// "&lt;/container&gt;" in the file at _path. Any exception, for example a negative length
        /// when a tag is missing, gives null, and SaveFile treats both null and an empty string as
        /// an empty container.
        /// </summary>
        private string DocContainer()
        {
            try
            {
                var reader = new StreamReader(_path);
                var text = reader.ReadToEnd();
                var begin = text.IndexOf("<container>", StringComparison.Ordinal) + "<container>".Length;
                var length = text.IndexOf("</container>", StringComparison.Ordinal) - begin;
                var container = text.Substring(begin, length);
                reader.Close();
                return container;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The files row has to exist first because its id is stored in file_finaly. An id of 0
        /// means SaveFile has already reported the error.
        /// </summary>
        private bool UpdateMySql()
        {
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
                mySqlCommand.CommandText = "UPDATE " +
                                           "documents SET fio = @fio, status = @status, date_ispoln = @date_ispoln, name_usl = @name_usl, file_finaly = @file_finaly, flag_file_finaly = @flag_file_finaly WHERE id = @id";
                mySqlCommand.Parameters.AddWithValue("@fio", tB_Applicat.Text);
                // Status 6 marks the document as answered positively. CheckStatus lets only status
                // 3 through, so after this update OK is refused for the same document.
                mySqlCommand.Parameters.AddWithValue("@status", 6);
                mySqlCommand.Parameters.AddWithValue("@date_ispoln", DateTime.Now);
                mySqlCommand.Parameters.AddWithValue("@name_usl", tB_service.Text);
                mySqlCommand.Parameters.AddWithValue("@file_finaly", id);
                // The flag is reset to 0 each time a new final file is attached.
                mySqlCommand.Parameters.AddWithValue("@flag_file_finaly", 0);
                mySqlCommand.Parameters.AddWithValue("@id", _dgvr.Cells[0].Value);
                mySqlCommand.ExecuteNonQuery();
                Logger.Log.Info("[" + _dgvr.Cells["id"].Value + "] Принят в МОУ/ДОУ");
                Connection.AddLogs(_dgvr.Cells["id"].Value.ToString(), "Принят в МОУ/ДОУ");
                return true;
            }
            catch (Exception exception)
            {
                Logger.Log.Warn($"[{_dgvr.Cells["id"].Value}] Возникла ошибка обновления записи: {exception.Message}");
                Connection.AddLogs(_dgvr.Cells["id"].Value.ToString(), "Возникла ошибка обновления записи: " + exception.Message);
                MessageBox.Show(@"Возникла ошибка обновления записи: " + "\n" + exception, "Ошибка обновления", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Deletes the files row that SaveFile just inserted, so a failed update does not
                // leave a row that no document points to. The file already uploaded to FTP is not
                // removed.
                DelFile(id);
                return false;

            }
            finally
            {
                mySqlConnection.Close();
            }
        }

        /// <summary>
        /// Returns the id of the new files row, or 0 after reporting any failure. Order matters
        /// here: the container text is checked first, then the file is signed in place, the params
        /// are signed, the file is uploaded, and only then is the row inserted.
        /// </summary>
        private int SaveFile()
        {
            // Read before the signing below rewrites the file at _path.
            var fileContainer = DocContainer();

            MyXmlAccess.DocRepl("<signaturesxml>$$$</signaturesxml>", "<signaturesxml></signaturesxml>", _path);
            var serviceId = _idGosUslugi;
            const int serviceResult = 1;
            // For id 123 this gives {"serviceId":"123", "serviceResult":1}, which is stored in the
            // row and is the text whose signature goes into param_signature.
            var fileParams = "{\"serviceId\":\"" + serviceId + "\", \"serviceResult\":" + serviceResult + "}";
            var signature = "";
            if (!string.IsNullOrEmpty(fileContainer))
            {
                var fileIsSigned = false;
                // A certificate is used only if its ToString text equals the CryptoSert setting
                // exactly. The loop does not stop at the first match, so a later match would sign
                // again and overwrite signature.
                foreach (var cert in Cripto.GetAllCertificates())
                {
                    if (cert.ToString() == Properties.Settings.Default.CryptoSert)
                    {
                        var xmlDocOriginal = new XmlDocument();
                        xmlDocOriginal.Load(_path);
                        var old = xmlDocOriginal.InnerXml;
                        var signedXmlDoc = Cripto.FileSignCadesBesX(xmlDocOriginal, cert);
                        var newDoc = signedXmlDoc.InnerXml;

                        MyStatic.SaveFileXml(signedXmlDoc, _path);
                        // The document counts as signed only if signing changed its XML. An
                        // unchanged result is reported as unsigned even when a signature string
                        // was produced.
                        fileIsSigned = !old.Equals(newDoc);
                        string paramTemplate = MyStatic.GetFileParam();
                        // If GetFileParam returns a non-empty template, the JSON is placed into
                        // its empty container tag and that whole text is signed. Otherwise the
                        // bare JSON is signed.
                        if (paramTemplate != "")
                        {
                            paramTemplate = paramTemplate.Replace("<container></container>", "<container>" + fileParams + "</container>");
                            signature = MyStatic.GetSignaturesFromStream(Cripto.FileSignCadesBes(MyStatic.GenerateStreamFromString(paramTemplate), cert, true, false));
                        }
                        else
                        {
                            using (var stream = MyStatic.GenerateStreamFromString(fileParams))
                            {
                                signature = MyStatic.GenerateStringFromStream(Cripto.FileSignCadesBes(stream, cert, true, false));
                            }
                        }
                    }
                }

                // Without a matching certificate, signature stays empty and the save fails. The
                // local file may already have been overwritten with a signed copy at this point.
                if (signature == string.Empty || !fileIsSigned)
                {
                    const string externalMessage = "Документ не подписан";
                    Logger.Log.Warn($"[{_dgvr.Cells["id"].Value}] {externalMessage}");
                    Connection.AddLogs(_dgvr.Cells["id"].Value.ToString(), externalMessage);
                    MessageBox.Show(
                        externalMessage + ".\nВозможно не выбран сертификат в настройках программы.",
                        "Ошибка обновления",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return 0;
                }
            }
            else
            {
                Logger.Log.Warn("Пустой контейнер файла, запись в базе данных не создана.");
                MessageBox.Show("Пустой контейнер файла, запись в базе данных не создана.", "Ошибка обновления", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }

            // The upload goes into a folder named after the service id, always as finaly.xml, for
            // example "/123/finaly.xml". A second answer for the same id writes to the same remote
            // name.
            var nameFile = @"/" + _idGosUslugi + "/finaly.xml";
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
                mySqlCommand.CommandText = @"INSERT INTO files (file, service_result, params, param_signature) VALUES (@file, @service_result, @params, @param_signature)";
                mySqlCommand.Parameters.AddWithValue("@file", nameFile);
                mySqlCommand.Parameters.AddWithValue("@service_result", serviceResult);
                mySqlCommand.Parameters.AddWithValue("@params", fileParams);
                mySqlCommand.Parameters.AddWithValue("@param_signature", signature);

                // The upload succeeded before this insert. If the insert fails, the remote file
                // stays and 0 is returned.
                mySqlCommand.ExecuteNonQuery();
                mySqlCommand = mySqlConnection.CreateCommand();
                // @@IDENTITY is read on the same open connection that ran the insert, so it gives
                // the id generated by that insert.
                mySqlCommand.CommandText = "SELECT @@IDENTITY";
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

        /// <summary>
        /// Removes a files row during rollback. A failed delete is only logged and not shown to the
        /// user, because the caller has already reported the main error.
        /// </summary>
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

        private bool GetTypeDoc(string id)
        {
            var query = "SELECT office.`type` FROM documents, office WHERE documents.office = office.id AND documents.id = @id";
            var mySqlConnection = new MySqlConnection(Connection.Conn);
            try
            {
                mySqlConnection.Open();
                var commandSelect = mySqlConnection.CreateCommand();
                commandSelect.CommandText = query;
                commandSelect.Parameters.AddWithValue("@id", id);
                if (commandSelect.ExecuteScalar().ToString() == "МОУ")
                {
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true only when the document's status is exactly "3". A missing row makes
        /// ExecuteScalar return null, so ToString throws and the catch logs the problem and returns
        /// false.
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
                if (mySqlCommand.ExecuteScalar().ToString() == "3")
                {
                    return true;
                }

                return false;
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

        #region Form

        /// <summary>
        /// components is never assigned in InitializeComponent, so only the base disposal does any
        /// work here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. num_class allows 1 to 11, and cB_class is a drop-down list with no free
        /// text. Together with Load selecting index 0, the class part of the text always has a
        /// number and a letter. lab_group and tB_group start hidden and sit in the same place as
        /// the class controls, so the Load switch shows only one set.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FormAnswerPositive));
            button_ok = new Button();
            label5 = new Label();
            dTP_DateOut = new DateTimePicker();
            dTP_consid = new DateTimePicker();
            label6 = new Label();
            tB_service = new TextBox();
            label1 = new Label();
            tB_Applicat = new TextBox();
            label7 = new Label();
            textBox_ExecutorTel = new TextBox();
            textBox_Executor = new TextBox();
            label_tel = new Label();
            label_name_operator = new Label();
            label2 = new Label();
            button_Cancel = new Button();
            tB_Mesto = new TextBox();
            label8 = new Label();
            cB_TimeFrom = new ComboBox();
            cB_TimeTo = new ComboBox();
            label9 = new Label();
            label10 = new Label();
            lab_class = new Label();
            num_class = new NumericUpDown();
            lab_word = new Label();
            cB_class = new ComboBox();
            lab_group = new Label();
            tB_group = new TextBox();
            tB_child = new TextBox();
            label3 = new Label();
            ((ISupportInitialize)(num_class)).BeginInit();
            SuspendLayout();
            // 
            // button_ok
            // 
            button_ok.Anchor = AnchorStyles.Bottom;
            button_ok.Location = new System.Drawing.Point(235, 275);
            button_ok.Name = "button_ok";
            button_ok.Size = new System.Drawing.Size(75, 23);
            button_ok.TabIndex = 19;
            button_ok.Text = "OK";
            button_ok.UseVisualStyleBackColor = true;
            button_ok.Click += button_ok_Click;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            label5.Location = new System.Drawing.Point(151, 15);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(164, 15);
            label5.TabIndex = 0;
            label5.Text = "Дата исходного документа";
            // 
            // dTP_DateOut
            // 
            dTP_DateOut.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            dTP_DateOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dTP_DateOut.Location = new System.Drawing.Point(322, 12);
            dTP_DateOut.Name = "dTP_DateOut";
            dTP_DateOut.Size = new System.Drawing.Size(306, 21);
            dTP_DateOut.TabIndex = 1;
            // 
            // dTP_consid
            // 
            dTP_consid.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            dTP_consid.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dTP_consid.Location = new System.Drawing.Point(322, 239);
            dTP_consid.Name = "dTP_consid";
            dTP_consid.Size = new System.Drawing.Size(306, 21);
            dTP_consid.TabIndex = 17;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            label6.Location = new System.Drawing.Point(12, 242);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(304, 15);
            label6.TabIndex = 16;
            label6.Text = "Предоставить оригиналы документов необходимо";
            // 
            // tB_service
            // 
            tB_service.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            tB_service.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            tB_service.Location = new System.Drawing.Point(322, 151);
            tB_service.Multiline = true;
            tB_service.Name = "tB_service";
            tB_service.ScrollBars = ScrollBars.Both;
            tB_service.Size = new System.Drawing.Size(306, 54);
            tB_service.TabIndex = 9;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            label1.Location = new System.Drawing.Point(213, 154);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(102, 15);
            label1.TabIndex = 8;
            label1.Text = "Название услуги";
            // 
            // tB_Applicat
            // 
            tB_Applicat.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            tB_Applicat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            tB_Applicat.Location = new System.Drawing.Point(322, 95);
            tB_Applicat.Name = "tB_Applicat";
            tB_Applicat.Size = new System.Drawing.Size(306, 22);
            tB_Applicat.TabIndex = 7;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            label7.Location = new System.Drawing.Point(214, 98);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(101, 15);
            label7.TabIndex = 6;
            label7.Text = "ФИО заявителя";
            // 
            // textBox_ExecutorTel
            // 
            textBox_ExecutorTel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            textBox_ExecutorTel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            textBox_ExecutorTel.Location = new System.Drawing.Point(322, 67);
            textBox_ExecutorTel.Name = "textBox_ExecutorTel";
            textBox_ExecutorTel.Size = new System.Drawing.Size(306, 22);
            textBox_ExecutorTel.TabIndex = 5;
            // 
            // textBox_Executor
            // 
            textBox_Executor.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            textBox_Executor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            textBox_Executor.Location = new System.Drawing.Point(322, 39);
            textBox_Executor.Name = "textBox_Executor";
            textBox_Executor.Size = new System.Drawing.Size(306, 22);
            textBox_Executor.TabIndex = 3;
            // 
            // label_tel
            // 
            label_tel.AutoSize = true;
            label_tel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            label_tel.Location = new System.Drawing.Point(177, 70);
            label_tel.Name = "label_tel";
            label_tel.Size = new System.Drawing.Size(139, 15);
            label_tel.TabIndex = 4;
            label_tel.Text = "Телефон исполнителя";
            // 
            // label_name_operator
            // 
            label_name_operator.AutoSize = true;
            label_name_operator.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            label_name_operator.Location = new System.Drawing.Point(231, 42);
            label_name_operator.Name = "label_name_operator";
            label_name_operator.Size = new System.Drawing.Size(85, 15);
            label_name_operator.TabIndex = 2;
            label_name_operator.Text = "Исполнитель";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            label2.Location = new System.Drawing.Point(149, 433);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(45, 15);
            label2.TabIndex = 28;
            label2.Text = "Время";
            // 
            // button_Cancel
            // 
            button_Cancel.Anchor = AnchorStyles.Bottom;
            button_Cancel.Location = new System.Drawing.Point(339, 275);
            button_Cancel.Name = "button_Cancel";
            button_Cancel.Size = new System.Drawing.Size(75, 23);
            button_Cancel.TabIndex = 20;
            button_Cancel.Text = "Отмена";
            button_Cancel.UseVisualStyleBackColor = true;
            button_Cancel.Click += button_Cancel_Click;
            // 
            // tB_Mesto
            // 
            tB_Mesto.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            tB_Mesto.Location = new System.Drawing.Point(200, 459);
            tB_Mesto.Name = "tB_Mesto";
            tB_Mesto.Size = new System.Drawing.Size(286, 22);
            tB_Mesto.TabIndex = 32;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            label8.Location = new System.Drawing.Point(61, 462);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(134, 15);
            label8.TabIndex = 31;
            label8.Text = "Наименование места";
            // 
            // cB_TimeFrom
            // 
            cB_TimeFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            cB_TimeFrom.FormattingEnabled = true;
            cB_TimeFrom.Items.AddRange(new object[] { "6:00", "7:00", "8:00", "9:00", "10:00", "11:00", "12:00", "13:00", "14:00", "15:00", "16:00", "17:00", "18:00", "19:00", "20:00" });
            cB_TimeFrom.Location = new System.Drawing.Point(221, 430);
            cB_TimeFrom.Name = "cB_TimeFrom";
            cB_TimeFrom.Size = new System.Drawing.Size(117, 23);
            cB_TimeFrom.TabIndex = 33;
            cB_TimeFrom.Text = "8:00";
            // 
            // cB_TimeTo
            // 
            cB_TimeTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            cB_TimeTo.FormattingEnabled = true;
            cB_TimeTo.Items.AddRange(new object[] { "6:00", "7:00", "8:00", "9:00", "10:00", "11:00", "12:00", "13:00", "14:00", "15:00", "16:00", "17:00", "18:00", "19:00", "20:00" });
            cB_TimeTo.Location = new System.Drawing.Point(371, 430);
            cB_TimeTo.Name = "cB_TimeTo";
            cB_TimeTo.Size = new System.Drawing.Size(115, 23);
            cB_TimeTo.TabIndex = 34;
            cB_TimeTo.Text = "17:00";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            label9.Location = new System.Drawing.Point(200, 433);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(15, 15);
            label9.TabIndex = 35;
            label9.Text = "С";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            label10.Location = new System.Drawing.Point(344, 433);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(21, 15);
            label10.TabIndex = 36;
            label10.Text = "до";
            // 
            // lab_class
            // 
            lab_class.AutoSize = true;
            lab_class.Location = new System.Drawing.Point(264, 215);
            lab_class.Name = "lab_class";
            lab_class.Size = new System.Drawing.Size(52, 13);
            lab_class.TabIndex = 10;
            lab_class.Text = "Класс №";
            // 
            // num_class
            // 
            num_class.Location = new System.Drawing.Point(322, 211);
            num_class.Maximum = new decimal(new int[] { 11, 0, 0, 0 });
            num_class.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            num_class.Name = "num_class";
            num_class.Size = new System.Drawing.Size(76, 20);
            num_class.TabIndex = 11;
            num_class.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lab_word
            // 
            lab_word.AutoSize = true;
            lab_word.Location = new System.Drawing.Point(436, 215);
            lab_word.Name = "lab_word";
            lab_word.Size = new System.Drawing.Size(76, 13);
            lab_word.TabIndex = 12;
            lab_word.Text = "Буква класса";
            // 
            // cB_class
            // 
            cB_class.DropDownStyle = ComboBoxStyle.DropDownList;
            cB_class.FormattingEnabled = true;
            cB_class.Items.AddRange(new object[] { "А", "Б", "В", "Г", "Д", "Е", "Ж", "З", "И", "К" });
            cB_class.Location = new System.Drawing.Point(518, 212);
            cB_class.Name = "cB_class";
            cB_class.Size = new System.Drawing.Size(110, 21);
            cB_class.TabIndex = 13;
            // 
            // lab_group
            // 
            lab_group.AutoSize = true;
            lab_group.Location = new System.Drawing.Point(260, 214);
            lab_group.Name = "lab_group";
            lab_group.Size = new System.Drawing.Size(56, 13);
            lab_group.TabIndex = 14;
            lab_group.Text = "Группа №";
            lab_group.Visible = false;
            // 
            // tB_group
            // 
            tB_group.Location = new System.Drawing.Point(322, 212);
            tB_group.Name = "tB_group";
            tB_group.Size = new System.Drawing.Size(306, 20);
            tB_group.TabIndex = 15;
            tB_group.Visible = false;
            // 
            // tB_child
            // 
            tB_child.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            tB_child.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            tB_child.Location = new System.Drawing.Point(322, 123);
            tB_child.Name = "tB_child";
            tB_child.Size = new System.Drawing.Size(306, 22);
            tB_child.TabIndex = 38;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            label3.Location = new System.Drawing.Point(229, 126);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(87, 15);
            label3.TabIndex = 37;
            label3.Text = "ФИО ребёнка";
            // 
            // FormAnswerPositive
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(644, 310);
            Controls.Add(tB_child);
            Controls.Add(label3);
            Controls.Add(tB_group);
            Controls.Add(lab_group);
            Controls.Add(cB_class);
            Controls.Add(lab_word);
            Controls.Add(num_class);
            Controls.Add(lab_class);
            Controls.Add(label10);
            Controls.Add(label9);
            Controls.Add(cB_TimeTo);
            Controls.Add(cB_TimeFrom);
            Controls.Add(tB_Mesto);
            Controls.Add(label8);
            Controls.Add(button_Cancel);
            Controls.Add(label2);
            Controls.Add(dTP_consid);
            Controls.Add(label6);
            Controls.Add(tB_service);
            Controls.Add(label1);
            Controls.Add(tB_Applicat);
            Controls.Add(label7);
            Controls.Add(textBox_ExecutorTel);
            Controls.Add(textBox_Executor);
            Controls.Add(label_tel);
            Controls.Add(label_name_operator);
            Controls.Add(label5);
            Controls.Add(dTP_DateOut);
            Controls.Add(button_ok);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size(660, 349);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(660, 349);
            Name = "FormAnswerPositive";
            Text = "Положительный ответ";
            Load += FormAnswerPositive_Load;
            ((ISupportInitialize)(num_class)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion
    }
}
