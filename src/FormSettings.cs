/*
 * Edits the executor, certificate and FTP values kept in Settings.Default. Load copies them into
 * the controls, OK writes every field back and saves, and Cancel closes without writing, so any
 * edits are then lost.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using FTP_doc.Properties;

namespace FTP_doc
{
    /// <summary>
    /// Настройки исполнителя, сертификата и FTP-сервера
    /// </summary>
    public partial class FormSettings : Form
    {
        public FormSettings()
        {
            InitializeComponent();
        }

        private void FormSettings_Load(object sender, EventArgs e)
        {
            tB_executor.Text = Settings.Default.Executor;
            tB_executorTel.Text = Settings.Default.ExecutorTel;
            cB_cert.Items.AddRange(Cripto.GetAllCertificates());
            // The stored certificate is found by comparing each item's ToString with CryptoSert.
            // If none matches, FirstOrDefault gives null and nothing is selected.
            cB_cert.SelectedItem = cB_cert.Items.Cast<object>().FirstOrDefault(c => c.ToString() == Settings.Default.CryptoSert);
            tB_serverFTP.Text = Settings.Default.ServerFTP;
            tB_ftpLogin.Text = Settings.Default.FtpLogin;
            tB_ftpPassword.Text = Settings.Default.FtpPassword;
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            Settings.Default.Executor = tB_executor.Text;
            Settings.Default.ExecutorTel = tB_executorTel.Text;
            // With no certificate selected, an empty string is stored rather than null.
            Settings.Default.CryptoSert = cB_cert.SelectedItem?.ToString() ?? "";
            Settings.Default.ServerFTP = tB_serverFTP.Text;
            Settings.Default.FtpLogin = tB_ftpLogin.Text;
            Settings.Default.FtpPassword = tB_ftpPassword.Text;
            Settings.Default.Save();
            Logger.Log.Info("Настройки сохранены");
            Close();
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
