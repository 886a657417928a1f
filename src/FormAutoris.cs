/*
 * Handles the login dialog: it fills the fields from saved user settings and, on OK or Enter,
 * saves the login and possibly the password before checking the fields. It then checks the
 * connection and looks up the user in the autoris table by login and password hash. On success it
 * stores the operator's details and the ids of offices they may access in the shared Connection
 * class, then opens FormMain. GetDb2 and Autoris use three return states to tell apart a database
 * error (null), a wrong login or password (empty) and a match (the id).
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace FTP_doc
{
    public partial class FormAutoris : Form
    {
        public FormAutoris()
        {
            InitializeComponent();
        }

        private void FormAutoris_Load(object sender, EventArgs e)
        {
            string[] ver = Application.ProductVersion.Split('.');
            this.Text = Text + " v" + ver[0] + "." + ver[1];
            if (ver[2] != "0")
            {
                this.Text = Text + "." + ver[2];
                if (ver[3] != "0")
                    this.Text = Text + "." + ver[3];
            }
            else if (ver[3] != "0")
                this.Text = Text + "." + ver[2] + "." + ver[3];

            tB_login.Text = Properties.Settings.Default.Login;
            // The saved password is kept encrypted for the current user (ProtectedData); one
            // that can't be decrypted, such as an older clear-text one, leaves the field empty.
            if (Properties.Settings.Default.Password != string.Empty)
            {
                try
                {
                    tB_password.Text = Encoding.UTF8.GetString(ProtectedData.Unprotect(
                        Convert.FromBase64String(Properties.Settings.Default.Password), null, DataProtectionScope.CurrentUser));
                }
                catch (Exception)
                {
                }
            }
            cB_savePassword.Checked = Properties.Settings.Default.SavePassword;
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            SaveLogin();
            if (Valid())
            {
                Autoris();
            }
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button_settings_Click(object sender, EventArgs e)
        {
            var f = new FormAutorisSettings { StartPosition = FormStartPosition.CenterParent };
            f.ShowDialog();
            // Runs after the modal settings dialog closes, whatever its result.
            Connection.CreateConnection();
        }

        private void tB_login_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                // Enter in the login box starts the full login attempt, just as OK does, so the
                // user does not have to move to the password box first.
                SaveLogin();
                if (Valid())
                {
                    Autoris();
                }
            }
        }

        private void tB_password_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                SaveLogin();
                if (Valid())
                {
                    Autoris();
                }
            }
        }

        private void button_passEdit_Click(object sender, EventArgs e)
        {
            // The dialog receives whatever login is typed at the moment, which may be empty.
            var f = new FormSetNewPassword(tB_login.Text) { StartPosition = FormStartPosition.CenterParent };
            f.ShowDialog();
        }

        private void Autoris()
        {
            Connection.CreateConnection();
            if (!Connection.CheckConnection())
            {
                // A connection failure is reported here, before any query, so that GetDb2's own
                // error message only covers failures in the query itself.
                MessageBox.Show("Неверные параметры подключения или сервер недоступен", "Ошибка подключения", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string id = GetDb2();
            // Null means GetDb2 already showed the error, so it returns without a second message.
            if (id == null)
                return;
            if (id == string.Empty)
            {
                MessageBox.Show("Неверный логин/пароль!", "Ошибка авторизации", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Office rights load before FormMain is created, so the main form sees RuleOfficeId
            // already set. If that load fails, RuleOfficeId keeps its previous value and the main
            // form still opens.
            LoadOfficeId(id);
            var f = new FormMain { StartPosition = FormStartPosition.CenterScreen };
            f.Show(this);
            // The form is hidden rather than closed because it owns FormMain through Show(this),
            // and closing an owner also closes the forms it owns.
            this.Hide();
        }

        private bool Valid()
        {
            //Проверка на пустые поля
            int er = 0;
            // Resets every label to black and clears all tooltips first, so that warnings from an
            // earlier attempt don't stay once a field has been filled in.
            foreach (Control c in Controls)
            {
                if (c is Label)
                    c.ForeColor = Color.Black;
            }
            toolTip1.RemoveAll();
            if (tB_login.Text == "")
            {
                lab_login.ForeColor = Color.Red;
                toolTip1.SetToolTip(lab_login, "Это поле не может быть пустым");
                toolTip1.SetToolTip(tB_login, "Это поле не может быть пустым");
                tB_login.Select();
                er = 1;
            }
            if (tB_password.Text == "")
            {
                lab_password.ForeColor = Color.Red;
                toolTip1.SetToolTip(lab_password, "Это поле не может быть пустым");
                toolTip1.SetToolTip(tB_password, "Это поле не может быть пустым");
                // The password check runs last, so when both fields are empty the focus ends in
                // the password box.
                tB_password.Select();
                er = 1;
            }

            return (er != 1);
        }
        private string GetDb()
        {
            string query = "SELECT id FROM autoris WHERE login = @login and password = @password";
            var conn = new MySqlConnection(Connection.Conn);
            try
            {
                conn.Open();
                var cmd = conn.CreateCommand();
                cmd.CommandText = query;
                cmd.Parameters.AddWithValue("@login", tB_login.Text);
                cmd.Parameters.AddWithValue("@password", Connection.GetMd5(tB_password.Text));
                return cmd.ExecuteScalar().ToString();
            }
            catch
            {
                return string.Empty;
            }
            finally
            {
                conn.Close();
            }
        }
        private string GetDb2()
        {
            var adapter = new MySqlDataAdapter("SELECT id, login, fio, tel FROM autoris WHERE login = @login and password = @password", Connection.Conn);
            adapter.SelectCommand.Parameters.AddWithValue("@login", tB_login.Text);
            // The password is compared as its MD5 hash from Connection.GetMd5, so the table is
            // expected to store hashes, not plain passwords.
            adapter.SelectCommand.Parameters.AddWithValue("@password", Connection.GetMd5(tB_password.Text));
            var table = new DataTable();
            try
            {
                adapter.Fill(table);
                if (table.Rows.Count == 0)
                    return "";

                // Only the first matching row is used, and its id, login, fio and tel become the
                // operator details shared through Connection.
                Connection.OperatorId = table.Rows[0]["id"].ToString();
                Connection.OperatorLogin = table.Rows[0]["login"].ToString();
                Connection.OperatorName = table.Rows[0]["fio"].ToString();
                Connection.OperatorTel = table.Rows[0]["tel"].ToString();
                return table.Rows[0]["id"].ToString();
            }
            catch (Exception e)
            {
                MessageBox.Show("Возникла ошибка при авторизации: " + e.Message, "Ошибка авторизации", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }
        private void LoadOfficeId(string userId)
        {
            var adapter = new MySqlDataAdapter("select office.id from rule_users, office where rule_users.office_id = office.id and rule_users.user_id = @userId", Connection.Conn);
            adapter.SelectCommand.Parameters.AddWithValue("@userId", userId);
            var table = new DataTable();
            try
            {
                adapter.Fill(table);

                if (table.Rows.Count == 0)
                    Connection.RuleOfficeId = "0";
                else
                {
                    // Joins the office ids into a comma-separated list: rows 3 and 7 give "3, 7".
                    // With no rows the value is "0".
                    Connection.RuleOfficeId = string.Join(", ",
                        table.Rows.OfType<DataRow>()
                            .Select(r => r[0].ToString()));
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Возникла ошибка при загрузке информации: " + e.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Runs before Valid, so the login is saved even when a field is empty or the login attempt
        /// fails.
        /// </summary>
        private void SaveLogin()
        {
            Properties.Settings.Default.Login = tB_login.Text;
            if (cB_savePassword.Checked)
            {
                // Encrypts the password for the current Windows user and stores it as Base64, the
                // format that FormAutoris_Load decodes.
                Properties.Settings.Default.Password = Convert.ToBase64String(ProtectedData.Protect(
                    Encoding.UTF8.GetBytes(tB_password.Text), null, DataProtectionScope.CurrentUser));
                Properties.Settings.Default.SavePassword = true;
                Properties.Settings.Default.Save();
            }
            else
            {
                Properties.Settings.Default.SavePassword = false;
                // Unticking the box clears any password stored earlier, so it is not filled in on
                // the next start.
                if (Properties.Settings.Default.Password != string.Empty)
                    Properties.Settings.Default.Password = string.Empty;
                Properties.Settings.Default.Save();
            }
        }
    }
}
