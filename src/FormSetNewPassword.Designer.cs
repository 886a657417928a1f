namespace FTP_doc
{
    partial class FormSetNewPassword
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSetNewPassword));
            this.lab_login = new System.Windows.Forms.Label();
            this.tB_login = new System.Windows.Forms.TextBox();
            this.lab_password = new System.Windows.Forms.Label();
            this.tB_password = new System.Windows.Forms.TextBox();
            this.lab_newPassword = new System.Windows.Forms.Label();
            this.tB_newPassword = new System.Windows.Forms.TextBox();
            this.lab_repeatPassword = new System.Windows.Forms.Label();
            this.tB_repeatPassword = new System.Windows.Forms.TextBox();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lab_login
            // 
            this.lab_login.AutoSize = true;
            this.lab_login.Location = new System.Drawing.Point(25, 23);
            this.lab_login.Name = "lab_login";
            this.lab_login.Text = "Пользователь";
            // 
            // tB_login
            // 
            this.tB_login.Location = new System.Drawing.Point(150, 20);
            this.tB_login.Name = "tB_login";
            this.tB_login.Size = new System.Drawing.Size(170, 20);
            this.tB_login.TabIndex = 1;
            // 
            // lab_password
            // 
            this.lab_password.AutoSize = true;
            this.lab_password.Location = new System.Drawing.Point(25, 49);
            this.lab_password.Name = "lab_password";
            this.lab_password.Text = "Текущий пароль";
            // 
            // tB_password
            // 
            this.tB_password.Location = new System.Drawing.Point(150, 46);
            this.tB_password.Name = "tB_password";
            this.tB_password.PasswordChar = '*';
            this.tB_password.Size = new System.Drawing.Size(170, 20);
            this.tB_password.TabIndex = 3;
            // 
            // lab_newPassword
            // 
            this.lab_newPassword.AutoSize = true;
            this.lab_newPassword.Location = new System.Drawing.Point(25, 75);
            this.lab_newPassword.Name = "lab_newPassword";
            this.lab_newPassword.Text = "Новый пароль";
            // 
            // tB_newPassword
            // 
            this.tB_newPassword.Location = new System.Drawing.Point(150, 72);
            this.tB_newPassword.Name = "tB_newPassword";
            this.tB_newPassword.PasswordChar = '*';
            this.tB_newPassword.Size = new System.Drawing.Size(170, 20);
            this.tB_newPassword.TabIndex = 5;
            // 
            // lab_repeatPassword
            // 
            this.lab_repeatPassword.AutoSize = true;
            this.lab_repeatPassword.Location = new System.Drawing.Point(25, 101);
            this.lab_repeatPassword.Name = "lab_repeatPassword";
            this.lab_repeatPassword.Text = "Повторите пароль";
            // 
            // tB_repeatPassword
            // 
            this.tB_repeatPassword.Location = new System.Drawing.Point(150, 98);
            this.tB_repeatPassword.Name = "tB_repeatPassword";
            this.tB_repeatPassword.PasswordChar = '*';
            this.tB_repeatPassword.Size = new System.Drawing.Size(170, 20);
            this.tB_repeatPassword.TabIndex = 7;
            // 
            // button_ok
            // 
            this.button_ok.Location = new System.Drawing.Point(91, 140);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(75, 23);
            this.button_ok.TabIndex = 8;
            this.button_ok.Text = "ОК";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(199, 140);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(75, 23);
            this.button_cancel.TabIndex = 9;
            this.button_cancel.Text = "Отмена";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // FormSetNewPassword
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(361, 181);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.tB_repeatPassword);
            this.Controls.Add(this.lab_repeatPassword);
            this.Controls.Add(this.tB_newPassword);
            this.Controls.Add(this.lab_newPassword);
            this.Controls.Add(this.tB_password);
            this.Controls.Add(this.lab_password);
            this.Controls.Add(this.tB_login);
            this.Controls.Add(this.lab_login);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetNewPassword";
            this.Text = "Смена пароля";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lab_login;
        private System.Windows.Forms.TextBox tB_login;
        private System.Windows.Forms.Label lab_password;
        private System.Windows.Forms.TextBox tB_password;
        private System.Windows.Forms.Label lab_newPassword;
        private System.Windows.Forms.TextBox tB_newPassword;
        private System.Windows.Forms.Label lab_repeatPassword;
        private System.Windows.Forms.TextBox tB_repeatPassword;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_cancel;
    }
}
