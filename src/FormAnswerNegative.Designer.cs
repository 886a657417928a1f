namespace FTP_doc
{
    partial class FormAnswerNegative
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAnswerNegative));
            this.tB_Otkaz = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.tB_service = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tB_Applicat = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox_ExecutorTel = new System.Windows.Forms.TextBox();
            this.textBox_Executor = new System.Windows.Forms.TextBox();
            this.label_tel = new System.Windows.Forms.Label();
            this.label_name_operator = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.dTP_DateOut = new System.Windows.Forms.DateTimePicker();
            this.button_ok = new System.Windows.Forms.Button();
            this.tB_child = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tB_Otkaz
            // 
            this.tB_Otkaz.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tB_Otkaz.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tB_Otkaz.Location = new System.Drawing.Point(182, 215);
            this.tB_Otkaz.Name = "tB_Otkaz";
            this.tB_Otkaz.Size = new System.Drawing.Size(363, 22);
            this.tB_Otkaz.TabIndex = 54;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label8.Location = new System.Drawing.Point(76, 218);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 15);
            this.label8.TabIndex = 53;
            this.label8.Text = "Причина отказа";
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button_Cancel.Location = new System.Drawing.Point(298, 253);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 52;
            this.button_Cancel.Text = "Отмена";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // tB_service
            // 
            this.tB_service.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tB_service.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tB_service.Location = new System.Drawing.Point(182, 155);
            this.tB_service.Multiline = true;
            this.tB_service.Name = "tB_service";
            this.tB_service.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tB_service.Size = new System.Drawing.Size(363, 54);
            this.tB_service.TabIndex = 47;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(74, 158);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(102, 15);
            this.label1.TabIndex = 46;
            this.label1.Text = "Название услуги";
            // 
            // tB_Applicat
            // 
            this.tB_Applicat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tB_Applicat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tB_Applicat.Location = new System.Drawing.Point(182, 99);
            this.tB_Applicat.Name = "tB_Applicat";
            this.tB_Applicat.Size = new System.Drawing.Size(363, 22);
            this.tB_Applicat.TabIndex = 45;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label7.Location = new System.Drawing.Point(75, 102);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(101, 15);
            this.label7.TabIndex = 44;
            this.label7.Text = "ФИО заявителя";
            // 
            // textBox_ExecutorTel
            // 
            this.textBox_ExecutorTel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_ExecutorTel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBox_ExecutorTel.Location = new System.Drawing.Point(182, 71);
            this.textBox_ExecutorTel.Name = "textBox_ExecutorTel";
            this.textBox_ExecutorTel.Size = new System.Drawing.Size(363, 22);
            this.textBox_ExecutorTel.TabIndex = 43;
            // 
            // textBox_Executor
            // 
            this.textBox_Executor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Executor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBox_Executor.Location = new System.Drawing.Point(182, 43);
            this.textBox_Executor.Name = "textBox_Executor";
            this.textBox_Executor.Size = new System.Drawing.Size(363, 22);
            this.textBox_Executor.TabIndex = 42;
            // 
            // label_tel
            // 
            this.label_tel.AutoSize = true;
            this.label_tel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_tel.Location = new System.Drawing.Point(38, 74);
            this.label_tel.Name = "label_tel";
            this.label_tel.Size = new System.Drawing.Size(139, 15);
            this.label_tel.TabIndex = 41;
            this.label_tel.Text = "Телефон исполнителя";
            // 
            // label_name_operator
            // 
            this.label_name_operator.AutoSize = true;
            this.label_name_operator.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_name_operator.Location = new System.Drawing.Point(92, 46);
            this.label_name_operator.Name = "label_name_operator";
            this.label_name_operator.Size = new System.Drawing.Size(85, 15);
            this.label_name_operator.TabIndex = 40;
            this.label_name_operator.Text = "Исполнитель";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label5.Location = new System.Drawing.Point(12, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(164, 15);
            this.label5.TabIndex = 37;
            this.label5.Text = "Дата исходного документа";
            // 
            // dTP_DateOut
            // 
            this.dTP_DateOut.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dTP_DateOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dTP_DateOut.Location = new System.Drawing.Point(182, 16);
            this.dTP_DateOut.Name = "dTP_DateOut";
            this.dTP_DateOut.Size = new System.Drawing.Size(363, 21);
            this.dTP_DateOut.TabIndex = 34;
            // 
            // button_ok
            // 
            this.button_ok.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button_ok.Location = new System.Drawing.Point(194, 253);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(75, 23);
            this.button_ok.TabIndex = 33;
            this.button_ok.Text = "OK";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // tB_child
            // 
            this.tB_child.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tB_child.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tB_child.Location = new System.Drawing.Point(182, 127);
            this.tB_child.Name = "tB_child";
            this.tB_child.Size = new System.Drawing.Size(363, 22);
            this.tB_child.TabIndex = 56;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(89, 130);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 15);
            this.label2.TabIndex = 55;
            this.label2.Text = "ФИО ребёнка";
            // 
            // FormAnswerNegative
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(557, 288);
            this.Controls.Add(this.tB_child);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tB_Otkaz);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.tB_service);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tB_Applicat);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.textBox_ExecutorTel);
            this.Controls.Add(this.textBox_Executor);
            this.Controls.Add(this.label_tel);
            this.Controls.Add(this.label_name_operator);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dTP_DateOut);
            this.Controls.Add(this.button_ok);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(573, 327);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(573, 327);
            this.Name = "FormAnswerNegative";
            this.Text = "Отрицательный ответ";
            this.Load += new System.EventHandler(this.FormAnswerNegative_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tB_Otkaz;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.TextBox tB_service;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tB_Applicat;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBox_ExecutorTel;
        private System.Windows.Forms.TextBox textBox_Executor;
        private System.Windows.Forms.Label label_tel;
        private System.Windows.Forms.Label label_name_operator;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dTP_DateOut;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.TextBox tB_child;
        private System.Windows.Forms.Label label2;
    }
}
