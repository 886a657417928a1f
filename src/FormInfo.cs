/*
 * Shows one document row, read-only, together with its processing history. The constructor stores
 * the row id. On Load, one adapter runs two queries in a single batch into a DataSet. Table 0
 * holds the document joined to its office name, and table 1 holds its log entries with operator
 * names, ordered by date and then id. The text boxes are filled from table 0, and the grid is
 * bound to table 1.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace FTP_doc
{
    /// <summary>
    /// Информация о заявке и история её обработки
    /// </summary>
    public partial class FormInfo : Form
    {
        /// <summary>
        /// Display names indexed by the numeric status column, so status 0 maps to the first entry
        /// and 7 to the last.
        /// </summary>
        private static readonly string[] Statuses =
        {
            "Не принят", "Ожидание приёма в работу", "Отказано в приёме документа", "Принят на рассмотрение",
            "Отказано в оказании услуги", "Ожидает заявителя", "Услуга оказана", "Отправлен в архив"
        };

        /// <summary>
        /// documents.id заявки
        /// </summary>
        private readonly int _id;

        public FormInfo(int id)
        {
            InitializeComponent();
            _id = id;
        }

        private void FormInfo_Load(object sender, EventArgs e)
        {
            var adapter = new MySqlDataAdapter(
                "SELECT documents.*, office.name AS office_name FROM documents LEFT JOIN office ON office.id = documents.office WHERE documents.id = @id; " +
                "SELECT logs.date AS `Время`, autoris.fio AS `Оператор`, logs.message AS `Сообщение` FROM logs " +
                "LEFT JOIN autoris ON autoris.id = logs.operator_id WHERE logs.document_id = @id ORDER BY logs.date, logs.id", Connection.Conn);
            // Both statements in the batch use this one @id parameter.
            adapter.SelectCommand.Parameters.AddWithValue("@id", _id);
            var ds = new DataSet();
            try
            {
                adapter.Fill(ds);
            }
            catch (Exception ex)
            {
                Logger.Log.Warn("[" + _id + "] Ошибка получения информации о заявке: " + ex.Message);
                MessageBox.Show("Возникла ошибка при загрузке информации: " + ex.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // If no document matches, the fields stay empty and the grid stays unbound.
            if (ds.Tables[0].Rows.Count == 0)
                return;

            var row = ds.Tables[0].Rows[0];
            tB_applicant.Text = row["fio"].ToString();
            tB_child.Text = row["childname"].ToString();
            tB_service.Text = row["name_usl"].ToString();
            tB_idGosuslug.Text = row["id_uslugi"].ToString();
            // The status value is converted to int and used directly as an index, so 3 gives
            // "Принят на рассмотрение".
            tB_status.Text = Statuses[Convert.ToInt32(row["status"])];
            tB_dateAdd.Text = row["date_add"].ToString();
            tB_dateIspoln.Text = row["date_ispoln"].ToString();
            tB_office.Text = row["office_name"].ToString();
            // Appends the service id to the caption, for example "Информация о заявке [123]".
            Text += " [" + tB_idGosuslug.Text + "]";
            dGV_logs.DataSource = ds.Tables[1];
        }

        private void button_close_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
