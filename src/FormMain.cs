/*
 * Runs the main window of a desktop client that lists documents from the MySQL documents table,
 * lets the user act on the selected one through dialogs, downloads its stored file and checks an
 * update server for a newer build. The list reloads on a timer and after each dialog, either on
 * the UI thread by adding grid rows one by one (TypeLoadTable 0) or through a BackgroundWorker
 * that builds one DataTable and binds it. Both paths refill two shared office dictionaries, turn
 * status codes into text and compute days left. Each path keeps its last result so the grid is
 * rebuilt only when the data changed. The _isArchive flag switches both paths between current
 * documents and decided ones due more than 30 days ago, and CellMove then enables the action
 * buttons that fit the selected row's status.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using FTP_doc.Properties;
using FTP_doc.Version;
using log4net;
using MySql.Data.MySqlClient;

namespace FTP_doc
{
    public class FormMain : Form
    {
        public FormMain()
        {
            InitializeComponent();
            FormSavingSettings.SavingOn(this);

            //запуск логгера
            Logger.InitLogger();
            // Logging starts in the constructor, before the Shown handler's update check and first
            // load, so those steps can already write to the log.
            Logger.Log.Info("Запуск программы v" + Application.ProductVersion);
            Logger.Log.Info("Пользователь: " + Settings.Default.Executor);
        }

        #region переменные
        /// <summary>
        /// Maps office id to the type column of the office table; LoadDictionary refills it on
        /// every load, and the office_type it yields later chooses which answer dialog opens.
        /// </summary>
        public Dictionary<int, string> OfficeTypeDictionary = new Dictionary<int, string>();
        /// <summary>
        /// Maps office id to the office name shown in the office column; while it is empty, rows
        /// show the raw id instead.
        /// </summary>
        public Dictionary<int, string> OfficeDictionary = new Dictionary<int, string>();
        /// <summary>
        /// True while the archive view is active; button_archive_Click flips it, and both the timer
        /// tick and the worker's DoWork read it to pick the archive query.
        /// </summary>
        private bool _isArchive;
        /// <summary>
        /// Table the worker builds in LoadFromTables; every worker run replaces it, with an empty
        /// table when the query fails.
        /// </summary>
        DataTable _dtMain;
        /// <summary>
        /// Copy of _dtMain that is bound to the grid; RunWorkerCompleted compares each new _dtMain
        /// with it to decide whether to rebind.
        /// </summary>
        DataTable _dtMain_old;
        /// <summary>
        /// Row counts of the worker's first result set (statuses 0 and 1) and second (status 3),
        /// shown on the status labels.
        /// </summary>
        int _count1;
        int _count2;
        /// <summary>
        /// Last four raw query results from SelectMySql, in its query order; it starts as four
        /// nulls, so the first comparison always differs and the grid is built.
        /// </summary>
        DataTable[] _dt = new DataTable[4];
        #endregion

        #region События

        #region период.
        /// <summary>
        /// Each tick starts a reload, unless the BackgroundWorker is still busy with the previous
        /// one. In mode 0 (TypeLoadTable) the grid is filled row by row on the UI thread that owns
        /// it; otherwise the BackgroundWorker builds a table and binds it.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (backgroundWorker1.IsBusy)
                return;
            if (Settings.Default.TypeLoadTable == 0)
            {
                if (_isArchive)
                {
                    SelectMySqlArchive();
                }
                else
                {
                    SelectMySql();
                }
            }
            else
            {
                backgroundWorker1.RunWorkerAsync();
            }
        }
        #endregion
        private void FormMain_Load(object sender, EventArgs e)
        {
            string[] version = Application.ProductVersion.Split('.');
            Text = "BTS Client v" + version[0] + "." + version[1];
            if (version[2] != "0")
            {
                Text = Text + "." + version[2];
                if (version[3] != "0")
                {
                    Text = Text + "." + version[3];
                }
            }
            else
            {
                if (version[3] != "0")
                {
                    Text = Text + "." + version[2] + "." + version[3];
                }
            }
        }

        private void FormMain_Shown(object sender, EventArgs e)
        {
            // Passing false keeps the check silent: a newer version only changes the update
            // button's icon, and errors or no update show nothing.
            CheckUpdate(false);
            // A missing certificate or FTP server setting opens the settings dialog before the
            // first load.
            if (Settings.Default.CryptoSert == "" || Settings.Default.ServerFTP == "")
            {
                FormSettings fs = new FormSettings();
                fs.ShowDialog();
            }
            // The first load follows TypeLoadTable like the timer does, and the timer is started
            // only after it, so the first tick comes one interval later.
            if (Settings.Default.TypeLoadTable == 0)
            {
                SelectMySql();
            }
            else
            {
                backgroundWorker1.RunWorkerAsync();
            }
            // Creates the working folders, including temp, which FormMain_FormClosing deletes.
            FileCheck();
            // TimeCheckFTP is cast to int and used as the timer interval in milliseconds.
            timer1.Interval = (int)Settings.Default.TimeCheckFTP;
            timer1.Start();
        }

        #region Открытие окна обработки заявок
        private void button_add_Click(object sender, EventArgs e)
        {
            // The flag passed to FormApply is the only difference between accepting with
            // button_add and rejecting with button_reject.
            OpenAddForm(true);
        }

        private void button_reject_Click(object sender, EventArgs e)
        {
            OpenAddForm(false);
        }

        private void button_answer_Click(object sender, EventArgs e)
        {
            if (dGV_ftp.CurrentRow != null)
            {
                // Rows whose office_type is "ДобрОрг" get FormAnsPaper; any other type, an empty
                // one included, goes to FormAnswerPositive.
                if (dGV_ftp.CurrentRow.Cells["office_type"].Value.ToString() == "ДобрОрг")
                {
                    OpenPaperForm();
                }
                else
                {
                    OpenPositiveForm();
                }
            }
        }

        private void button_negative_Click(object sender, EventArgs e)
        {
            OpenNegativeForm();
        }
        #endregion

        //открытие формы с настройками
        private void button_settings_Click(object sender, EventArgs e)
        {
            // The timer is stopped so ticks cannot reload while the modal dialog is open, since
            // ShowDialog keeps processing messages.
            timer1.Stop();
            FormSettings fs = new FormSettings { StartPosition = FormStartPosition.CenterParent };
            fs.ShowDialog();
            // CreateConnection runs after the dialog closes and before the reload, so the reload
            // runs after any change made in the settings dialog.
            Connection.CreateConnection();
            if (Settings.Default.TypeLoadTable == 0)
            {
                SelectMySql();
            }
            else
            {
                if (!backgroundWorker1.IsBusy)
                    backgroundWorker1.RunWorkerAsync();
            }
            // The interval is read again because the dialog may have changed TimeCheckFTP.
            timer1.Interval = (int)Settings.Default.TimeCheckFTP;
            timer1.Start();       
        }

        private void dGV_ftp_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Every change of current cell works out again which action buttons the row allows.
            CellMove();
        }

        #region скачивание документа из ftp
        private void dGV_ftp_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            CellContentButtonClick(e);
        }
        #endregion

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            //удаляем папку для временных файлов
            if (Directory.Exists("temp"))
            {
                // temp is removed recursively together with any files left in it; FileCheck
                // recreates it on the next start.
                Directory.Delete("temp\\", true);
            }
        }

        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            Logger.Log.Info("Закрытие программы." + Environment.NewLine);
            // Exit ends the message loop of the whole application, not only this form.
            Application.Exit();
        }

        /// <summary>
        /// Always reloads through the worker, whatever TypeLoadTable says; a load still running
        /// stands for it. Stopping and starting the timer restarts its countdown.
        /// </summary>
        private void button_refresh_Click(object sender, EventArgs e)
        {
            timer1.Stop();
            if (!backgroundWorker1.IsBusy)
                backgroundWorker1.RunWorkerAsync();
            timer1.Start(); 
        }

        private void button_Info_Click(object sender, EventArgs e)
        {
            OpenInfoForm();
        }

        private void button_archive_Click(object sender, EventArgs e)
        {
            timer1.Stop();         

            // While a load runs the view is not switched, so _isArchive and the button label stay
            // as they were.
            if (backgroundWorker1.IsBusy)
            {
                MessageBox.Show("Операция заполнения таблицы ещё не завершена." + Environment.NewLine +
                                "Попробуйте ещё раз",
                    "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Information);                    
            }                    
            else if (_isArchive)
            {
                // The flag is set before RunWorkerAsync because DoWork reads it to pick the query;
                // the button text then names the view that the next click switches to.
                _isArchive = false;
                backgroundWorker1.RunWorkerAsync();   
                button_archive.Text = @"Архив";
                _isArchive = false;
            }
            else
            {
                _isArchive = true;
                backgroundWorker1.RunWorkerAsync();
                button_archive.Text = @"Основная таблица";
                _isArchive = true;
            }
            // The timer restarts in every branch, also when the switch was refused.
            timer1.Start();            
        }
        private void button_filter_Click(object sender, EventArgs e)
        {
            // Closing the panel empties both search boxes before the reload, so the condition is
            // empty whether or not the worker still sees the panel as visible; opening the panel
            // does not reload.
            if (panel_search.Visible)
            {
                timer1.Stop();
                tB_name.Text = "";
                tB_idGosuslug.Text = "";
                if (!backgroundWorker1.IsBusy)
                    backgroundWorker1.RunWorkerAsync();
                panel_search.Visible = false;
                timer1.Start();
            }
            else
            {
                panel_search.Visible = true;
            }
        }

        private void tB_idGosuslug_KeyDown(object sender, KeyEventArgs e)
        {
            // The designer attaches this handler to both tB_idGosuslug and tB_name, so Enter in
            // either box reloads with the current filter.
            if (e.KeyCode == Keys.Return)
            {
                timer1.Stop();
                if (!backgroundWorker1.IsBusy)
                    backgroundWorker1.RunWorkerAsync();
                timer1.Start();
            }
        }

        private void button_searchReset_Click(object sender, EventArgs e)
        {
            // Clears the filter but leaves the panel open, unlike closing it through
            // button_filter.
            timer1.Stop();
            tB_name.Text = "";
            tB_idGosuslug.Text = "";
            if (!backgroundWorker1.IsBusy)
                backgroundWorker1.RunWorkerAsync();
            timer1.Start();
        }

        #endregion

        private void dGV_ftp_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on a row opens the same info dialog as button_Info.
            OpenInfoForm();
        }

        #region Методы

        //Обработка клика по ячейкам таблицы
        private void CellContentButtonClick(DataGridViewCellEventArgs e)
        {
            // Only clicks on the download button column of a data row count; header clicks have
            // RowIndex -1.
            if (e.ColumnIndex == dGV_ftp.Columns["column_button"].Index && e.RowIndex >= 0)
            {
                // The suggested name is "Документ_" plus the selected row's id_gosuslug; the ?.
                // keeps a null cell from failing and leaves only the prefix.
                SaveFileDialog saveXmlFileDialog = new SaveFileDialog
                {
                    Filter = "xml файлы (*.xml)|*.xml",
                    FileName = "Документ_" + dGV_ftp.Rows[dGV_ftp.SelectedCells[0].RowIndex].Cells["id_gosuslug"].Value?.ToString()
                };
                // The save path is asked for first; cancelling ends the method before any database
                // or download work.
                if (saveXmlFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // file_id links the row to the files table; an empty value stops with a
                    // warning before any query runs.
                    string fileId = dGV_ftp.Rows[dGV_ftp.SelectedCells[0].RowIndex].Cells["file_id"].Value.ToString();
                    if (string.IsNullOrEmpty(fileId))
                    {
                        Logger.Log.Warn("Не найден ID файла");
                        MessageBox.Show(@"Не найден ID файла", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // GetFileMySql returns an empty string on any failure, a missing row included,
                    // so this one check covers both a missing file and a failed query.
                    string filePath = GetFileMySql(fileId);
                    if (string.IsNullOrEmpty(filePath))
                    {
                        MessageBox.Show(@"Файл пустой или не найден", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // The stored value goes to MyStatic.DownloadFromFtp together with the chosen
                    // local path; a false result shows an error and skips the success message.
                    if (!MyStatic.DownloadFromFtp(saveXmlFileDialog.FileName, filePath))
                    {
                        MessageBox.Show(@"Ошибка при скачивании файла", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    MessageBox.Show(@"Документ загружен", "Информация", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Runs a start-up sequence in one place: folders, logger, a settings prompt that checks
        /// only CryptoSert, connection, single-row selection, the first load and then the timer.
        /// </summary>
        private void Constructor()
        {
            FileCheck(); //папки для приема заявок и отправки решений
            Logger.InitLogger(); //запуск логгера
            Logger.Log.Info("Запуск программы v" + Application.ProductVersion);
            if (Settings.Default.CryptoSert == "")
            {
                FormSettings fs = new FormSettings();
                fs.ShowDialog();
            }
            Logger.Log.Info("Пользователь: " + Settings.Default.Executor);
            Connection.CreateConnection();
            CheckForIllegalCrossThreadCalls = false;
            dGV_ftp.MultiSelect = false;
            if (Settings.Default.TypeLoadTable == 0)
            {
                SelectMySql();
            }
            else
            {
                backgroundWorker1.RunWorkerAsync(); 
            }
            timer1.Interval = (int)Settings.Default.TimeCheckFTP;
            timer1.Start();                         
        }

        /// <summary>
        /// Opens FormApply for the selected row with the timer stopped, then starts a worker reload
        /// unless one is already running.
        /// </summary>
        private void OpenAddForm(bool applyDecision)
        {
            if (dGV_ftp.CurrentRow != null)
            {
                timer1.Stop();
                // The row index comes from the first selected cell; with full-row selection and
                // MultiSelect off, this is the selected row.
                int i = dGV_ftp.SelectedCells[0].RowIndex;
                new FormApply(dGV_ftp.Rows[i], applyDecision) { StartPosition = FormStartPosition.CenterParent }.ShowDialog();
                if (!backgroundWorker1.IsBusy)
                    backgroundWorker1.RunWorkerAsync();
                timer1.Start();
            }
        }

        private void OpenPositiveForm()
        {
            if (dGV_ftp.CurrentRow != null)
            {
                timer1.Stop();
                int i = dGV_ftp.SelectedCells[0].RowIndex;
                DataGridViewRow row = dGV_ftp.Rows[i];
                FormAnswerPositive fAPositive = new FormAnswerPositive(row) { StartPosition = FormStartPosition.CenterParent };
                // Only "ОДО" rows are asked whether the application is signed; Yes sets IsSigned
                // before the dialog opens, and No leaves the form's default.
                if (row.Cells["office_type"].Value.ToString() == "ОДО")
                {
                    if (MessageBox.Show("Заявление подписано?", "Вопрос", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        fAPositive.IsSigned = true;
                    }
                }
                fAPositive.ShowDialog();
                if (!backgroundWorker1.IsBusy)
                    backgroundWorker1.RunWorkerAsync();
                timer1.Start();
            }
        }

        private void OpenPaperForm()
        {
            if (dGV_ftp.CurrentRow != null)
            {
                timer1.Stop();
                // CurrentRow is passed as it is, while the other dialogs look the row up through
                // SelectedCells.
                new FormAnsPaper(dGV_ftp.CurrentRow) { StartPosition = FormStartPosition.CenterParent }.ShowDialog();
                if (!backgroundWorker1.IsBusy)
                    backgroundWorker1.RunWorkerAsync();
                timer1.Start();
            }
        }

        private void OpenNegativeForm()
        {
            if (dGV_ftp.CurrentRow != null)
            {
                timer1.Stop();
                int i = dGV_ftp.SelectedCells[0].RowIndex;
                FormAnswerNegative fAnsNeg = new FormAnswerNegative(
                        dGV_ftp.Rows[i]
                    )
                    {StartPosition = FormStartPosition.CenterParent};
                fAnsNeg.ShowDialog();
                // This dialog's reload follows TypeLoadTable, while FormApply, FormAnswerPositive
                // and FormAnsPaper always reload through the worker.
                if (Settings.Default.TypeLoadTable == 0)
                {
                    SelectMySql();
                }
                else
                {
                    if (!backgroundWorker1.IsBusy)
                        backgroundWorker1.RunWorkerAsync();
                }
                timer1.Start();
            }
        }

        private void OpenInfoForm()
        {
            if (dGV_ftp.CurrentRow != null)
            {
                timer1.Stop();
                // Column 0 is the hidden id column, so FormInfo gets the document id as an int; no
                // reload follows this dialog.
                new FormInfo(Convert.ToInt32(dGV_ftp[0, dGV_ftp.CurrentRow.Index].Value.ToString()))
                { StartPosition = FormStartPosition.CenterParent }.ShowDialog();
                timer1.Start();
            }
        }

        // Определяем кнопки в зависимости от выделенной строки
        private void CellMove()
        {
            // A row is handled only when it has a status value; otherwise every button, Info
            // included, is disabled and greyed.
            if (dGV_ftp.CurrentRow != null && dGV_ftp.Rows[dGV_ftp.CurrentRow.Index].Cells["status"].Value != null)
            {
                
                // The status text is lower-cased and compared with lower-case copies of the texts
                // that LoadDataGridView and LoadFromTables write.
                string currentCellValue = dGV_ftp.Rows[dGV_ftp.CurrentRow.Index].Cells["status"].Value.ToString().ToLower();
                button_Info.Enabled = true;
                button_Info.BackColor = Color.DeepSkyBlue;

                //вешаем кнопки в зависимости от имения сертификата
                if (Settings.Default.CryptoSert != string.Empty)
                {
                    // Without a certificate setting the action buttons stay disabled for every
                    // status and only Info works; with one, statuses 0 and 1 enable only accept
                    // and reject.
                    if (currentCellValue == "не принят" || currentCellValue == "ожидание приёма в работу")
                    {
                        button_add.Enabled = true;
                        button_reject.Enabled = true;
                        button_add.BackColor = Color.FromArgb(0, 192, 0); //dark green
                        button_reject.BackColor = Color.Red;

                        button_answer.Enabled = false;
                        button_negative.Enabled = false;
                        button_answer.BackColor = Color.Silver;
                        button_negative.BackColor = Color.Silver;
                    }
                    else
                    {
                        button_add.Enabled = false;
                        button_reject.Enabled = false;
                        button_add.BackColor = Color.Silver;
                        button_reject.BackColor = Color.Silver;

                        // Only the status 3 text enables the answer buttons; rows waiting for the
                        // applicant or already decided get no action.
                        if (currentCellValue == "принят на рассмотрение")
                        {
                            button_answer.Enabled = true;
                            button_negative.Enabled = true;
                            button_answer.BackColor = Color.FromArgb(0, 192, 0); 
                            button_negative.BackColor = Color.Red;
                        }
                        else
                        {
                            button_answer.Enabled = false;
                            button_negative.Enabled = false;
                            button_answer.BackColor = Color.Silver;
                            button_negative.BackColor = Color.Silver;
                        }
                    }
                }
                else
                {
                    button_add.Enabled = false;
                    button_reject.Enabled = false;
                    button_add.BackColor = Color.Silver;
                    button_reject.BackColor = Color.Silver;

                    button_answer.Enabled = false;
                    button_negative.Enabled = false;
                    button_answer.BackColor = Color.Silver;
                    button_negative.BackColor = Color.Silver;
                }
            }
            else
            {
                button_add.Enabled = false;
                button_reject.Enabled = false;
                button_add.BackColor = Color.Silver;
                button_reject.BackColor = Color.Silver;

                button_answer.Enabled = false;
                button_negative.Enabled = false;
                button_answer.BackColor = Color.Silver;
                button_negative.BackColor = Color.Silver;

                button_Info.Enabled = false;
                button_Info.BackColor = Color.Silver;
            }
        }

        //заполняем таблицу
        private void SelectMySql()
        {
            button_refresh.Enabled = false;
            button_archive.Enabled = false;
            // The dictionaries are reloaded first because LoadDataGridView reads them for office
            // name and type.
            LoadDictionary(); //создание словарей
            toolStripStatusLabel_TimeInterrogation.Text = @"Последняя проверка на новые заявления: " +
                                                          DateTime.Now.ToString("F");
            // CurrentCellAddress holds (column, row) from before the rebuild; that cell is
            // selected again afterwards if the row still exists.
            Point position = dGV_ftp.CurrentCellAddress;
            int countTable = 0;
            toolStripStatusLabel1.Text = "";
            toolStripStatusLabel2.Text = "";
            toolStripStatusLabel3.Text = "";
            // Decided documents appear only if date_ispoln is later than the day 30 days back;
            // older ones belong to the archive view.
            DateTime date = DateTime.Now.AddDays(-30);

            DataTable[] dt = new DataTable[4];
            // colors[i] matches query i: red for statuses 0 and 1, yellow for 3, a mid green for 5
            // and green for the decided statuses.
            Color[] colors = { Color.Red, Color.Yellow, Color.FromArgb(0, 192, 0), Color.Green };

            for (int i = 0; i < colors.Length; i++)
            {
                // Four queries run one after another, each limited to the offices in
                // Connection.RuleOfficeId; a cutoff in month 3 on day 5 is written as -03-05 after
                // the year.
                MySqlDataAdapter sda = new MySqlDataAdapter(
                    new[]
                            {
                            "SELECT * FROM documents WHERE (status = '0' OR status = '1') and office in (" + Connection.RuleOfficeId + ") ORDER BY date_add DESC",
                            "SELECT * FROM documents WHERE status = '3' and office in (" + Connection.RuleOfficeId + ")",
                            "SELECT * FROM documents WHERE status = '5' and office in (" + Connection.RuleOfficeId + ")",
                            "SELECT * FROM documents WHERE (status = '2' OR status = '4' OR status = '6' OR status = '7') AND office in (" + Connection.RuleOfficeId + ") AND date_ispoln > '" + date.Year + "-" + date.Month.ToString("00") + "-" + date.Day.ToString("00") + "%' ORDER BY date_add DESC "
                            }[i], Connection.Conn);

                DataTable dTable = new DataTable();

                try
                {
                    // A failed query is logged and leaves dTable empty; it still goes into dt[i],
                    // so that list shows no rows and its label keeps the empty text set above.
                    sda.Fill(dTable);
                    var count = dTable.Rows.Count;
                    countTable = countTable + count;
                    // Only the first three result sets have status labels; the fourth only adds
                    // rows.
                    switch (i)
                    {
                        case 0:
                            toolStripStatusLabel1.Text = count + @" заявок ожидает принятия";
                            toolStripStatusLabel1.BackColor = colors[i];
                            toolStripStatusLabel1.ForeColor = Color.Yellow;
                            break;
                        case 1:
                            toolStripStatusLabel2.Text = count + @" заявок ожидает решения о выдаче";
                            toolStripStatusLabel2.BackColor = Color.Gold;
                            break;
                        case 2:
                            toolStripStatusLabel3.Text = count + @" заявок ожидает заявителя";                              
                            toolStripStatusLabel3.BackColor = colors[i];
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log.Warn("Ошибка получения данных из базы: " + ex.Message);
                }               
                dt[i] = dTable;
            }

            // The grid is rebuilt only when any of the four tables differs from the ones kept in
            // _dt, so a tick with no change leaves the rows as they are.
            if (!EqualsDataTables(_dt, dt))
            {
                // The worker's reloads bind the grid, and a bound grid takes no added rows.
                dGV_ftp.DataSource = null;
                dGV_ftp.Rows.Clear();
                // The tables are added in query order, so new applications come first and decided
                // ones last.
                for (int i = 0; i < _dt.Length; i++)
                {
                    LoadDataGridView(dt[i], colors[i]);
                }
                // dt becomes the baseline for the next comparison.
                _dt = dt;
            }
            if (position.X > -1 && position.Y > -1 && position.Y < dGV_ftp.RowCount)
            {
                dGV_ftp.Rows[position.Y].Cells[position.X].Selected = true;
            }
            button_refresh.Enabled = true;
            button_archive.Enabled = true;
            // Button states are worked out again for whatever row is current after the reload.
            CellMove();
        }

        //загрузка заявлений из архива
        private void SelectMySqlArchive()
        {
            button_refresh.Enabled = false;
            button_archive.Enabled = false;
            // Resetting _dt to nulls makes the next SelectMySql comparison fail, so leaving the
            // archive rebuilds the main list instead of keeping the archive rows.
            _dt = new DataTable[4];
            LoadDictionary(); 
            toolStripStatusLabel_TimeInterrogation.Text = @"Последняя проверка на новые заявления: " +
                                                          DateTime.Now.ToString("F");
            Point position = dGV_ftp.CurrentCellAddress;
            toolStripStatusLabel1.Text = "";
            toolStripStatusLabel2.Text = "";
            toolStripStatusLabel3.Text = "";
            // The archive view is always cleared and refilled, with no comparison against the
            // previous result.
            dGV_ftp.DataSource = null;
            dGV_ftp.Rows.Clear();
            DateTime date = DateTime.Now.AddDays(-30);

            // The date test is the reverse of SelectMySql's fourth query: decided documents whose
            // date_ispoln is before the cutoff 30 days back.
            MySqlDataAdapter sda = new MySqlDataAdapter(
                "SELECT * FROM documents WHERE (status = '2' OR status = '4' OR status = '6' OR " +
                "status = '7') AND office in (" + Connection.RuleOfficeId + ") AND date_ispoln < '" +
                        date.Year + "-" + date.Month.ToString("00") + "-" + date.Day.ToString("00") +
                        "%' ORDER BY date_add DESC", Connection.Conn);
            DataTable dTable = new DataTable();

            try
            {               
                sda.Fill(dTable);
                // Every archive row gets the green status colour.
                LoadDataGridView(dTable, Color.Green);
            }
            catch (MySqlException ex)
            {
                Logger.Log.Warn("Ошибка получения данных из базы: " + ex.Message);
            }               
            

            if (position.X > -1 && position.Y > -1 && position.Y < dGV_ftp.RowCount)
            {
                dGV_ftp.Rows[position.Y].Cells[position.X].Selected = true;
            }
            button_refresh.Enabled = true;
            button_archive.Enabled = true;
            CellMove();
        }

        //получение дополнительного условия для запроса
        private string GetCondition()
        {
            // A hidden panel means no filter, even if the boxes still hold text.
            if (!panel_search.Visible)
                return "";
            string result = "";
            // Both inputs pass through MySqlHelper.EscapeString before they are put in quotes; the
            // name matches anywhere in fio or childname.
            if(tB_idGosuslug.Text != "")
            {
                result = result + "id_uslugi = '" + MySqlHelper.EscapeString(tB_idGosuslug.Text) + "'";
            }
            if (tB_name.Text != "")
            {
                string name = MySqlHelper.EscapeString(tB_name.Text);
                result = result + CheckToAnd(result) + "(fio like '%" + name + "%' OR " +
                         "childname like '%" + name + "%')";
            }
            // The finished condition gets a leading " and " so it can follow the status and office
            // tests; for id 123 and name Ann it is " and id_uslugi = '123' and (fio like '%Ann%'
            // OR childname like '%Ann%')".
            if(result != "")
            {
                result = CheckToAnd(result) + result;
            }
            // Only LoadFromDb and LoadFromDbArchive append this result; the synchronous loads do
            // not call it.
            return result;
        }

        //проверка строки перед присоединением к ней and
        private string CheckToAnd(string condition)
        {
            // Returns the joiner only when a clause already comes before it, so the first clause
            // gets no leading and.
            if (condition != string.Empty)
            {
                return " and ";
            }
            return "";
        }

        //проверка строки перед присоединением к ней or
        private string CheckToOr(string condition)
        {
            // Same rule as CheckToAnd, with " or " as the joiner.
            if (condition != string.Empty)
            {
                return " or ";
            }
            return "";
        }

        //загрузка данных из таблицы в dataGridView
        private void LoadDataGridView(DataTable dt, Color color)
        {
            // Appends one grid row per table row, so the grid must not be data-bound; SelectMySql
            // and SelectMySqlArchive clear DataSource before calling it.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataGridViewRow row = dGV_ftp.Rows[dGV_ftp.Rows.Add()];
                int year = Convert.ToDateTime(dt.Rows[i]["date_add"]).Year;
                row.Cells["id"].Value = dt.Rows[i]["id"].ToString();
                // numId joins the year of date_add with the id, so id 57 added in year Y shows as
                // "Y.57"; dGV_ftp_SortCompare sorts it by year first and then by id.
                row.Cells["numId"].Value = year + "." + Convert.ToInt32(dt.Rows[i]["id"]);
                row.Cells["FIO"].Value = dt.Rows[i]["fio"].ToString();
                row.Cells["childname"].Value = dt.Rows[i]["childname"].ToString();
                // The date cell stays empty when date_add does not parse.
                if (DateTime.TryParse(dt.Rows[i]["date_add"].ToString(), out DateTime d))
                {
                    row.Cells["date"].Value = d.ToShortDateString();
                }
                // Status codes 0 to 7 become display text; any other code leaves the cell null,
                // which CellMove treats like no row.
                switch (dt.Rows[i]["status"].ToString())
                {
                    case "0":
                        row.Cells["status"].Value = "Не принят";
                        break;
                    case "1":
                        row.Cells["status"].Value = "Ожидание приёма в работу";
                        break;
                    case "2":
                        row.Cells["status"].Value = "Отказано в приёме документа";
                        break;
                    case "3":
                        row.Cells["status"].Value = "Принят на рассмотрение";
                        break;
                    case "4":
                        row.Cells["status"].Value = "Отказано в приёме в МОУ/ДОУ";
                        break;
                    case "5":
                        row.Cells["status"].Value = "Ожидает заявителя";
                        break;
                    case "6":
                        row.Cells["status"].Value = "Принят в МОУ/ДОУ";
                        break;
                    case "7":
                        row.Cells["status"].Value = "Отправлен в архив";
                        break;
                }
                row.Cells["status"].Style.BackColor = color;
                // Days left is the whole days to date_ispoln plus one, and only for statuses 0, 1
                // and 3: a due time 3 days 5 hours ahead shows 4, while 20 hours ahead gives Days
                // 0 and shows "0", as any past date does.
                TimeSpan ts = Convert.ToDateTime(dt.Rows[i]["date_ispoln"]).Subtract(DateTime.Now); // получение оставшихся дней
                if (ts.Days > 0)
                {
                    if (dt.Rows[i]["status"].ToString().ToLower() == "0" || dt.Rows[i]["status"].ToString().ToLower() == "3"
                        || dt.Rows[i]["status"].ToString().ToLower() == "1")
                    {
                        row.Cells["days_left"].Value = ts.Days + 1;
                    }
                    else
                    {
                        row.Cells["days_left"].Value = "0";
                    }
                }
                else
                {
                    row.Cells["days_left"].Value = "0";
                }
                row.Cells["date_ispoln"].Value = dt.Rows[i]["date_ispoln"].ToString();
                row.Cells["id_gosuslug"].Value = dt.Rows[i]["id_uslugi"].ToString();
                row.Cells["name_usl"].Value = dt.Rows[i]["name_usl"].ToString();
                row.Cells["region"].Value = dt.Rows[i]["region"].ToString();
                // An empty or "0" office leaves the office cell blank; otherwise the name comes
                // from OfficeDictionary, or the raw id while that dictionary is empty.
                if (!string.IsNullOrEmpty(dt.Rows[i]["office"].ToString()))
                {
                    if (dt.Rows[i]["office"].ToString() != "0")
                    {
                        row.Cells["office"].Value = OfficeDictionary.Count != 0 ? OfficeDictionary[Convert.ToInt32(dt.Rows[i]["office"].ToString())] : dt.Rows[i]["office"].ToString();
                    }
                }
                int.TryParse(dt.Rows[i]["office"].ToString(), out int officeId);
                // An office missing from the dictionary gets "", as the worker's DBNull shows.
                row.Cells["office_type"].Value = OfficeTypeDictionary.ContainsKey(officeId) ? OfficeTypeDictionary[officeId] : "";
                row.Cells["service_id"].Value = dt.Rows[i]["service_id"].ToString();
                row.Cells["file_id"].Value = dt.Rows[i]["file_id"].ToString();
                dGV_ftp.Rows[dGV_ftp.RowCount - 1].Cells["column_button"].Value = "Скачать";
            }
        }

        #region Функции работы с базой данных


        //загрузка словаря
        private void LoadDictionary()
        {
            // Both dictionaries are emptied first, so a failed query leaves them empty and rows
            // fall back to raw office ids and empty types.
            OfficeTypeDictionary?.Clear();
            OfficeDictionary?.Clear();
            // One query over the office table fills both maps from its id, type and name columns.
            MySqlDataAdapter sda = new MySqlDataAdapter("SELECT * FROM office;", Connection.Conn);
            DataTable dTable = new DataTable();
            try
            {
                sda.Fill(dTable);
                if (dTable.Rows.Count > 0)
                {
                    foreach (DataRow row in dTable.Rows)
                    {
                        // A repeated id makes Add throw, and the empty catch swallows it; the maps
                        // keep only what was added before that row, and OfficeDictionary stays
                        // empty if the throw comes in this first loop.
                        OfficeTypeDictionary.Add(Convert.ToInt32(row["id"].ToString()), row["type"].ToString());
                    }
                }

                if (dTable.Rows.Count > 0)
                {
                    foreach (DataRow row in dTable.Rows)
                    {
                        OfficeDictionary.Add(Convert.ToInt32(row["id"].ToString()), row["name"].ToString());
                    }
                }
            }
            catch (Exception)
            {
            }           
        }

        //получение файла из базы данных
        private string GetFileMySql(string fileId)
        {
            // A separate connection is opened from the Connection.Conn string; once the query
            // runs, finally closes it whatever the outcome.
            MySqlConnection mConn = new MySqlConnection(Connection.Conn);
            mConn.Open();
            MySqlCommand mCommand = mConn.CreateCommand();
            mCommand.CommandText = @"SELECT file FROM files WHERE id = @id";
            // The id is bound as a parameter, not joined into the SQL text.
            mCommand.Parameters.AddWithValue("@id", fileId);
            try
            {
                // ExecuteScalar gives null when no row matches, so ToString throws and the catch
                // returns an empty string; a NULL file value comes back as DBNull, whose text is
                // also empty.
                return mCommand.ExecuteScalar().ToString();
            }
            catch (Exception e)
            {
                Logger.Log.Warn("При получении файла из базы данных возникла следующая ошибка: " + e.Message);
                return string.Empty;
            }
            finally
            {
                mConn.Close();
            }
        }
        #endregion

        #region Проверка таблицы

        //проверка и создание папок для приёма и отправки документов
        private void FileCheck()
        {
            // Creates three folders relative to the working directory; any failure shows one
            // message and skips the folders not yet created.
            try
            {
                if (!Directory.Exists("Принятые заявки"))
                {
                    Directory.CreateDirectory("Принятые заявки");
                }
                if (!Directory.Exists("Принятые решения"))
                {
                    Directory.CreateDirectory("Принятые решения");
                }
                //папка для временных файлов
                if (!Directory.Exists("temp"))
                {
                    Directory.CreateDirectory("temp");
                }
            }
            catch
            {
                MessageBox.Show("Произошла ошибка при создании папки для документов");
            }
        }

        //метод сортировки таблицы
        private void dGV_ftp_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Column 0 is the hidden id column; when both values parse as int they compare as
            // numbers, so 9 sorts before 10, otherwise Handled stays false and the grid uses its
            // default comparison.
            if (e.Column.Index == 0)
            {
                int val1;
                if (!int.TryParse(e.CellValue1.ToString(), out val1))
                {
                    return;
                }

                int val2;
                if (!int.TryParse(e.CellValue2.ToString(), out val2))
                {
                    return;
                }

                if (val1 > val2)
                {
                    e.SortResult = 1;
                }
                else
                {
                    if (val1 < val2)
                    {
                        e.SortResult = -1;
                    }
                    else
                    {
                        e.SortResult = 0;
                    }
                }
                e.Handled = true;
            }

            // numId values compare by the number before the dot and then by the number after it,
            // so 1.9 comes before 1.10, an order that text comparison would reverse.
            if (e.Column.Name == "numId")
            {
                if (e.CellValue1 == null || e.CellValue2 == null)
                {
                    return;
                }

                int val1, val2;
                string value1 = e.CellValue1.ToString();
                string value2 = e.CellValue2.ToString();

                //если нет точки, то сортируем по целым числам на первых ячейках
                if (value1.IndexOf('.') == -1 || value2.IndexOf('.') == -1)
                {
                    // If either value has no dot, both must parse whole as integers, or the grid's
                    // default comparison is used.
                    if (!int.TryParse(value1, out val1))
                    {
                        return;
                    }
                    if (!int.TryParse(value2, out val2))
                    {
                        return;
                    }
                    Grid_SortInt(e, val1, val2);
                    e.Handled = true;
                    return;
                }

                if (!int.TryParse(value1.Substring(0, value1.IndexOf('.')), out val1))
                {
                    return;
                }
                if (!int.TryParse(value2.Substring(0, value2.IndexOf('.')), out val2))
                {
                    return;
                }
                if (val1 > val2)
                {
                    e.SortResult = 1;
                }
                else
                {
                    if (val1 < val2)
                    {
                        e.SortResult = -1;
                    }
                    else
                    {
                        // Equal prefixes fall back to the numbers after the dot.
                        int id1 = Convert.ToInt32(value1.Substring(value1.IndexOf('.') + 1));
                        int id2 = Convert.ToInt32(value2.Substring(value2.IndexOf('.') + 1));
                        Grid_SortInt(e, id1, id2);
                    }
                }

                e.Handled = true;
            }
        }

        //сортировка по целочисленному значению
        private void Grid_SortInt(DataGridViewSortCompareEventArgs e, int val1, int val2)
        {
            // Sets -1, 0 or 1 like an ordinary comparer; the caller sets Handled.
            if (val1 > val2)
            {
                e.SortResult = 1;
            }
            else if (val1 < val2)
            {
                e.SortResult = -1;
            }
            else
            {
                e.SortResult = 0;
            }
        }


        //сравнение двух массивов с таблицами
        private static bool EqualsDataTables(DataTable[] dt1, DataTable[] dt2)
        {
            // Arrays of different length never match; otherwise every pair at the same index must
            // pass AreTablesTheSame, and a null table fails, so the all-null start value of _dt
            // always differs.
            if (dt1.Length != dt2.Length)
            {
                return false;
            }

            return !dt1.Where((t, i) => !AreTablesTheSame(t, dt2[i])).Any();
        }


        //сравнение двух таблиц
        public static bool AreTablesTheSame(DataTable tbl1, DataTable tbl2)
        {
            // A null on either side counts as different, which forces the first bind in
            // RunWorkerCompleted while _dtMain_old is still null.
            if (tbl1 == null || tbl2 == null)
            {
                return false;
            }

            // Row and column counts must match before the values are compared row by row with
            // object.Equals.
            if ((tbl1.Rows.Count != tbl2.Rows.Count) || (tbl1.Columns.Count != tbl2.Columns.Count))
            {
                return false;
            }

            for (int i = 0; i < tbl1.Rows.Count; i++)
            {
                // The loop stops before the last column, so values there never count; in tables
                // from GetDataTable that column is column_button.
                for (int c = 0; c < tbl1.Columns.Count - 1; c++)
                {
                    if (!Equals(tbl1.Rows[i][c], tbl2.Rows[i][c]))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion
        #endregion

        #region background
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // The counts are zeroed before the query, so a failed load reports 0 on the status
            // labels.
            _count1 = 0;
            _count2 = 0;
            // DoWork runs on a thread-pool thread; the flag set by button_archive_Click decides
            // which query builds _dtMain.
            if (!_isArchive)
            {
                LoadFromDb();
            }
            else
            {
                LoadFromDbArchive();
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // RunWorkerCompleted runs on the UI thread and moves what DoWork left in the fields
            // onto the labels and the grid, keeping the current cell address to select it again.
            Point position = dGV_ftp.CurrentCellAddress;

            toolStripStatusLabel_TimeInterrogation.Text = @"Последняя проверка на новые заявления: " + DateTime.Now.ToString("F");

            // The third status label is not updated on this path.
            toolStripStatusLabel1.Text = _count1 + @" заявок ожидает принятия";
            toolStripStatusLabel1.BackColor = Color.Red;
            toolStripStatusLabel1.ForeColor = Color.Yellow;

            toolStripStatusLabel2.Text = _count2 + @" заявок ожидает решения о выдаче";
            toolStripStatusLabel2.BackColor = Color.Gold;

            // The grid is rebound only when the new table differs from the bound copy;
            // _dtMain_old's rows are cleared and a fresh copy of _dtMain becomes the DataSource.
            if (!AreTablesTheSame(_dtMain, _dtMain_old))
            {
                _dtMain_old?.Rows.Clear();
                _dtMain_old = _dtMain.Copy();
                dGV_ftp.DataSource = _dtMain_old;
                // The built table has no text for column_button, so each bound row's button label
                // is written after binding.
                for (int i = 0; i < _dtMain_old.Rows.Count; i++)
                {
                    dGV_ftp.Rows[i].Cells["column_button"].Value = "Скачать";
                }
            }

            // Same reselection rule as in SelectMySql: the old cell is selected only if its row
            // index still exists.
            if (position.X > -1 && position.Y > -1 && position.Y < dGV_ftp.RowCount)
            {
                dGV_ftp.Rows[position.Y].Cells[position.X].Selected = true;
            }

            // With no rows, CellMove runs here and, finding no current row, disables every button.
            if (_dtMain.Rows.Count == 0)
            {
                CellMove();
            }
        }

        private void LoadFromDb()
        {
            // A RuleOfficeId of "0" drops the office filter on this path, while SelectMySql always
            // filters by office.
            string officeCondition = Connection.RuleOfficeId == "0" ? "" : " AND office in (" + Connection.RuleOfficeId + ")";
            string search = GetCondition();
            DateTime date = DateTime.Now.AddDays(-30);
            // The cutoff clause carries its own ORDER BY, so it has to stay last in the fourth
            // query.
            string dateCondition = " AND date_ispoln > '" + date.Year + "-" + date.Month.ToString("00") + "-" +
                                date.Day.ToString("00") + "' ORDER BY date_add DESC";
            // Four SELECTs go in one command separated by semicolons, so Fill puts them in
            // ds.Tables[0] to [3] in this order; the search condition is added to each.
            string sqlCommand =
                "SELECT * FROM documents WHERE (status = '0' OR status = '1')" + officeCondition + search +
                "ORDER BY date_add DESC; " +
                "SELECT * FROM documents WHERE status = '3'" + officeCondition + search + "; " +
                "SELECT * FROM documents WHERE status = '5'" + officeCondition + search + "; " +
                "SELECT * FROM documents WHERE (status = '2' OR status = '4' OR status = '6' OR status = '7')" +
                officeCondition + search + dateCondition;
            MySqlDataAdapter sda = new MySqlDataAdapter(sqlCommand, Connection.Conn);
            DataSet ds = new DataSet();
            try
            {
                sda.Fill(ds);
                // Only the first two result sets are counted: statuses 0 and 1, then status 3.
                _count1 = ds.Tables[0].Rows.Count;
                _count2 = ds.Tables[1].Rows.Count;              
                _dtMain = new DataTable();
                // LoadFromTables starts from a fresh table on each call and reads every table in
                // ds, so the result holds each source row once however often the loop calls it.
                for (int i = 0; i < ds.Tables.Count; i++)
                {
                    LoadFromTables(ds);
                }
            }
            catch (Exception ex)
            {
                // As in SelectMySql, a failed query shows an empty list instead of the old rows.
                _dtMain = new DataTable();
                Logger.Log.Warn("Ошибка получения данных из базы: " + ex.Message);
            }
        }

        private void LoadFromDbArchive()
        {
            // Same office rule as LoadFromDb; the search condition applies here too, and the date
            // test is reversed to keep decided documents due before the cutoff.
            string officeCondition = Connection.RuleOfficeId == "0" ? "" : " AND office in (" + Connection.RuleOfficeId + ")";
            DateTime date = DateTime.Now.AddDays(-30);
            MySqlDataAdapter sda = new MySqlDataAdapter(
                "SELECT * FROM documents WHERE (status = '2' OR status = '4' OR status = '6' OR " +
                "status = '7')" + officeCondition + GetCondition() + "AND date_ispoln < '" +
                date.Year + "-" + date.Month.ToString("00") + "-" + date.Day.ToString("00") +
                "%' ORDER BY date_add DESC", Connection.Conn);
            DataSet ds = new DataSet();
            try
            {
                sda.Fill(ds);
                _dtMain = new DataTable();
                for (int i = 0; i < ds.Tables.Count; i++)
                {
                    LoadFromTables(ds);
                }
            }
            catch (Exception ex)
            {
                // As in SelectMySql, a failed query shows an empty list instead of the old rows.
                _dtMain = new DataTable();
                Logger.Log.Warn("Ошибка получения данных из базы: " + ex.Message);
            }
        }

        private void LoadFromTables(DataSet ds)
        {
            // The table's columns come from the grid's columns, so every grid column has a field
            // of the same name to bind to.
            _dtMain = GetDataTable();
            // The dictionaries are reloaded for each build, on the worker thread.
            LoadDictionary();
            // Result sets are appended in order, so with LoadFromDb's query the list runs statuses
            // 0 and 1, then 3, then 5, then the decided ones.
            for (int dsIndex = 0; dsIndex < ds.Tables.Count; dsIndex++)
            {
                DataTable dt = ds.Tables[dsIndex];

                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    DataRow row = _dtMain.NewRow();
                    int year = Convert.ToDateTime(dt.Rows[j]["date_add"]).Year;
                    row["id"] = dt.Rows[j]["id"].ToString();
                    // numId is built as in LoadDataGridView: the year of date_add, a dot, then the
                    // id.
                    row["numId"] = year + "." + Convert.ToInt32(dt.Rows[j]["id"]);
                    row["FIO"] = dt.Rows[j]["fio"].ToString();
                    row["childname"] = dt.Rows[j]["childname"].ToString();
                    if (DateTime.TryParse(dt.Rows[j]["date_add"].ToString(), out DateTime d))
                    {
                        row["date"] = d.ToShortDateString();
                    }
                    // Codes 0, 1 and 3 map to the same texts as in LoadDataGridView, which
                    // CellMove relies on.
                    switch (dt.Rows[j]["status"].ToString())
                    {
                        case "0":
                            row["status"] = "Не принят";
                            break;
                        case "1":
                            row["status"] = "Ожидание приёма в работу";
                            break;
                        case "2":
                            row["status"] = "Отказано в приёме документа";
                            break;
                        case "3":
                            row["status"] = "Принят на рассмотрение";
                            break;
                        case "4":
                            row["status"] = "Отказано в оказании услуги";
                            break;
                        case "5":
                            row["status"] = "Ожидает заявителя";
                            break;
                        case "6":
                            row["status"] = "Услуга оказана";
                            break;
                        case "7":
                            row["status"] = "Отправлен в архив";
                            break;
                    }
                    // Days left here is ts.Days with no extra day added: a due time 3 days 5 hours
                    // ahead shows 3, and statuses other than 0, 1 and 3 show "0".
                    TimeSpan ts = Convert.ToDateTime(dt.Rows[j]["date_ispoln"]).Subtract(DateTime.Now); // получение оставшихся дней
                    if (ts.Days > 0)
                    {
                        if (dt.Rows[j]["status"].ToString().ToLower() == "0" || dt.Rows[j]["status"].ToString().ToLower() == "3"
                            || dt.Rows[j]["status"].ToString().ToLower() == "1")
                        {
                            row["days_left"] = ts.Days;
                        }
                        else
                        {
                            row["days_left"] = "0";
                        }
                    }
                    else
                    {
                        row["days_left"] = "0";
                    }
                    row["date_ispoln"] = dt.Rows[j]["date_ispoln"].ToString();
                    row["id_gosuslug"] = dt.Rows[j]["id_uslugi"].ToString();
                    row["name_usl"] = dt.Rows[j]["name_usl"].ToString();
                    row["region"] = dt.Rows[j]["region"].ToString();
                    
                    // officeId stays 0 when office is not a number; office_type is then set only if
                    // the dictionary has key 0.
                    int.TryParse(dt.Rows[j]["office"].ToString(), out int officeId);
                    if (!string.IsNullOrEmpty(dt.Rows[j]["office"].ToString()))
                    {
                        if (dt.Rows[j]["office"].ToString() != "0")
                        {
                            // The office name lookup follows the same rule as in LoadDataGridView;
                            // a blank or "0" office leaves the field DBNull.
                            row["office"] = OfficeDictionary.Count != 0
                                ? OfficeDictionary[Convert.ToInt32(dt.Rows[j]["office"].ToString())]
                                : dt.Rows[j]["office"].ToString();
                        }
                    }

                    if (OfficeTypeDictionary.ContainsKey(officeId))
                        row["office_type"] = OfficeTypeDictionary[officeId];
                    row["service_id"] = dt.Rows[j]["service_id"].ToString();
                    row["file_id"] = dt.Rows[j]["file_id"].ToString();
                    _dtMain.Rows.Add(row);
                }
            }
        }

        private DataTable GetDataTable()
        {
            DataTable result = new DataTable();
            // Columns follow the grid's order, ending with column_button, and each grid column's
            // DataPropertyName is set to its own name so binding fills it from the field of the
            // same name.
            foreach (DataGridViewColumn column in dGV_ftp.Columns)
            {
                result.Columns.Add(column.Name);
                dGV_ftp.Columns[column.Name].DataPropertyName = column.Name;
            }          
            // Only date is typed, as DateTime; every other column holds text.
            result.Columns["date"].DataType = typeof(DateTime);
            return result;
        }

        private void dGV_ftp_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Runs as cells are formatted, in either load mode, and colours the status cell from
            // its text, so the colour follows the text whatever LoadDataGridView assigned.
            DataGridViewRow row = dGV_ftp.Rows[e.RowIndex];
            if (row.Cells["status"].Value != null)
            {
                row.Cells["status"].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // Texts for statuses 0 and 1 turn red, status 3 yellow, and any other status
                // green.
                switch (row.Cells["status"].Value.ToString())
                {                    
                    case "Не принят":
                    case "Ожидание приёма в работу":
                        row.Cells["status"].Style.BackColor = Color.Red;                        
                        break;
                    case "Принят на рассмотрение":
                        row.Cells["status"].Style.BackColor = Color.Yellow;                        
                        break;
                    default:
                        row.Cells["status"].Style.BackColor = Color.Green;                        
                        break;
                }
            }
        }
        #endregion

        #region проверка обновления
        private void button_update_Click(object sender, EventArgs e)
        {
            CheckUpdate(true);
        }

        public static string GET(string url)
        {
            try
            {
                // Any failure, a non-success HTTP status included, returns the literal "Error
                // zapros" instead of throwing.
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                WebResponse resp = req.GetResponse();
                StreamReader sr = new StreamReader(resp.GetResponseStream());
                string results = sr.ReadToEnd();
                sr.Close();
                return results;
            }
            catch
            {
                return "Error zapros";
            }
        }

        private void CheckUpdate(bool search)
        {
            try
            {
                // The protocol setting applies to the whole process and is set before both
                // requests.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                // UpdateServer is used as a prefix, so it must end where a file name can follow
                // directly.
                string update = GET(Settings.Default.UpdateServer + "criticalornot.txt");
                // An unreachable server makes GET return its error text, which System.Version
                // cannot parse, so the exception goes to the catch below.
                System.Version serverVersion = new System.Version(GET(Settings.Default.UpdateServer + "version.txt"));
                System.Version curVersion = new System.Version(Application.ProductVersion);
                // Versions compare part by part as numbers, so 1.2.10 is newer than 1.2.9.
                if (serverVersion > curVersion)
                {
                    // The flag file must read exactly "false" or "true"; any other text, and every
                    // silent check, only changes the update button's icon.
                    if (update.Equals("false") && search)
                    {                        
                        FormNewVersion fn = new FormNewVersion(serverVersion.ToString()) { Owner = this };
                        fn.ShowDialog();
                    }                    
                    else if (update.Equals("true") && search)
                    {                        
                        FormNewVersionCritical fn = new FormNewVersionCritical(serverVersion.ToString()) { Owner = this };                      
                        fn.ShowDialog();
                    }
                    else
                    {
                        ChangeNewImage(); //меняем иконку
                    }
                        
                }
                else
                {
                    if (search) //если поиск был запущен с самой программы. то выводить окно
                    {
                        MessageBox.Show(@"Новая версия не найдена");
                    }                       
                }
            }
            catch
            {
                if (search) //если проверка была запущена с самой программы, то выводить окно ниже
                {
                    MessageBox.Show(@"Сервер обновлений временно недоступен");
                }                    
            }
        }

        private void ChangeNewImage()
        {
            // Marks the update button with a tooltip and a new image instead of opening a dialog.
            toolTip1.SetToolTip(button_update, "Доступна новая версия программы!");
            button_update.BackgroundImage = Resources.new_updates;           
        }

        #endregion

        #region Designer generated code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dGV_ftp;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button button_settings;
        private EnhancedGlassButton.GlassButton button_reject;
        private EnhancedGlassButton.GlassButton button_add;
        private EnhancedGlassButton.GlassButton button_answer;
        private EnhancedGlassButton.GlassButton button_negative;
        private System.Windows.Forms.Button button_refresh;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_SpaceFilling;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_TimeInterrogation;
        private EnhancedGlassButton.GlassButton button_Info;
        private EnhancedGlassButton.GlassButton button_archive;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel_search;
        private System.Windows.Forms.TextBox tB_idGosuslug;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Shared by every reload path; callers check IsBusy first because RunWorkerAsync throws
        /// while a run is still in progress.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button button_update;
        private System.Windows.Forms.Button button_filter;
        private EnhancedGlassButton.GlassButton button_searchReset;
        private System.Windows.Forms.TextBox tB_name;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn numId;
        private System.Windows.Forms.DataGridViewTextBoxColumn FIO;
        private System.Windows.Forms.DataGridViewTextBoxColumn childname;
        private System.Windows.Forms.DataGridViewTextBoxColumn date;
        private System.Windows.Forms.DataGridViewTextBoxColumn status;
        private System.Windows.Forms.DataGridViewTextBoxColumn days_left;
        private System.Windows.Forms.DataGridViewTextBoxColumn file_path;
        private System.Windows.Forms.DataGridViewTextBoxColumn date_ispoln;
        private System.Windows.Forms.DataGridViewTextBoxColumn id_gosuslug;
        private System.Windows.Forms.DataGridViewTextBoxColumn service_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn region;
        private System.Windows.Forms.DataGridViewTextBoxColumn office;
        private System.Windows.Forms.DataGridViewTextBoxColumn office_type;
        private System.Windows.Forms.DataGridViewTextBoxColumn name_usl;
        private System.Windows.Forms.DataGridViewTextBoxColumn file_id;
        private System.Windows.Forms.DataGridViewButtonColumn column_button;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the grid's column order set here is the order GetDataTable copies, with
        /// id at index 0 and column_button last, and tB_name shares tB_idGosuslug's KeyDown
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.dGV_ftp = new System.Windows.Forms.DataGridView();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.numId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FIO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.childname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.days_left = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.file_path = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.date_ispoln = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id_gosuslug = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.service_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.region = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.office = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.office_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.name_usl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.file_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column_button = new System.Windows.Forms.DataGridViewButtonColumn();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.button_reject = new EnhancedGlassButton.GlassButton();
            this.button_add = new EnhancedGlassButton.GlassButton();
            this.button_answer = new EnhancedGlassButton.GlassButton();
            this.button_negative = new EnhancedGlassButton.GlassButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_SpaceFilling = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_TimeInterrogation = new System.Windows.Forms.ToolStripStatusLabel();
            this.button_Info = new EnhancedGlassButton.GlassButton();
            this.button_archive = new EnhancedGlassButton.GlassButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button_filter = new System.Windows.Forms.Button();
            this.button_update = new System.Windows.Forms.Button();
            this.button_settings = new System.Windows.Forms.Button();
            this.button_refresh = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel_search = new System.Windows.Forms.Panel();
            this.button_searchReset = new EnhancedGlassButton.GlassButton();
            this.tB_name = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tB_idGosuslug = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_ftp)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel_search.SuspendLayout();
            this.SuspendLayout();
            // 
            // dGV_ftp
            // 
            this.dGV_ftp.AllowUserToAddRows = false;
            this.dGV_ftp.AllowUserToDeleteRows = false;
            this.dGV_ftp.AllowUserToResizeRows = false;
            this.dGV_ftp.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_ftp.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.id,
            this.numId,
            this.FIO,
            this.childname,
            this.date,
            this.status,
            this.days_left,
            this.file_path,
            this.date_ispoln,
            this.id_gosuslug,
            this.service_id,
            this.region,
            this.office,
            this.office_type,
            this.name_usl,
            this.file_id,
            this.column_button});
            this.dGV_ftp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGV_ftp.Location = new System.Drawing.Point(8, 40);
            this.dGV_ftp.MultiSelect = false;
            this.dGV_ftp.Name = "dGV_ftp";
            this.dGV_ftp.ReadOnly = true;
            this.dGV_ftp.RowHeadersVisible = false;
            this.dGV_ftp.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGV_ftp.Size = new System.Drawing.Size(1268, 501);
            this.dGV_ftp.TabIndex = 2;
            this.dGV_ftp.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGV_ftp_CellContentClick);
            this.dGV_ftp.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGV_ftp_CellDoubleClick);
            this.dGV_ftp.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGV_ftp_CellEnter);
            this.dGV_ftp.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dGV_ftp_CellFormatting);
            this.dGV_ftp.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dGV_ftp_SortCompare);
            // 
            // id
            // 
            this.id.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.id.HeaderText = "ID";
            this.id.Name = "id";
            this.id.ReadOnly = true;
            this.id.Visible = false;
            // 
            // numId
            // 
            this.numId.HeaderText = "№ п/п";
            this.numId.Name = "numId";
            this.numId.ReadOnly = true;
            // 
            // FIO
            // 
            this.FIO.HeaderText = "ФИО заявителя";
            this.FIO.Name = "FIO";
            this.FIO.ReadOnly = true;
            this.FIO.Width = 105;
            // 
            // childname
            // 
            this.childname.HeaderText = "ФИО ребёнка";
            this.childname.Name = "childname";
            this.childname.ReadOnly = true;
            this.childname.Width = 96;
            // 
            // date
            // 
            this.date.HeaderText = "Дата";
            this.date.Name = "date";
            this.date.ReadOnly = true;
            // 
            // status
            // 
            this.status.HeaderText = "Статус";
            this.status.Name = "status";
            this.status.ReadOnly = true;
            this.status.Width = 66;
            // 
            // days_left
            // 
            this.days_left.HeaderText = "Осталось дней";
            this.days_left.Name = "days_left";
            this.days_left.ReadOnly = true;
            // 
            // file_path
            // 
            this.file_path.HeaderText = "Путь документа";
            this.file_path.Name = "file_path";
            this.file_path.ReadOnly = true;
            this.file_path.Visible = false;
            // 
            // date_ispoln
            // 
            this.date_ispoln.HeaderText = "Дата исполнения";
            this.date_ispoln.Name = "date_ispoln";
            this.date_ispoln.ReadOnly = true;
            this.date_ispoln.Visible = false;
            // 
            // id_gosuslug
            // 
            this.id_gosuslug.HeaderText = "ID госуслуг";
            this.id_gosuslug.Name = "id_gosuslug";
            this.id_gosuslug.ReadOnly = true;
            // 
            // service_id
            // 
            this.service_id.HeaderText = "service_id";
            this.service_id.Name = "service_id";
            this.service_id.ReadOnly = true;
            this.service_id.Visible = false;
            // 
            // region
            // 
            this.region.HeaderText = "Город";
            this.region.Name = "region";
            this.region.ReadOnly = true;
            this.region.Width = 62;
            // 
            // office
            // 
            this.office.HeaderText = "Учреждение";
            this.office.Name = "office";
            this.office.ReadOnly = true;
            this.office.Width = 95;
            // 
            // office_type
            // 
            this.office_type.HeaderText = "тип учреждения";
            this.office_type.Name = "office_type";
            this.office_type.ReadOnly = true;
            this.office_type.Visible = false;
            // 
            // name_usl
            // 
            this.name_usl.HeaderText = "Название услуг";
            this.name_usl.Name = "name_usl";
            this.name_usl.ReadOnly = true;
            this.name_usl.Width = 341;
            // 
            // file_id
            // 
            this.file_id.HeaderText = "ID файла";
            this.file_id.Name = "file_id";
            this.file_id.ReadOnly = true;
            this.file_id.Visible = false;
            // 
            // column_button
            // 
            this.column_button.HeaderText = "Просмотр";
            this.column_button.Name = "column_button";
            this.column_button.ReadOnly = true;
            this.column_button.Text = "Скачать";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // button_reject
            // 
            this.button_reject.BackColor = System.Drawing.Color.Red;
            this.button_reject.ForeColor = System.Drawing.Color.Black;
            this.button_reject.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.button_reject.Location = new System.Drawing.Point(165, 7);
            this.button_reject.Name = "button_reject";
            this.button_reject.Size = new System.Drawing.Size(153, 45);
            this.button_reject.TabIndex = 6;
            this.button_reject.Text = "Отказать в рассмотрении";
            this.button_reject.Click += new System.EventHandler(this.button_reject_Click);
            // 
            // button_add
            // 
            this.button_add.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.button_add.ForeColor = System.Drawing.Color.Black;
            this.button_add.GlowColor = System.Drawing.Color.Green;
            this.button_add.Location = new System.Drawing.Point(12, 7);
            this.button_add.Name = "button_add";
            this.button_add.Size = new System.Drawing.Size(128, 45);
            this.button_add.TabIndex = 7;
            this.button_add.Text = "Принять заявку";
            this.button_add.Click += new System.EventHandler(this.button_add_Click);
            // 
            // button_answer
            // 
            this.button_answer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.button_answer.ForeColor = System.Drawing.Color.Black;
            this.button_answer.GlowColor = System.Drawing.Color.Green;
            this.button_answer.Location = new System.Drawing.Point(476, 7);
            this.button_answer.Name = "button_answer";
            this.button_answer.Size = new System.Drawing.Size(149, 45);
            this.button_answer.TabIndex = 8;
            this.button_answer.Text = "Оказать услугу";
            this.button_answer.Click += new System.EventHandler(this.button_answer_Click);
            // 
            // button_negative
            // 
            this.button_negative.BackColor = System.Drawing.Color.Red;
            this.button_negative.ForeColor = System.Drawing.Color.Black;
            this.button_negative.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.button_negative.Location = new System.Drawing.Point(651, 7);
            this.button_negative.Name = "button_negative";
            this.button_negative.Size = new System.Drawing.Size(153, 45);
            this.button_negative.TabIndex = 9;
            this.button_negative.Text = "Отказать в оказании услуги";
            this.button_negative.Click += new System.EventHandler(this.button_negative_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabel_SpaceFilling,
            this.toolStripStatusLabel_TimeInterrogation});
            this.statusStrip1.Location = new System.Drawing.Point(0, 600);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1284, 22);
            this.statusStrip1.TabIndex = 11;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(156, 17);
            this.toolStripStatusLabel1.Text = "0 заявок ожидает принятия";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(207, 17);
            this.toolStripStatusLabel2.Text = "0 заявок ожидает решения о выдаче";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(158, 17);
            this.toolStripStatusLabel3.Text = "0 заявок ожидает заявителя";            
            this.toolStripStatusLabel3.Visible = false;
            // 
            // toolStripStatusLabel_SpaceFilling
            // 
            this.toolStripStatusLabel_SpaceFilling.Name = "toolStripStatusLabel_SpaceFilling";
            this.toolStripStatusLabel_SpaceFilling.Size = new System.Drawing.Size(754, 17);
            this.toolStripStatusLabel_SpaceFilling.Spring = true;
            // 
            // toolStripStatusLabel_TimeInterrogation
            // 
            this.toolStripStatusLabel_TimeInterrogation.Name = "toolStripStatusLabel_TimeInterrogation";
            this.toolStripStatusLabel_TimeInterrogation.Size = new System.Drawing.Size(152, 17);
            this.toolStripStatusLabel_TimeInterrogation.Text = "Время последнего опроса";
            // 
            // button_Info
            // 
            this.button_Info.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.button_Info.ForeColor = System.Drawing.Color.Black;
            this.button_Info.GlowColor = System.Drawing.Color.SteelBlue;
            this.button_Info.Location = new System.Drawing.Point(857, 7);
            this.button_Info.Name = "button_Info";
            this.button_Info.Size = new System.Drawing.Size(130, 45);
            this.button_Info.TabIndex = 12;
            this.button_Info.Text = "Информация";
            this.button_Info.Click += new System.EventHandler(this.button_Info_Click);
            // 
            // button_archive
            // 
            this.button_archive.BackColor = System.Drawing.Color.Fuchsia;
            this.button_archive.ForeColor = System.Drawing.Color.Black;
            this.button_archive.GlowColor = System.Drawing.Color.Gold;
            this.button_archive.Location = new System.Drawing.Point(1017, 7);
            this.button_archive.Name = "button_archive";
            this.button_archive.Size = new System.Drawing.Size(130, 45);
            this.button_archive.TabIndex = 13;
            this.button_archive.Text = "Архив";
            this.button_archive.Click += new System.EventHandler(this.button_archive_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button_filter);
            this.panel1.Controls.Add(this.button_update);
            this.panel1.Controls.Add(this.button_settings);
            this.panel1.Controls.Add(this.button_archive);
            this.panel1.Controls.Add(this.button_reject);
            this.panel1.Controls.Add(this.button_Info);
            this.panel1.Controls.Add(this.button_add);
            this.panel1.Controls.Add(this.button_answer);
            this.panel1.Controls.Add(this.button_refresh);
            this.panel1.Controls.Add(this.button_negative);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1284, 58);
            this.panel1.TabIndex = 14;
            // 
            // button_filter
            // 
            this.button_filter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_filter.BackgroundImage")));
            this.button_filter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button_filter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_filter.Location = new System.Drawing.Point(403, 7);
            this.button_filter.Name = "button_filter";
            this.button_filter.Size = new System.Drawing.Size(45, 45);
            this.button_filter.TabIndex = 24;
            this.toolTip1.SetToolTip(this.button_filter, "Открыть окно фильтра");
            this.button_filter.UseVisualStyleBackColor = true;
            this.button_filter.Click += new System.EventHandler(this.button_filter_Click);
            // 
            // button_update
            // 
            this.button_update.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_update.BackgroundImage = global::FTP_doc.Properties.Resources.updates_mini;
            this.button_update.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button_update.Location = new System.Drawing.Point(1180, 7);
            this.button_update.Name = "button_update";
            this.button_update.Size = new System.Drawing.Size(45, 45);
            this.button_update.TabIndex = 17;
            this.toolTip1.SetToolTip(this.button_update, "Проверка новой версии");
            this.button_update.UseVisualStyleBackColor = true;
            this.button_update.Click += new System.EventHandler(this.button_update_Click);
            // 
            // button_settings
            // 
            this.button_settings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_settings.BackgroundImage = global::FTP_doc.Properties.Resources.unnamed;
            this.button_settings.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button_settings.Location = new System.Drawing.Point(1231, 7);
            this.button_settings.Name = "button_settings";
            this.button_settings.Size = new System.Drawing.Size(45, 45);
            this.button_settings.TabIndex = 3;
            this.button_settings.UseVisualStyleBackColor = true;
            this.button_settings.Click += new System.EventHandler(this.button_settings_Click);
            // 
            // button_refresh
            // 
            this.button_refresh.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_refresh.BackgroundImage")));
            this.button_refresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button_refresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_refresh.Location = new System.Drawing.Point(344, 7);
            this.button_refresh.Name = "button_refresh";
            this.button_refresh.Size = new System.Drawing.Size(45, 45);
            this.button_refresh.TabIndex = 10;
            this.button_refresh.UseVisualStyleBackColor = true;
            this.button_refresh.Click += new System.EventHandler(this.button_refresh_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dGV_ftp);
            this.panel2.Controls.Add(this.panel_search);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 58);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(8, 0, 8, 1);
            this.panel2.Size = new System.Drawing.Size(1284, 542);
            this.panel2.TabIndex = 15;
            // 
            // panel_search
            // 
            this.panel_search.Controls.Add(this.button_searchReset);
            this.panel_search.Controls.Add(this.tB_name);
            this.panel_search.Controls.Add(this.label2);
            this.panel_search.Controls.Add(this.tB_idGosuslug);
            this.panel_search.Controls.Add(this.label1);
            this.panel_search.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_search.Location = new System.Drawing.Point(8, 0);
            this.panel_search.Name = "panel_search";
            this.panel_search.Size = new System.Drawing.Size(1268, 40);
            this.panel_search.TabIndex = 3;
            this.panel_search.Visible = false;
            // 
            // button_searchReset
            // 
            this.button_searchReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_searchReset.BackColor = System.Drawing.Color.SteelBlue;
            this.button_searchReset.ForeColor = System.Drawing.Color.Black;
            this.button_searchReset.GlowColor = System.Drawing.Color.SteelBlue;
            this.button_searchReset.Location = new System.Drawing.Point(1149, 6);
            this.button_searchReset.Name = "button_searchReset";
            this.button_searchReset.Size = new System.Drawing.Size(95, 28);
            this.button_searchReset.TabIndex = 17;
            this.button_searchReset.Text = "Сброс";
            this.button_searchReset.Click += new System.EventHandler(this.button_searchReset_Click);
            // 
            // tB_name
            // 
            this.tB_name.Location = new System.Drawing.Point(442, 10);
            this.tB_name.Name = "tB_name";
            this.tB_name.Size = new System.Drawing.Size(167, 20);
            this.tB_name.TabIndex = 16;
            this.tB_name.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tB_idGosuslug_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(280, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(156, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "ФИО заявителя или ребёнка";
            // 
            // tB_idGosuslug
            // 
            this.tB_idGosuslug.Location = new System.Drawing.Point(85, 10);
            this.tB_idGosuslug.Name = "tB_idGosuslug";
            this.tB_idGosuslug.Size = new System.Drawing.Size(114, 20);
            this.tB_idGosuslug.TabIndex = 1;
            this.tB_idGosuslug.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tB_idGosuslug_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "ID услуги";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1284, 622);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1300, 660);
            this.Name = "FormMain";
            this.Text = "BTS Client";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_ftp)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel_search.ResumeLayout(false);
            this.panel_search.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
