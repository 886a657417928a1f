namespace FTP_doc
{
    partial class FormSettings
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSettings));
            this.lab_executor = new System.Windows.Forms.Label();
            this.tB_executor = new System.Windows.Forms.TextBox();
            this.lab_executorTel = new System.Windows.Forms.Label();
            this.tB_executorTel = new System.Windows.Forms.TextBox();
            this.lab_cert = new System.Windows.Forms.Label();
            this.cB_cert = new System.Windows.Forms.ComboBox();
            this.lab_serverFTP = new System.Windows.Forms.Label();
            this.tB_serverFTP = new System.Windows.Forms.TextBox();
            this.lab_ftpLogin = new System.Windows.Forms.Label();
            this.tB_ftpLogin = new System.Windows.Forms.TextBox();
            this.lab_ftpPassword = new System.Windows.Forms.Label();
            this.tB_ftpPassword = new System.Windows.Forms.TextBox();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lab_executor
            // 
            this.lab_executor.AutoSize = true;
            this.lab_executor.Location = new System.Drawing.Point(25, 23);
            this.lab_executor.Name = "lab_executor";
            this.lab_executor.Text = "Исполнитель";
            // 
            // tB_executor
            // 
            this.tB_executor.Location = new System.Drawing.Point(160, 20);
            this.tB_executor.Name = "tB_executor";
            this.tB_executor.Size = new System.Drawing.Size(300, 20);
            this.tB_executor.TabIndex = 1;
            // 
            // lab_executorTel
            // 
            this.lab_executorTel.AutoSize = true;
            this.lab_executorTel.Location = new System.Drawing.Point(25, 49);
            this.lab_executorTel.Name = "lab_executorTel";
            this.lab_executorTel.Text = "Телефон исполнителя";
            // 
            // tB_executorTel
            // 
            this.tB_executorTel.Location = new System.Drawing.Point(160, 46);
            this.tB_executorTel.Name = "tB_executorTel";
            this.tB_executorTel.Size = new System.Drawing.Size(300, 20);
            this.tB_executorTel.TabIndex = 3;
            // 
            // lab_cert
            // 
            this.lab_cert.AutoSize = true;
            this.lab_cert.Location = new System.Drawing.Point(25, 75);
            this.lab_cert.Name = "lab_cert";
            this.lab_cert.Text = "Сертификат";
            // 
            // cB_cert
            // 
            this.cB_cert.DisplayMember = "Subject";
            this.cB_cert.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_cert.FormattingEnabled = true;
            this.cB_cert.Location = new System.Drawing.Point(160, 72);
            this.cB_cert.Name = "cB_cert";
            this.cB_cert.Size = new System.Drawing.Size(300, 21);
            this.cB_cert.TabIndex = 5;
            // 
            // lab_serverFTP
            // 
            this.lab_serverFTP.AutoSize = true;
            this.lab_serverFTP.Location = new System.Drawing.Point(25, 102);
            this.lab_serverFTP.Name = "lab_serverFTP";
            this.lab_serverFTP.Text = "FTP-сервер";
            // 
            // tB_serverFTP
            // 
            this.tB_serverFTP.Location = new System.Drawing.Point(160, 99);
            this.tB_serverFTP.Name = "tB_serverFTP";
            this.tB_serverFTP.Size = new System.Drawing.Size(300, 20);
            this.tB_serverFTP.TabIndex = 7;
            // 
            // lab_ftpLogin
            // 
            this.lab_ftpLogin.AutoSize = true;
            this.lab_ftpLogin.Location = new System.Drawing.Point(25, 128);
            this.lab_ftpLogin.Name = "lab_ftpLogin";
            this.lab_ftpLogin.Text = "Пользователь FTP";
            // 
            // tB_ftpLogin
            // 
            this.tB_ftpLogin.Location = new System.Drawing.Point(160, 125);
            this.tB_ftpLogin.Name = "tB_ftpLogin";
            this.tB_ftpLogin.Size = new System.Drawing.Size(300, 20);
            this.tB_ftpLogin.TabIndex = 9;
            // 
            // lab_ftpPassword
            // 
            this.lab_ftpPassword.AutoSize = true;
            this.lab_ftpPassword.Location = new System.Drawing.Point(25, 154);
            this.lab_ftpPassword.Name = "lab_ftpPassword";
            this.lab_ftpPassword.Text = "Пароль FTP";
            // 
            // tB_ftpPassword
            // 
            this.tB_ftpPassword.Location = new System.Drawing.Point(160, 151);
            this.tB_ftpPassword.Name = "tB_ftpPassword";
            this.tB_ftpPassword.PasswordChar = '*';
            this.tB_ftpPassword.Size = new System.Drawing.Size(300, 20);
            this.tB_ftpPassword.TabIndex = 11;
            // 
            // button_ok
            // 
            this.button_ok.Location = new System.Drawing.Point(155, 192);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(75, 23);
            this.button_ok.TabIndex = 12;
            this.button_ok.Text = "ОК";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(263, 192);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(75, 23);
            this.button_cancel.TabIndex = 13;
            this.button_cancel.Text = "Отмена";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // FormSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(490, 233);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.tB_ftpPassword);
            this.Controls.Add(this.lab_ftpPassword);
            this.Controls.Add(this.tB_ftpLogin);
            this.Controls.Add(this.lab_ftpLogin);
            this.Controls.Add(this.tB_serverFTP);
            this.Controls.Add(this.lab_serverFTP);
            this.Controls.Add(this.cB_cert);
            this.Controls.Add(this.lab_cert);
            this.Controls.Add(this.tB_executorTel);
            this.Controls.Add(this.lab_executorTel);
            this.Controls.Add(this.tB_executor);
            this.Controls.Add(this.lab_executor);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSettings";
            this.Text = "Настройки";
            this.Load += new System.EventHandler(this.FormSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lab_executor;
        private System.Windows.Forms.TextBox tB_executor;
        private System.Windows.Forms.Label lab_executorTel;
        private System.Windows.Forms.TextBox tB_executorTel;
        private System.Windows.Forms.Label lab_cert;
        private System.Windows.Forms.ComboBox cB_cert;
        private System.Windows.Forms.Label lab_serverFTP;
        private System.Windows.Forms.TextBox tB_serverFTP;
        private System.Windows.Forms.Label lab_ftpLogin;
        private System.Windows.Forms.TextBox tB_ftpLogin;
        private System.Windows.Forms.Label lab_ftpPassword;
        private System.Windows.Forms.TextBox tB_ftpPassword;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_cancel;
    }
}
