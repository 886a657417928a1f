/*
 * Edits the database connection parameters kept in application settings. Load copies the stored
 * server, port, database name, user and password into the fields, OK writes them back and saves
 * before closing, and Cancel closes without writing anything.
 */
using System;
using System.Windows.Forms;
using FTP_doc.Properties;

namespace FTP_doc
{
    /// <summary>
    /// Параметры подключения к базе данных
    /// </summary>
    public partial class FormAutorisSettings : Form
    {
        public FormAutorisSettings()
        {
            InitializeComponent();
        }

        private void FormAutorisSettings_Load(object sender, EventArgs e)
        {
            tB_server.Text = Settings.Default.DbServer;
            num_port.Value = Settings.Default.DbPort;
            tB_database.Text = Settings.Default.DbName;
            tB_user.Text = Settings.Default.DbUser;
            tB_password.Text = Settings.Default.DbPassword;
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            Settings.Default.DbServer = tB_server.Text;
            // The numeric control gives a decimal, which is cast to the setting's uint type; any
            // fractional part is dropped.
            Settings.Default.DbPort = (uint)num_port.Value;
            Settings.Default.DbName = tB_database.Text;
            Settings.Default.DbUser = tB_user.Text;
            Settings.Default.DbPassword = tB_password.Text;
            Settings.Default.Save();
            Close();
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
