namespace FTP_doc
{
    partial class FormApply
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormApply));
            this.dTP_DateOut = new System.Windows.Forms.DateTimePicker();
            this.label_name_operator = new System.Windows.Forms.Label();
            this.label_tel = new System.Windows.Forms.Label();
            this.button_ok = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_Executor = new System.Windows.Forms.TextBox();
            this.textBox_ExecutorTel = new System.Windows.Forms.TextBox();
            this.tB_Applicat = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tB_service = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.dTP_consid = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.tB_Denial = new System.Windows.Forms.TextBox();
            this.button_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // dTP_DateOut
            // 
            this.dTP_DateOut.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dTP_DateOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dTP_DateOut.Location = new System.Drawing.Point(302, 12);
            this.dTP_DateOut.Name = "dTP_DateOut";
            this.dTP_DateOut.Size = new System.Drawing.Size(310, 21);
            this.dTP_DateOut.TabIndex = 3;
            // 
            // label_name_operator
            // 
            this.label_name_operator.AutoSize = true;
            this.label_name_operator.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_name_operator.Location = new System.Drawing.Point(211, 42);
            this.label_name_operator.Name = "label_name_operator";
            this.label_name_operator.Size = new System.Drawing.Size(85, 15);
            this.label_name_operator.TabIndex = 3;
            this.label_name_operator.Text = "Исполнитель";
            // 
            // label_tel
            // 
            this.label_tel.AutoSize = true;
            this.label_tel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_tel.Location = new System.Drawing.Point(157, 70);
            this.label_tel.Name = "label_tel";
            this.label_tel.Size = new System.Drawing.Size(139, 15);
            this.label_tel.TabIndex = 4;
            this.label_tel.Text = "Телефон исполнителя";
            // 
            // button_ok
            // 
            this.button_ok.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button_ok.Location = new System.Drawing.Point(224, 246);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(75, 23);
            this.button_ok.TabIndex = 22;
            this.button_ok.Text = "ОК";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(131, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(164, 15);
            this.label2.TabIndex = 7;
            this.label2.Text = "Дата исходного документа";
            // 
            // textBox_Executor
            // 
            this.textBox_Executor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Executor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBox_Executor.Location = new System.Drawing.Point(302, 39);
            this.textBox_Executor.Name = "textBox_Executor";
            this.textBox_Executor.Size = new System.Drawing.Size(310, 22);
            this.textBox_Executor.TabIndex = 9;
            // 
            // textBox_ExecutorTel
            // 
            this.textBox_ExecutorTel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_ExecutorTel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBox_ExecutorTel.Location = new System.Drawing.Point(302, 67);
            this.textBox_ExecutorTel.Name = "textBox_ExecutorTel";
            this.textBox_ExecutorTel.Size = new System.Drawing.Size(310, 22);
            this.textBox_ExecutorTel.TabIndex = 10;
            // 
            // tB_Applicat
            // 
            this.tB_Applicat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tB_Applicat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tB_Applicat.Location = new System.Drawing.Point(302, 95);
            this.tB_Applicat.Name = "tB_Applicat";
            this.tB_Applicat.Size = new System.Drawing.Size(310, 22);
            this.tB_Applicat.TabIndex = 13;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label4.Location = new System.Drawing.Point(194, 98);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 15);
            this.label4.TabIndex = 12;
            this.label4.Text = "ФИО заявителя";
            // 
            // tB_service
            // 
            this.tB_service.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tB_service.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tB_service.Location = new System.Drawing.Point(302, 123);
            this.tB_service.Multiline = true;
            this.tB_service.Name = "tB_service";
            this.tB_service.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tB_service.Size = new System.Drawing.Size(310, 54);
            this.tB_service.TabIndex = 15;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label5.Location = new System.Drawing.Point(193, 126);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(102, 15);
            this.label5.TabIndex = 14;
            this.label5.Text = "Название услуги";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label6.Location = new System.Drawing.Point(18, 186);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(278, 15);
            this.label6.TabIndex = 16;
            this.label6.Text = "Максимальный срок рассмотрения заявления";
            // 
            // dTP_consid
            // 
            this.dTP_consid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dTP_consid.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dTP_consid.Location = new System.Drawing.Point(302, 183);
            this.dTP_consid.Name = "dTP_consid";
            this.dTP_consid.Size = new System.Drawing.Size(310, 21);
            this.dTP_consid.TabIndex = 17;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label7.Location = new System.Drawing.Point(196, 213);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(100, 15);
            this.label7.TabIndex = 22;
            this.label7.Text = "Причина отказа";
            this.label7.Visible = false;
            // 
            // tB_Denial
            // 
            this.tB_Denial.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tB_Denial.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tB_Denial.Location = new System.Drawing.Point(302, 210);
            this.tB_Denial.Name = "tB_Denial";
            this.tB_Denial.Size = new System.Drawing.Size(310, 21);
            this.tB_Denial.TabIndex = 21;
            this.tB_Denial.Visible = false;
            // 
            // button_cancel
            // 
            this.button_cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button_cancel.Location = new System.Drawing.Point(329, 246);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(75, 23);
            this.button_cancel.TabIndex = 23;
            this.button_cancel.Text = "Отмена";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // FormApply
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 282);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tB_Denial);
            this.Controls.Add(this.dTP_consid);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tB_service);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tB_Applicat);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBox_ExecutorTel);
            this.Controls.Add(this.textBox_Executor);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.label_tel);
            this.Controls.Add(this.label_name_operator);
            this.Controls.Add(this.dTP_DateOut);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(640, 321);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(640, 321);
            this.Name = "FormApply";
            this.Text = "Принятие";
            this.Load += new System.EventHandler(this.FormApply_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DateTimePicker dTP_DateOut;
        private System.Windows.Forms.Label label_name_operator;
        private System.Windows.Forms.Label label_tel;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_Executor;
        private System.Windows.Forms.TextBox textBox_ExecutorTel;
        private System.Windows.Forms.TextBox tB_Applicat;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tB_service;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DateTimePicker dTP_consid;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tB_Denial;
        private System.Windows.Forms.Button button_cancel;
    }
}
