namespace FTP_doc
{
    partial class FormAnsPaper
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAnsPaper));
            this.label5 = new System.Windows.Forms.Label();
            this.dTP_DateOut = new System.Windows.Forms.DateTimePicker();
            this.label_name_operator = new System.Windows.Forms.Label();
            this.textBox_Executor = new System.Windows.Forms.TextBox();
            this.label_tel = new System.Windows.Forms.Label();
            this.textBox_ExecutorTel = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tB_Applicat = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tB_service = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tB_Mesto = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cB_TimeFrom = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cB_TimeTo = new System.Windows.Forms.ComboBox();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label5.Location = new System.Drawing.Point(151, 15);
            this.label5.Name = "label5";
            this.label5.Text = "Дата исходного документа";
            // 
            // dTP_DateOut
            // 
            this.dTP_DateOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dTP_DateOut.Location = new System.Drawing.Point(322, 12);
            this.dTP_DateOut.Name = "dTP_DateOut";
            this.dTP_DateOut.Size = new System.Drawing.Size(306, 21);
            this.dTP_DateOut.TabIndex = 1;
            // 
            // label_name_operator
            // 
            this.label_name_operator.AutoSize = true;
            this.label_name_operator.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_name_operator.Location = new System.Drawing.Point(231, 42);
            this.label_name_operator.Name = "label_name_operator";
            this.label_name_operator.Text = "Исполнитель";
            // 
            // textBox_Executor
            // 
            this.textBox_Executor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBox_Executor.Location = new System.Drawing.Point(322, 39);
            this.textBox_Executor.Name = "textBox_Executor";
            this.textBox_Executor.Size = new System.Drawing.Size(306, 22);
            this.textBox_Executor.TabIndex = 3;
            // 
            // label_tel
            // 
            this.label_tel.AutoSize = true;
            this.label_tel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_tel.Location = new System.Drawing.Point(177, 70);
            this.label_tel.Name = "label_tel";
            this.label_tel.Text = "Телефон исполнителя";
            // 
            // textBox_ExecutorTel
            // 
            this.textBox_ExecutorTel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBox_ExecutorTel.Location = new System.Drawing.Point(322, 67);
            this.textBox_ExecutorTel.Name = "textBox_ExecutorTel";
            this.textBox_ExecutorTel.Size = new System.Drawing.Size(306, 22);
            this.textBox_ExecutorTel.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label7.Location = new System.Drawing.Point(214, 98);
            this.label7.Name = "label7";
            this.label7.Text = "ФИО заявителя";
            // 
            // tB_Applicat
            // 
            this.tB_Applicat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tB_Applicat.Location = new System.Drawing.Point(322, 95);
            this.tB_Applicat.Name = "tB_Applicat";
            this.tB_Applicat.Size = new System.Drawing.Size(306, 22);
            this.tB_Applicat.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(213, 126);
            this.label1.Name = "label1";
            this.label1.Text = "Название услуги";
            // 
            // tB_service
            // 
            this.tB_service.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tB_service.Location = new System.Drawing.Point(322, 123);
            this.tB_service.Name = "tB_service";
            this.tB_service.Size = new System.Drawing.Size(306, 22);
            this.tB_service.TabIndex = 9;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label8.Location = new System.Drawing.Point(182, 154);
            this.label8.Name = "label8";
            this.label8.Text = "Наименование места";
            // 
            // tB_Mesto
            // 
            this.tB_Mesto.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tB_Mesto.Location = new System.Drawing.Point(322, 151);
            this.tB_Mesto.Name = "tB_Mesto";
            this.tB_Mesto.Size = new System.Drawing.Size(306, 22);
            this.tB_Mesto.TabIndex = 11;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(271, 183);
            this.label2.Name = "label2";
            this.label2.Text = "Время";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label9.Location = new System.Drawing.Point(322, 183);
            this.label9.Name = "label9";
            this.label9.Text = "С";
            // 
            // cB_TimeFrom
            // 
            this.cB_TimeFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cB_TimeFrom.FormattingEnabled = true;
            this.cB_TimeFrom.Items.AddRange(new object[] {
            "6:00",
            "7:00",
            "8:00",
            "9:00",
            "10:00",
            "11:00",
            "12:00",
            "13:00",
            "14:00",
            "15:00",
            "16:00",
            "17:00",
            "18:00",
            "19:00",
            "20:00"});
            this.cB_TimeFrom.Location = new System.Drawing.Point(343, 180);
            this.cB_TimeFrom.Name = "cB_TimeFrom";
            this.cB_TimeFrom.Size = new System.Drawing.Size(117, 23);
            this.cB_TimeFrom.TabIndex = 13;
            this.cB_TimeFrom.Text = "8:00";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label10.Location = new System.Drawing.Point(466, 183);
            this.label10.Name = "label10";
            this.label10.Text = "до";
            // 
            // cB_TimeTo
            // 
            this.cB_TimeTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cB_TimeTo.FormattingEnabled = true;
            this.cB_TimeTo.Items.AddRange(new object[] {
            "6:00",
            "7:00",
            "8:00",
            "9:00",
            "10:00",
            "11:00",
            "12:00",
            "13:00",
            "14:00",
            "15:00",
            "16:00",
            "17:00",
            "18:00",
            "19:00",
            "20:00"});
            this.cB_TimeTo.Location = new System.Drawing.Point(493, 180);
            this.cB_TimeTo.Name = "cB_TimeTo";
            this.cB_TimeTo.Size = new System.Drawing.Size(135, 23);
            this.cB_TimeTo.TabIndex = 15;
            this.cB_TimeTo.Text = "17:00";
            // 
            // button_ok
            // 
            this.button_ok.Location = new System.Drawing.Point(235, 225);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(75, 23);
            this.button_ok.TabIndex = 16;
            this.button_ok.Text = "OK";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(339, 225);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 17;
            this.button_Cancel.Text = "Отмена";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // FormAnsPaper
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(644, 260);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.cB_TimeTo);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.cB_TimeFrom);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tB_Mesto);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.tB_service);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tB_Applicat);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.textBox_ExecutorTel);
            this.Controls.Add(this.label_tel);
            this.Controls.Add(this.textBox_Executor);
            this.Controls.Add(this.label_name_operator);
            this.Controls.Add(this.dTP_DateOut);
            this.Controls.Add(this.label5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAnsPaper";
            this.Text = "Выдача личной книжки добровольца";
            this.Load += new System.EventHandler(this.FormAnsPaper_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dTP_DateOut;
        private System.Windows.Forms.Label label_name_operator;
        private System.Windows.Forms.TextBox textBox_Executor;
        private System.Windows.Forms.Label label_tel;
        private System.Windows.Forms.TextBox textBox_ExecutorTel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tB_Applicat;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tB_service;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tB_Mesto;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cB_TimeFrom;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cB_TimeTo;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_Cancel;
    }
}
