/*
 * Same dialog as FormNewVersion but with a second line saying the update must be installed. OK
 * only closes the form.
 */
using System;
using System.Windows.Forms;

namespace FTP_doc.Version
{
    /// <summary>
    /// Сообщение о новой версии программы
    /// </summary>
    public partial class FormNewVersionCritical : Form
    {
        public FormNewVersionCritical(string version)
        {
            InitializeComponent();
            label_version.Text = "Доступна новая версия программы: " + version + Environment.NewLine + "Необходимо установить обновление!";
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
