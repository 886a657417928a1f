/*
 * Records an accept or refuse decision for the application in one grid row. The constructor stores
 * the row and the decision; Load fills the fields from settings and the row and sets _idGosUslugi.
 * OK then runs CheckStatus, sets _path, builds the reply with DocGenerXml and offers a preview.
 * UpdateMySql then calls SaveFile, which signs the file, uploads it over FTP and inserts a files
 * row, and only after that updates the documents row. If that update fails, DelFile removes the
 * inserted files row.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using MySql.Data.MySqlClient;

namespace FTP_doc
{
    /// <summary>
    /// Форма принятия заявки
    /// </summary>
    public partial class FormApply : Form
    {
        /// <summary>
        /// Выбраная строчка
        /// </summary>
        private readonly DataGridViewRow _dgvr;

        /// <summary>
        /// ID госуслуги
        /// </summary>
        private string _idGosUslugi;

        /// <summary>
        /// Путь к файлу формирования результата
        /// </summary>
        private string _path;

        /// <summary>
        /// Принятие или отказ
        /// </summary>
        private readonly bool _applyDecision;

        /// <summary>
        /// Входящий файл
        /// </summary>
        private string _file;

        /// <summary>
        /// Инициализация
        /// </summary>
        public FormApply(DataGridViewRow dgvr, bool applyDecision)
        {
            // Controls are created before the row and decision are stored, because Load reads both
            // after the form is shown.
            InitializeComponent();
            // The row must contain the columns "id", "fio", "name_usl", "id_gosuslug" and
            // "office_type". Their values are read by name and converted with ToString throughout
            // the class.
            _dgvr = dgvr;
            _applyDecision = applyDecision;
        }

        /// <summary>
        /// Загрузка формы
        /// </summary>
        private void FormApply_Load(object sender, EventArgs e)
        {
            // Acceptance shows the deadline picker and hides the refusal reason, and refusal does
            // the reverse. The designer starts the refusal controls hidden.
            if (_applyDecision)
            {
                tB_Denial.Visible = false;
                label7.Visible = false;
                dTP_consid.Visible = true;
                label6.Visible = true;
            }
            else
            {
                tB_Denial.Visible = true;
                label7.Visible = true;
                dTP_consid.Visible = false;
                label6.Visible = false;
            }

            // A reason saved during an earlier refusal prefills the box, so repeated refusals
            // reuse the same text. An empty setting leaves the box empty.
            if (Properties.Settings.Default.Otkaz != "")
                tB_Denial.Text = Properties.Settings.Default.Otkaz;

            textBox_Executor.Text = Properties.Settings.Default.Executor;
            textBox_ExecutorTel.Text = Properties.Settings.Default.ExecutorTel;
            // The picker starts at the current date and time, so the deadline becomes now plus
            // TimeDocApply days. For example, a setting of 5 gives five days from now.
            dTP_consid.Value = dTP_consid.Value.AddDays(Properties.Settings.Default.TimeDocApply);

            tB_Applicat.Text = _dgvr.Cells["fio"].Value.ToString();
            tB_service.Text = _dgvr.Cells["name_usl"].Value.ToString();
            // _idGosUslugi is set only here. It is later used in the file name, the XML id
            // element, the signed parameters and the FTP path, so Load must run before OK is
            // pressed.
            _idGosUslugi = _dgvr.Cells["id_gosuslug"].Value.ToString();
            Text = _applyDecision ? "Принятие документа [" + _idGosUslugi + "]" : "Отказ в приёме [" + _idGosUslugi + "]";
        }

        /// <summary>
        /// Обработчик выбора элемента
        /// </summary>
        private void button_ok_Click(object sender, EventArgs e)
        {
            // The refusal reason is saved before the status check, so it persists even when the
            // stage turns out to be done already.
            if (!_applyDecision)
            {
                Properties.Settings.Default.Otkaz = tB_Denial.Text;
                Properties.Settings.Default.Save();
            }
            
            // CheckStatus returns true only for a status of "0" or "1". Any other status, or a
            // failed query, ends the handler with a log entry and a warning, so a decision is not
            // written twice.
            if (!CheckStatus())
            {
                string message = _applyDecision ? "Этап принятия в работу уже выполнен" : "Этап отказа в рассмотрении уже выполнен";
                Connection.AddLogs(_dgvr.Cells["id"].Value.ToString(), message);
                MessageBox.Show(message, "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            // The path is relative to the current directory. The culture's short date format
            // supplies the date part of the name.
            _path = "Принятые заявки/doc" + _idGosUslugi + "-" + dTP_DateOut.Value.ToShortDateString() + ".xml";

            // DocGenerXml reports its own failures, so the handler simply returns and the form
            // stays open.
            if (!DocGenerXml()) return;

            // Answering No to the preview skips straight to signing and saving.
            if (MessageBox.Show("Просмотреть получившийся документ?", "Вопрос", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // This guards the preview only. Generation has just saved the file, so it is
                // normally present.
                if (!File.Exists(_path))
                {
                    MessageBox.Show("Файл пустой или не найден", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                var appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                // This is a program path under the roaming application data folder. Whether it
                // exists only decides how the preview is opened.
                var program = Path.Combine(appData, "GSS PMR\\CryptoGSS\\CryptoGSS.exe"); //Вычисляем путь к программе

                // When the program is present, explorer receives the absolute path. Otherwise the
                // relative path goes to the shell, which opens it with the default handler for
                // .xml.
                if (File.Exists(program))
                {
                    var currentDir = Directory.GetCurrentDirectory();
                    var path = Path.Combine(currentDir, _path);
                    System.Diagnostics.Process.Start("explorer", path);
                }
                else
                {
                    System.Diagnostics.Process.Start(_path);
                }

                // Answering No leaves the generated file on disk, but nothing is signed, uploaded
                // or written to the database, and the form stays open.
                if(MessageBox.Show("Продолжить?", "Вопрос", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
            }

            // The form closes only when signing, upload, the files insert and the documents update
            // all succeed.
            if (!UpdateMySql()) return;

            Close();
        }

        /// <summary>
        /// Закрытие формы
        /// </summary>
        private void button_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Основной текс для документа
        /// </summary>
        /// <returns>Возвращает текст для панели</returns>
        string MainText()
        {
            string result = "";
            if (_applyDecision)
            {
                // Days truncates toward zero. If the deadline is 1.5 days in the past, the span
                // gives Days = -1 and days = 0, so the text reads "сегодняшнего дня".
                var days = dTP_consid.Value.Subtract(DateTime.Now).Days + 1;
                var dayText = days == 0 ? "сегодняшнего дня" : days + " " + MyStatic.GetDeclension(days, "дня", "дней", "дней");

                result += "Уважаемый(ая) " + tB_Applicat.Text + ". Ваше заявление на предоставление услуги " + tB_service.Text +
                          " принято в работу. О результатах обработки Вы будете проинформированы в течении " + dayText + ".";
            }
            else
            {
                result += "Уважаемый(ая) " + tB_Applicat.Text +
                          ". Вам отказано в принятии в работу Вашего заявления на предоставление услуги \"" + tB_service.Text +
                          "\" по причине " + tB_Denial.Text + ".";
            }
            return result;
        }

        /// <summary>
        /// Формирование документа
        /// </summary>
        /// <returns>Результат формирования</returns>
        bool DocGener()
        {
            //Копируем шаблон
            if (File.Exists("шаблон/status2.xml"))
            {
                // Any earlier file at _path is overwritten with the template. The DocRepl calls
                // below rewrite placeholders in this copy, never in the template.
                File.Copy("шаблон/status2.xml", _path, true);
            }
            else
            {
                MessageBox.Show("Не найден шаблон: status2.xml", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            //Запись основного текста
            MyXmlAccess.DocRepl("<content>$$$</content>", "<content>" + MainText() + "</content>", _path);

            //Заполнение исполнителя
            MyXmlAccess.DocRepl("<executorname>$$$</executorname>", "<executorname>" + textBox_Executor.Text + "</executorname>", _path);
            // The executor date placeholder is emptied rather than filled. The generation time
            // goes into datedocexecutor instead.
            MyXmlAccess.DocRepl("<executordate>$$$</executordate>", "<executordate></executordate>", _path);
            MyXmlAccess.DocRepl("<datedocexecutor>$$$</datedocexecutor>", "<datedocexecutor>" + DateTime.Now.ToString("g") + "</datedocexecutor>", _path);
            MyXmlAccess.DocRepl("<executorphone>$$$</executorphone>", "<executorphone>" + textBox_ExecutorTel.Text + "</executorphone>", _path);

            //Запись ID
            MyXmlAccess.DocRepl("<idgosuslug></idgosuslug>", "<idgosuslug style=\"display: none !important;\">" + _idGosUslugi + "</idgosuslug>", _path);

            // The result does not depend on whether the replacements found their placeholders.
            return true;
        }

        /// <summary>
        /// Builds the reply in memory from the template and writes to _path only at the end, so the
        /// template stays unchanged. It returns false with a message when the template, body2,
        /// container or servinfo is missing, or when saving fails. A missing content, executor or
        /// docstatus element is skipped silently.
        /// </summary>
        bool DocGenerXml()
        {
            //Проверяем наличие шаблона
            if (!File.Exists("шаблон/status2.xml"))
            {
                MessageBox.Show("Не найден шаблон: status2.xml", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            var xDocument = XDocument.Load("шаблон/status2.xml");
            // GetDefaultNamespace returns XNamespace.None rather than null when there is no
            // default namespace. nsr is therefore null only if Root is null, and every lookup
            // below uses this namespace.
            var nsr = xDocument.Root?.GetDefaultNamespace();
            if (nsr == null)
            {
                MessageBox.Show("Ошибка при формировании документа (Не удалось получить корневой элемент)", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            //body2
            var body2 = xDocument.Root?.Element(nsr + "body2");
            if (body2 != null)
            {
                //container
                var container = body2.Element(nsr + "container");
                if (container != null)
                {
                    //content
                    var content = container.Element(nsr + "content");
                    if (content != null)
                    {
                        //Запись основного текста
                        content.Value = "";

                        if (_applyDecision) //Если принятие
                        {
                            // The "ДобрОрг" office type gets a fixed service name and a fixed
                            // five-working-day term. The service box and the deadline picker are
                            // not used for it.
                            if (_dgvr.Cells["office_type"].Value.ToString() == "ДобрОрг")
                            {
                                content.Add(new XElement(nsr + "p", "Уважаемый(ая) " + tB_Applicat.Text + ". Ваше заявление на предоставление услуги «Выдача личной книжки добровольца» принято в работу. О результатах обработки Вы будете проинформированы в течении 5 (пяти) рабочих дней."));
                            }
                            else
                            {
                                // Days truncates the fractional part. With TimeDocApply 5 the
                                // difference is just under 5 days, Days gives 4, and days is 5,
                                // giving "5 дней".
                                var days = dTP_consid.Value.Subtract(DateTime.Now).Days + 1;
                                // A days value of 0 occurs only when the whole-day part of the
                                // difference is -1, and then the text says "today" instead of
                                // giving a count.
                                var dayText = days == 0 ? "сегодняшнего дня" : days + " " + MyStatic.GetDeclension(days, "дня", "дней", "дней");
                                content.Add(new XElement(nsr + "p", "Уважаемый(ая) " + tB_Applicat.Text + ". Ваше заявление на предоставление услуги " + tB_service.Text +
                                   " принято в работу. О результатах обработки Вы будете проинформированы в течении " + dayText + "."));
                            }
                        }
                        else //Если отказ
                        {
                            // Refusals use the same office type split. The reason text is appended
                            // after a colon in the fixed wording and after "по причине" in the
                            // general one.
                            if (_dgvr.Cells["office_type"].Value.ToString() == "ДобрОрг")
                            {
                                content.Add(new XElement(nsr + "p", "Уважаемый(ая) " + tB_Applicat.Text +
                                          ". Вам отказано в принятии в работу Заявления на предоставление услуги «Выдача личной книжки добровольца добровольческой организации» по причине: " +
                                          tB_Denial.Text + "."));
                            }
                            else
                            {
                                content.Add(new XElement(nsr + "p", "Уважаемый(ая) " + tB_Applicat.Text +
                          ". Вам отказано в принятии в работу Вашего заявления на предоставление услуги \"" + tB_service.Text +
                          "\" по причине " + tB_Denial.Text + "."));
                            }
                        }
                    }
                    
                    //executor
                    var executor = container.Element(nsr + "executor");
                    // Each executor child is overwritten only if it exists in the template;
                    // missing children are not created.
                    if (executor != null)
                    {
                        //Заполнение исполнителя

                        //ФИО исполнителя
                        var executorname = executor.Element(nsr + "executorname");
                        if (executorname != null)
                            executorname.Value = textBox_Executor.Text;

                        //Телефон исполнителя
                        var executorphone = executor.Element(nsr + "executorphone");
                        if (executorphone != null)
                            executorphone.Value = textBox_ExecutorTel.Text;

                        //Дата и время екзекютора
                        var executordate = executor.Element(nsr + "executordate");
                        if (executordate != null)
                            executordate.Value = String.Empty;
                    }

                    //docstatus
                    var docstatus = container.Element(nsr + "docstatus");
                    // The generation time lives under docstatus, not under executor, so a template
                    // without docstatus gets no timestamp.
                    if (docstatus != null)
                    {
                        var datetime = docstatus.Element(nsr + "datedocexecutor");
                        // The timestamp replaces the template's placeholder. "g" uses the
                        // current culture's short date and time.
                        datetime?.SetValue(DateTime.Now.ToString("g"));
                    }
                }
                else
                {
                    MessageBox.Show("Ошибка при формировании документа (Не удалось получить тег контейнера)", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                //servinfo
                var servinfo = body2.Element(nsr + "servinfo");
                if (servinfo != null)
                {
                    //Запись ID
                    var idgosuslug = servinfo.Element(nsr + "idgosuslug");
                    // A missing id element is created with the hiding style. An existing one gets
                    // the id as its value plus the same style attribute, a CSS display: none rule.
                    if (idgosuslug == null)
                    {
                        idgosuslug = new XElement(nsr + "idgosuslug", _idGosUslugi, new XAttribute("style", "display: none !important;"));
                        servinfo.Add(idgosuslug);
                    }
                    else
                    {
                        idgosuslug.Value = _idGosUslugi;
                        idgosuslug.Add(new XAttribute("style", "display: none !important;"));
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

            // A write failure, for example a missing target folder, is shown to the user, and
            // generation reports false.
            try
            {
                xDocument.Save(_path);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Не удалось сохранить документ: " + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }
        
        /// <summary>
        /// Загрузка файла в базу
        /// </summary>
        /// <returns>Возвращает контейнер подписываемого файла</returns>
        string DocContainer()
        {
            //Загрузка контейнера файла для подписания
            try
            {
                // If "</container>" is absent, length is negative and Substring throws. The catch
                // then returns null, which SaveFile treats the same as an empty container.
                var sr = new StreamReader(_path);
                var text = sr.ReadToEnd();
                // The text between the first "<container>" and the first "</container>", matched
                // ordinally and without attributes or prefix. Example:
                // "<a><container>xy</container>" gives begin = 3 + 11 = 14, length = 16 - 14 = 2,
                // result "xy".
                var begin = text.IndexOf("<container>", StringComparison.Ordinal) + "<container>".Length;
                var length = text.IndexOf("</container>", StringComparison.Ordinal) - begin;
                var cont = text.Substring(begin, length);
                sr.Close();
                return cont;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Обновление записи в MySQL
        /// </summary>
        bool UpdateMySql()
        {
            //Сохранение файла в базу
            int fileId = SaveFile();
            // SaveFile reports each of its own failures and then returns 0, so 0 stops the update
            // with no further message.
            if (fileId == 0)
            {
                return false;
            }

            var mConn = new MySqlConnection(Connection.Conn);
            mConn.Open();
            var myCmd = mConn.CreateCommand();

            try
            {
                myCmd.CommandText = "UPDATE documents " +
                                    "SET fio = @fio, status = @status, date_ispoln = @date_ispoln, name_usl = @name_usl, file_apply = @file_apply, flag_file_apply = @flag_file_apply" +
                                    " WHERE id = @id";

                myCmd.Parameters.AddWithValue("@fio", tB_Applicat.Text);
                // Status 3 records acceptance and 2 records refusal. CheckStatus admits only 0 or
                // 1, so either value blocks a second decision on the row.
                myCmd.Parameters.AddWithValue("@status", _applyDecision ? 3 : 2);
                // The stored date is one day after the picker's value. On a refusal the hidden
                // picker still holds now plus TimeDocApply days from Load.
                myCmd.Parameters.AddWithValue("@date_ispoln", dTP_consid.Value.AddDays(1));
                myCmd.Parameters.AddWithValue("@name_usl", tB_service.Text);
                myCmd.Parameters.AddWithValue("@file_apply", fileId);
                myCmd.Parameters.AddWithValue("@flag_file_apply", 0);
                // The row is matched by the grid's "id" cell, the same key that CheckStatus read.
                myCmd.Parameters.AddWithValue("@id", _dgvr.Cells["id"].Value);
                myCmd.ExecuteNonQuery();

                Logger.Log.Info("[" + _dgvr.Cells["id"].Value + "] " + (_applyDecision ? "Заявка принята" : "Отказано в рассмотрении"));
                Connection.AddLogs(_dgvr.Cells["id"].Value.ToString(), _applyDecision ? "Заявка принята" : "Отказано в рассмотрении");

                return true;
            }
            catch (Exception ex)
            {
                Logger.Log.Warn("[" + _dgvr.Cells["id"].Value + "] Возникла ошибка обновления записи: " + ex.Message);
                // The files row that SaveFile just inserted is deleted so it does not outlive the
                // failed update. The uploaded FTP file and the signed local file remain.
                DelFile(fileId);
                Connection.AddLogs(_dgvr.Cells["id"].Value.ToString(), "Возникла ошибка обновления записи: " + ex.Message);
                MessageBox.Show("Возникла ошибка обновления записи: \n" + ex.Message, "Ошибка обновления", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                mConn.Close();
            }
        }

        /// <summary>
        /// Сохранение файла в базу данных
        /// </summary>
        /// <returns>Возвращает ID файла</returns>
        private int SaveFile()
        {
            // The container is read from the unsigned file and is used here only to test for
            // emptiness. A null or empty result aborts before any signing.
            var cont = DocContainer();
            // The signatures placeholder is cleared on disk before the file is loaded for signing
            // below.
            MyXmlAccess.DocRepl("<signaturesxml>$$$</signaturesxml>", "<signaturesxml></signaturesxml>", _path);

            //Установка параметра
            var serviceResult = _applyDecision ? 1 : 0;
            // For id 123 with acceptance, param is {"serviceId":"123", "serviceResult":1}. The
            // same string is stored in files.params.
            var param = "{\"serviceId\":\"" + _idGosUslugi + "\", \"serviceResult\":" + serviceResult + "}";
            string signature = "";

            //Подпись и загрузка 
            if (!string.IsNullOrEmpty(cont))
            {
                var fileIsSigned = false;
                // Every certificate whose ToString equals the CryptoSert setting is used. With
                // several matches, each later one reloads the already signed file and signs it
                // again, and the last signature string is kept.
                var certs = Cripto.GetAllCertificates();
                foreach (var c in certs)
                {
                    if (c.ToString() == Properties.Settings.Default.CryptoSert)
                    {
                        try
                        {
                            XmlDocument xmlDocument = new XmlDocument();
                            // Keeping whitespace nodes lets the loaded document carry the saved
                            // text as it is into signing.
                            xmlDocument.PreserveWhitespace = true;
                            xmlDocument.Load(_path);

                            var xmlString = xmlDocument.InnerXml;
                            XmlDocument signedXmlDocument = Cripto.FileSignCadesBesX(xmlDocument, c);
                            var signedXmlString = signedXmlDocument.InnerXml;
                            MyStatic.SaveFileXml(signedXmlDocument, _path);

                            // The file counts as signed only if signing changed its XML. An
                            // unchanged result later fails the check below.
                            fileIsSigned = !Equals(xmlString, signedXmlString);

                            var paramTemplate = MyStatic.GetFileParam();
                            // With a parameter template, param is placed in its empty container
                            // and the signature is extracted from the signed template stream.
                            // Without one, the raw param string is signed and the whole output is
                            // kept as text.
                            if (paramTemplate != "")
                            {
                                
                                paramTemplate = paramTemplate.Replace("<container></container>", "<container>" + param + "</container>");
                                signature = MyStatic.GetSignaturesFromStream(Cripto.FileSignCadesBes(MyStatic.GenerateStreamFromString(paramTemplate), c, true, false));
                            }
                            else
                            {
                                using (Stream stream = MyStatic.GenerateStreamFromString(param))
                                {
                                    signature = MyStatic.GenerateStringFromStream(Cripto.FileSignCadesBes(stream, c, true, false));
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            // Any signing error is logged and shown, and 0 is returned before
                            // anything is uploaded or written to the database.
                            var err = "Возникла ошибка при подписании: " + ex.Message;
                            Logger.Log.Warn("[" + _dgvr.Cells["id"].Value + "] " + err);
                            Connection.AddLogs(_dgvr.Cells["id"].Value.ToString(), "Возникла ошибка при подписании: " + ex.Message);
                            MessageBox.Show(err);
                            return 0;
                        }
                    }
                }

                // If no certificate matches, signature stays empty and fileIsSigned stays false,
                // so an unset or unmatched CryptoSert setting also ends here.
                if (signature == string.Empty || !fileIsSigned)
                {
                    var err = "Документ не подписан";
                    Logger.Log.Warn("[" + _dgvr.Cells["id"].Value + "] " + err);
                    Connection.AddLogs(_dgvr.Cells["id"].Value.ToString(), err);
                    MessageBox.Show(err + ".\nВозможно не выбран сертификат в настройках программы.", "Ошибка обновления", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return 0;
                }
            }
            else
            {
                Logger.Log.Warn("Пустой контейнер файла, запись в базе данных не создана.");
                MessageBox.Show("Пустой контейнер файла, запись в базе данных не создана.", "Ошибка обновления", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }


            // The remote name is a folder named after the service id with apply.xml inside. The
            // same name is stored in files.file.
            var nameFile = "/" + _idGosUslugi + "/apply.xml";
            // A failed upload returns 0 before any database write, so no files row exists for a
            // file that was not uploaded.
            if (!MyStatic.UploadToFtp(_path, nameFile))
            {
                var err = "Возникла ошибка при загрузке файл на FTP-сервер.";
                Logger.Log.Warn("[" + _dgvr.Cells["id"].Value + "] " + err);
                Connection.AddLogs(_dgvr.Cells["id"].Value.ToString(), err + " Файл: " + nameFile);
                MessageBox.Show(err, "Ошибка обновления", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }

            var mConn = new MySqlConnection(Connection.Conn);
            mConn.Open();
            var myCmd = mConn.CreateCommand();

            try
            {
                myCmd.CommandText = "INSERT INTO files " +
                                    "( file,  service_result,  params,  param_signature)" +
                                    " VALUES (@file, @service_result, @params, @param_signature)";

                myCmd.Parameters.AddWithValue("@file", nameFile);
                myCmd.Parameters.AddWithValue("@service_result", serviceResult);
                myCmd.Parameters.AddWithValue("@params", param);
                myCmd.Parameters.AddWithValue("@param_signature", signature);
                myCmd.ExecuteNonQuery();

                myCmd = mConn.CreateCommand();
                // @@IDENTITY is read on the same still-open connection, so it returns the id
                // generated by the INSERT just above. It must run before mConn is closed in
                // finally.
                myCmd.CommandText = "SELECT @@IDENTITY";
                // This id becomes documents.file_apply in UpdateMySql and the key that DelFile
                // deletes.
                var id = Convert.ToInt32(myCmd.ExecuteScalar());

                Logger.Log.Info("[" + _dgvr.Cells["id"].Value + "] Файл сохранён в базе данных. ID: " + id);

                return id;
            }
            catch (Exception ex)
            {
                // An insert failure returns 0 after the file has already been uploaded, so the FTP
                // copy remains.
                Logger.Log.Warn("[" + _dgvr.Cells["id"].Value + "] Возникла при добавлении файла в БД: " + ex.Message);
                Connection.AddLogs(_dgvr.Cells["id"].Value.ToString(), "Возникла при добавлении файла в БД: " + ex.Message);
                MessageBox.Show("Возникла при добавлении файла в БД: \n" + ex, "Ошибка обновления", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
            finally
            {
                mConn.Close();
            }
        }

        /// <summary>
        /// Удаление файла из базы данных
        /// </summary>
        /// <param name="fileId">Id файла удаления</param>
        void DelFile(int fileId)
        {
            var mConn = new MySqlConnection(Connection.Conn);
            mConn.Open();
            var myCmd = mConn.CreateCommand();
            // The row is removed by the id that SaveFile returned, which undoes only that insert.
            myCmd.CommandText = "DELETE FROM files WHERE id = @id";

            myCmd.Parameters.AddWithValue("@id", fileId);
            try
            {
                // A failure here is only logged. UpdateMySql still shows its own update error and
                // returns false.
                myCmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Logger.Log.Warn("[" + _dgvr.Cells["id"].Value + "] Ошибка удаления файла из базы данных: " + ex.Message);
            }
            finally
            {
                mConn.Close();
            }
        }

        /// <summary>
        /// Проверка статуса
        /// </summary>
        /// <returns>Является ли выполненным до сего момента документ</returns>
        bool CheckStatus()
        {
            var mConn = new MySqlConnection(Connection.Conn);
            mConn.Open();

            var myCmd = mConn.CreateCommand();
            myCmd.CommandText = "SELECT status FROM documents WHERE id = @id";
            myCmd.Parameters.AddWithValue("@id", _dgvr.Cells["id"].Value);

            try
            {
                // If no row matches, ExecuteScalar returns null and ToString throws. The catch
                // below then returns false, which blocks the decision.
                var status = myCmd.ExecuteScalar().ToString();
                // Only statuses 0 and 1 count as still open; UpdateMySql writes 2 or 3.
                if (status == "0" || status == "1")
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                Logger.Log.Warn("[" + _dgvr.Cells["id"].Value + "] Ошибка при проверке статуса главной таблицы: " + ex.Message);
                // A query failure counts as "already done", so the click handler shows the
                // stage-completed warning rather than a database error.
                return false;
            }
            finally
            {
                mConn.Close();
            }
        }
    }
}
