/*
 * Changes a user's password in the autoris table after checking the old one. The login is passed
 * in and shown, and the handler checks the two new entries. It then runs one UPDATE that must
 * match both the login and the hashed old password, so a wrong login or old password simply
 * updates no rows.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace FTP_doc
{
    /// <summary>
    /// Смена пароля пользователя
    /// </summary>
    public partial class FormSetNewPassword : Form
    {
        public FormSetNewPassword(string login)
        {
            InitializeComponent();
            tB_login.Text = login;
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            if (tB_newPassword.Text == "")
            {
                MessageBox.Show("Новый пароль не может быть пустым", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (tB_newPassword.Text != tB_repeatPassword.Text)
            {
                MessageBox.Show("Новые пароли не совпадают", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Connection.CreateConnection runs before Connection.Conn is read for the connection
            // string.
            Connection.CreateConnection();
            var conn = new MySqlConnection(Connection.Conn);
            try
            {
                conn.Open();
                var cmd = conn.CreateCommand();
                // Both passwords go through Connection.GetMd5, so the column holds hashes and the
                // old password is compared as a hash, not as text.
                cmd.CommandText = "UPDATE autoris SET password = @newPassword WHERE login = @login AND password = @password";
                cmd.Parameters.AddWithValue("@newPassword", Connection.GetMd5(tB_newPassword.Text));
                cmd.Parameters.AddWithValue("@login", tB_login.Text);
                cmd.Parameters.AddWithValue("@password", Connection.GetMd5(tB_password.Text));
                // Zero affected rows means no row had this login and old hash. The early return
                // still runs the finally block, so the connection is closed.
                if (cmd.ExecuteNonQuery() == 0)
                {
                    MessageBox.Show("Неверный логин/пароль!", "Ошибка авторизации", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Warn("Ошибка смены пароля: " + ex.Message);
                MessageBox.Show("Ошибка смены пароля: " + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                conn.Close();
            }

            // Reached only when the update changed a row and no exception occurred. The form
            // closes only on this path, so after an error the user can retry.
            Logger.Log.Info("Пароль пользователя " + tB_login.Text + " изменён");
            MessageBox.Show("Пароль изменён", "Информация", MessageBoxButtons.OK, MessageBoxIcon.Information);
            Close();
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
