namespace FTP_doc
{
    partial class FormAutorisSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAutorisSettings));
            this.lab_server = new System.Windows.Forms.Label();
            this.tB_server = new System.Windows.Forms.TextBox();
            this.lab_port = new System.Windows.Forms.Label();
            this.num_port = new System.Windows.Forms.NumericUpDown();
            this.lab_database = new System.Windows.Forms.Label();
            this.tB_database = new System.Windows.Forms.TextBox();
            this.lab_user = new System.Windows.Forms.Label();
            this.tB_user = new System.Windows.Forms.TextBox();
            this.lab_password = new System.Windows.Forms.Label();
            this.tB_password = new System.Windows.Forms.TextBox();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.num_port)).BeginInit();
            this.SuspendLayout();
            // 
            // lab_server
            // 
            this.lab_server.AutoSize = true;
            this.lab_server.Location = new System.Drawing.Point(25, 23);
            this.lab_server.Name = "lab_server";
            this.lab_server.Text = "Сервер";
            // 
            // tB_server
            // 
            this.tB_server.Location = new System.Drawing.Point(116, 20);
            this.tB_server.Name = "tB_server";
            this.tB_server.Size = new System.Drawing.Size(200, 20);
            this.tB_server.TabIndex = 1;
            // 
            // lab_port
            // 
            this.lab_port.AutoSize = true;
            this.lab_port.Location = new System.Drawing.Point(25, 49);
            this.lab_port.Name = "lab_port";
            this.lab_port.Text = "Порт";
            // 
            // num_port
            // 
            this.num_port.Location = new System.Drawing.Point(116, 47);
            this.num_port.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_port.Name = "num_port";
            this.num_port.Size = new System.Drawing.Size(80, 20);
            this.num_port.TabIndex = 3;
            // 
            // lab_database
            // 
            this.lab_database.AutoSize = true;
            this.lab_database.Location = new System.Drawing.Point(25, 75);
            this.lab_database.Name = "lab_database";
            this.lab_database.Text = "База данных";
            // 
            // tB_database
            // 
            this.tB_database.Location = new System.Drawing.Point(116, 72);
            this.tB_database.Name = "tB_database";
            this.tB_database.Size = new System.Drawing.Size(200, 20);
            this.tB_database.TabIndex = 5;
            // 
            // lab_user
            // 
            this.lab_user.AutoSize = true;
            this.lab_user.Location = new System.Drawing.Point(25, 101);
            this.lab_user.Name = "lab_user";
            this.lab_user.Text = "Пользователь";
            // 
            // tB_user
            // 
            this.tB_user.Location = new System.Drawing.Point(116, 98);
            this.tB_user.Name = "tB_user";
            this.tB_user.Size = new System.Drawing.Size(200, 20);
            this.tB_user.TabIndex = 7;
            // 
            // lab_password
            // 
            this.lab_password.AutoSize = true;
            this.lab_password.Location = new System.Drawing.Point(25, 127);
            this.lab_password.Name = "lab_password";
            this.lab_password.Text = "Пароль";
            // 
            // tB_password
            // 
            this.tB_password.Location = new System.Drawing.Point(116, 124);
            this.tB_password.Name = "tB_password";
            this.tB_password.PasswordChar = '*';
            this.tB_password.Size = new System.Drawing.Size(200, 20);
            this.tB_password.TabIndex = 9;
            // 
            // button_ok
            // 
            this.button_ok.Location = new System.Drawing.Point(91, 165);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(75, 23);
            this.button_ok.TabIndex = 10;
            this.button_ok.Text = "ОК";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(199, 165);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(75, 23);
            this.button_cancel.TabIndex = 11;
            this.button_cancel.Text = "Отмена";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // FormAutorisSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(361, 206);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.tB_password);
            this.Controls.Add(this.lab_password);
            this.Controls.Add(this.tB_user);
            this.Controls.Add(this.lab_user);
            this.Controls.Add(this.tB_database);
            this.Controls.Add(this.lab_database);
            this.Controls.Add(this.num_port);
            this.Controls.Add(this.lab_port);
            this.Controls.Add(this.tB_server);
            this.Controls.Add(this.lab_server);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAutorisSettings";
            this.Text = "Параметры подключения";
            this.Load += new System.EventHandler(this.FormAutorisSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.num_port)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lab_server;
        private System.Windows.Forms.TextBox tB_server;
        private System.Windows.Forms.Label lab_port;
        private System.Windows.Forms.NumericUpDown num_port;
        private System.Windows.Forms.Label lab_database;
        private System.Windows.Forms.TextBox tB_database;
        private System.Windows.Forms.Label lab_user;
        private System.Windows.Forms.TextBox tB_user;
        private System.Windows.Forms.Label lab_password;
        private System.Windows.Forms.TextBox tB_password;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_cancel;
    }
}
