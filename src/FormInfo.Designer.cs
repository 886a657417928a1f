namespace FTP_doc
{
    partial class FormInfo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInfo));
            this.lab_applicant = new System.Windows.Forms.Label();
            this.tB_applicant = new System.Windows.Forms.TextBox();
            this.lab_child = new System.Windows.Forms.Label();
            this.tB_child = new System.Windows.Forms.TextBox();
            this.lab_service = new System.Windows.Forms.Label();
            this.tB_service = new System.Windows.Forms.TextBox();
            this.lab_idGosuslug = new System.Windows.Forms.Label();
            this.tB_idGosuslug = new System.Windows.Forms.TextBox();
            this.lab_status = new System.Windows.Forms.Label();
            this.tB_status = new System.Windows.Forms.TextBox();
            this.lab_dateAdd = new System.Windows.Forms.Label();
            this.tB_dateAdd = new System.Windows.Forms.TextBox();
            this.lab_dateIspoln = new System.Windows.Forms.Label();
            this.tB_dateIspoln = new System.Windows.Forms.TextBox();
            this.lab_office = new System.Windows.Forms.Label();
            this.tB_office = new System.Windows.Forms.TextBox();
            this.lab_logs = new System.Windows.Forms.Label();
            this.dGV_logs = new System.Windows.Forms.DataGridView();
            this.button_close = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_logs)).BeginInit();
            this.SuspendLayout();
            // 
            // lab_applicant
            // 
            this.lab_applicant.AutoSize = true;
            this.lab_applicant.Location = new System.Drawing.Point(20, 18);
            this.lab_applicant.Name = "lab_applicant";
            this.lab_applicant.Text = "ФИО заявителя";
            // 
            // tB_applicant
            // 
            this.tB_applicant.Location = new System.Drawing.Point(150, 15);
            this.tB_applicant.Name = "tB_applicant";
            this.tB_applicant.ReadOnly = true;
            this.tB_applicant.Size = new System.Drawing.Size(470, 20);
            this.tB_applicant.TabIndex = 1;
            // 
            // lab_child
            // 
            this.lab_child.AutoSize = true;
            this.lab_child.Location = new System.Drawing.Point(20, 44);
            this.lab_child.Name = "lab_child";
            this.lab_child.Text = "ФИО ребёнка";
            // 
            // tB_child
            // 
            this.tB_child.Location = new System.Drawing.Point(150, 41);
            this.tB_child.Name = "tB_child";
            this.tB_child.ReadOnly = true;
            this.tB_child.Size = new System.Drawing.Size(470, 20);
            this.tB_child.TabIndex = 3;
            // 
            // lab_service
            // 
            this.lab_service.AutoSize = true;
            this.lab_service.Location = new System.Drawing.Point(20, 70);
            this.lab_service.Name = "lab_service";
            this.lab_service.Text = "Название услуги";
            // 
            // tB_service
            // 
            this.tB_service.Location = new System.Drawing.Point(150, 67);
            this.tB_service.Name = "tB_service";
            this.tB_service.ReadOnly = true;
            this.tB_service.Size = new System.Drawing.Size(470, 20);
            this.tB_service.TabIndex = 5;
            // 
            // lab_idGosuslug
            // 
            this.lab_idGosuslug.AutoSize = true;
            this.lab_idGosuslug.Location = new System.Drawing.Point(20, 96);
            this.lab_idGosuslug.Name = "lab_idGosuslug";
            this.lab_idGosuslug.Text = "ID госуслуги";
            // 
            // tB_idGosuslug
            // 
            this.tB_idGosuslug.Location = new System.Drawing.Point(150, 93);
            this.tB_idGosuslug.Name = "tB_idGosuslug";
            this.tB_idGosuslug.ReadOnly = true;
            this.tB_idGosuslug.Size = new System.Drawing.Size(470, 20);
            this.tB_idGosuslug.TabIndex = 7;
            // 
            // lab_status
            // 
            this.lab_status.AutoSize = true;
            this.lab_status.Location = new System.Drawing.Point(20, 122);
            this.lab_status.Name = "lab_status";
            this.lab_status.Text = "Статус";
            // 
            // tB_status
            // 
            this.tB_status.Location = new System.Drawing.Point(150, 119);
            this.tB_status.Name = "tB_status";
            this.tB_status.ReadOnly = true;
            this.tB_status.Size = new System.Drawing.Size(470, 20);
            this.tB_status.TabIndex = 9;
            // 
            // lab_dateAdd
            // 
            this.lab_dateAdd.AutoSize = true;
            this.lab_dateAdd.Location = new System.Drawing.Point(20, 148);
            this.lab_dateAdd.Name = "lab_dateAdd";
            this.lab_dateAdd.Text = "Дата поступления";
            // 
            // tB_dateAdd
            // 
            this.tB_dateAdd.Location = new System.Drawing.Point(150, 145);
            this.tB_dateAdd.Name = "tB_dateAdd";
            this.tB_dateAdd.ReadOnly = true;
            this.tB_dateAdd.Size = new System.Drawing.Size(470, 20);
            this.tB_dateAdd.TabIndex = 11;
            // 
            // lab_dateIspoln
            // 
            this.lab_dateIspoln.AutoSize = true;
            this.lab_dateIspoln.Location = new System.Drawing.Point(20, 174);
            this.lab_dateIspoln.Name = "lab_dateIspoln";
            this.lab_dateIspoln.Text = "Срок исполнения";
            // 
            // tB_dateIspoln
            // 
            this.tB_dateIspoln.Location = new System.Drawing.Point(150, 171);
            this.tB_dateIspoln.Name = "tB_dateIspoln";
            this.tB_dateIspoln.ReadOnly = true;
            this.tB_dateIspoln.Size = new System.Drawing.Size(470, 20);
            this.tB_dateIspoln.TabIndex = 13;
            // 
            // lab_office
            // 
            this.lab_office.AutoSize = true;
            this.lab_office.Location = new System.Drawing.Point(20, 200);
            this.lab_office.Name = "lab_office";
            this.lab_office.Text = "Учреждение";
            // 
            // tB_office
            // 
            this.tB_office.Location = new System.Drawing.Point(150, 197);
            this.tB_office.Name = "tB_office";
            this.tB_office.ReadOnly = true;
            this.tB_office.Size = new System.Drawing.Size(470, 20);
            this.tB_office.TabIndex = 15;
            // 
            // lab_logs
            // 
            this.lab_logs.AutoSize = true;
            this.lab_logs.Location = new System.Drawing.Point(20, 228);
            this.lab_logs.Name = "lab_logs";
            this.lab_logs.Text = "История обработки";
            // 
            // dGV_logs
            // 
            this.dGV_logs.AllowUserToAddRows = false;
            this.dGV_logs.AllowUserToDeleteRows = false;
            this.dGV_logs.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dGV_logs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_logs.Location = new System.Drawing.Point(20, 246);
            this.dGV_logs.Name = "dGV_logs";
            this.dGV_logs.ReadOnly = true;
            this.dGV_logs.RowHeadersVisible = false;
            this.dGV_logs.Size = new System.Drawing.Size(600, 180);
            this.dGV_logs.TabIndex = 17;
            // 
            // button_close
            // 
            this.button_close.Location = new System.Drawing.Point(282, 440);
            this.button_close.Name = "button_close";
            this.button_close.Size = new System.Drawing.Size(75, 23);
            this.button_close.TabIndex = 18;
            this.button_close.Text = "Закрыть";
            this.button_close.UseVisualStyleBackColor = true;
            this.button_close.Click += new System.EventHandler(this.button_close_Click);
            // 
            // FormInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 476);
            this.Controls.Add(this.button_close);
            this.Controls.Add(this.dGV_logs);
            this.Controls.Add(this.lab_logs);
            this.Controls.Add(this.tB_office);
            this.Controls.Add(this.lab_office);
            this.Controls.Add(this.tB_dateIspoln);
            this.Controls.Add(this.lab_dateIspoln);
            this.Controls.Add(this.tB_dateAdd);
            this.Controls.Add(this.lab_dateAdd);
            this.Controls.Add(this.tB_status);
            this.Controls.Add(this.lab_status);
            this.Controls.Add(this.tB_idGosuslug);
            this.Controls.Add(this.lab_idGosuslug);
            this.Controls.Add(this.tB_service);
            this.Controls.Add(this.lab_service);
            this.Controls.Add(this.tB_child);
            this.Controls.Add(this.lab_child);
            this.Controls.Add(this.tB_applicant);
            this.Controls.Add(this.lab_applicant);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInfo";
            this.Text = "Информация о заявке";
            this.Load += new System.EventHandler(this.FormInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_logs)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lab_applicant;
        private System.Windows.Forms.TextBox tB_applicant;
        private System.Windows.Forms.Label lab_child;
        private System.Windows.Forms.TextBox tB_child;
        private System.Windows.Forms.Label lab_service;
        private System.Windows.Forms.TextBox tB_service;
        private System.Windows.Forms.Label lab_idGosuslug;
        private System.Windows.Forms.TextBox tB_idGosuslug;
        private System.Windows.Forms.Label lab_status;
        private System.Windows.Forms.TextBox tB_status;
        private System.Windows.Forms.Label lab_dateAdd;
        private System.Windows.Forms.TextBox tB_dateAdd;
        private System.Windows.Forms.Label lab_dateIspoln;
        private System.Windows.Forms.TextBox tB_dateIspoln;
        private System.Windows.Forms.Label lab_office;
        private System.Windows.Forms.TextBox tB_office;
        private System.Windows.Forms.Label lab_logs;
        private System.Windows.Forms.DataGridView dGV_logs;
        private System.Windows.Forms.Button button_close;
    }
}
