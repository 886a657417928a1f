namespace FTP_doc
{
    partial class FormAutoris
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAutoris));
            this.lab_login = new System.Windows.Forms.Label();
            this.tB_login = new System.Windows.Forms.TextBox();
            this.tB_password = new System.Windows.Forms.TextBox();
            this.lab_password = new System.Windows.Forms.Label();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.button_settings = new System.Windows.Forms.Button();
            this.cB_savePassword = new System.Windows.Forms.CheckBox();
            this.button_passEdit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lab_login
            // 
            this.lab_login.AutoSize = true;
            this.lab_login.Location = new System.Drawing.Point(21, 31);
            this.lab_login.Name = "lab_login";
            this.lab_login.Size = new System.Drawing.Size(80, 13);
            this.lab_login.TabIndex = 0;
            this.lab_login.Text = "Пользователь";
            // 
            // tB_login
            // 
            this.tB_login.Location = new System.Drawing.Point(116, 28);
            this.tB_login.Name = "tB_login";
            this.tB_login.Size = new System.Drawing.Size(137, 20);
            this.tB_login.TabIndex = 1;
            this.tB_login.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tB_login_KeyDown);
            // 
            // tB_password
            // 
            this.tB_password.Location = new System.Drawing.Point(116, 70);
            this.tB_password.Name = "tB_password";
            this.tB_password.PasswordChar = '*';
            this.tB_password.Size = new System.Drawing.Size(137, 20);
            this.tB_password.TabIndex = 3;
            this.tB_password.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tB_password_KeyDown);
            // 
            // lab_password
            // 
            this.lab_password.AutoSize = true;
            this.lab_password.Location = new System.Drawing.Point(56, 73);
            this.lab_password.Name = "lab_password";
            this.lab_password.Size = new System.Drawing.Size(45, 13);
            this.lab_password.TabIndex = 2;
            this.lab_password.Text = "Пароль";
            // 
            // button_ok
            // 
            this.button_ok.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button_ok.Location = new System.Drawing.Point(91, 148);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(75, 23);
            this.button_ok.TabIndex = 5;
            this.button_ok.Text = "ОК";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button_cancel.Location = new System.Drawing.Point(199, 148);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(75, 23);
            this.button_cancel.TabIndex = 6;
            this.button_cancel.Text = "Отмена";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // button_settings
            // 
            this.button_settings.BackgroundImage = global::FTP_doc.Properties.Resources.unnamed;
            this.button_settings.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button_settings.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_settings.Location = new System.Drawing.Point(275, 16);
            this.button_settings.Name = "button_settings";
            this.button_settings.Size = new System.Drawing.Size(62, 62);
            this.button_settings.TabIndex = 4;
            this.button_settings.UseVisualStyleBackColor = true;
            this.button_settings.Click += new System.EventHandler(this.button_settings_Click);
            // 
            // cB_savePassword
            // 
            this.cB_savePassword.AutoSize = true;
            this.cB_savePassword.Location = new System.Drawing.Point(116, 98);
            this.cB_savePassword.Name = "cB_savePassword";
            this.cB_savePassword.Size = new System.Drawing.Size(118, 17);
            this.cB_savePassword.TabIndex = 7;
            this.cB_savePassword.Text = "Сохранить пароль";
            this.cB_savePassword.UseVisualStyleBackColor = true;
            // 
            // button_passEdit
            // 
            this.button_passEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_passEdit.BackgroundImage")));
            this.button_passEdit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button_passEdit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_passEdit.Location = new System.Drawing.Point(275, 86);
            this.button_passEdit.Name = "button_passEdit";
            this.button_passEdit.Size = new System.Drawing.Size(62, 45);
            this.button_passEdit.TabIndex = 8;
            this.button_passEdit.UseVisualStyleBackColor = true;
            this.button_passEdit.Click += new System.EventHandler(this.button_passEdit_Click);
            // 
            // FormAutoris
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(361, 191);
            this.Controls.Add(this.button_passEdit);
            this.Controls.Add(this.cB_savePassword);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_settings);
            this.Controls.Add(this.tB_password);
            this.Controls.Add(this.lab_password);
            this.Controls.Add(this.tB_login);
            this.Controls.Add(this.lab_login);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(377, 230);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(377, 230);
            this.Name = "FormAutoris";
            this.Text = "Авторизация";
            this.Load += new System.EventHandler(this.FormAutoris_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lab_login;
        private System.Windows.Forms.TextBox tB_login;
        private System.Windows.Forms.TextBox tB_password;
        private System.Windows.Forms.Label lab_password;
        private System.Windows.Forms.Button button_settings;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_cancel;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox cB_savePassword;
        private System.Windows.Forms.Button button_passEdit;
    }
}
