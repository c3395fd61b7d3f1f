namespace ClientSoft.dormeren.lanremex.com
{
    partial class frmTelSetting
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDiallingCode = new System.Windows.Forms.TextBox();
            this.txtDiallingIP = new System.Windows.Forms.TextBox();
            this.txtDiallingPrefix = new System.Windows.Forms.TextBox();
            this.numRecordingSaveDays = new System.Windows.Forms.NumericUpDown();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numRecordingSaveDays)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "本地区号：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.TabIndex = 1;
            this.label2.Text = "IP 拨号前缀：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 75);
            this.label3.Name = "label3";
            this.label3.TabIndex = 2;
            this.label3.Text = "外线前缀：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 105);
            this.label4.Name = "label4";
            this.label4.TabIndex = 3;
            this.label4.Text = "录音保存天数：";
            // 
            // txtDiallingCode
            // 
            this.txtDiallingCode.Location = new System.Drawing.Point(110, 12);
            this.txtDiallingCode.Name = "txtDiallingCode";
            this.txtDiallingCode.Size = new System.Drawing.Size(150, 21);
            this.txtDiallingCode.TabIndex = 4;
            // 
            // txtDiallingIP
            // 
            this.txtDiallingIP.Location = new System.Drawing.Point(110, 42);
            this.txtDiallingIP.Name = "txtDiallingIP";
            this.txtDiallingIP.Size = new System.Drawing.Size(150, 21);
            this.txtDiallingIP.TabIndex = 5;
            // 
            // txtDiallingPrefix
            // 
            this.txtDiallingPrefix.Location = new System.Drawing.Point(110, 72);
            this.txtDiallingPrefix.Name = "txtDiallingPrefix";
            this.txtDiallingPrefix.Size = new System.Drawing.Size(150, 21);
            this.txtDiallingPrefix.TabIndex = 6;
            // 
            // numRecordingSaveDays
            // 
            this.numRecordingSaveDays.Location = new System.Drawing.Point(110, 102);
            this.numRecordingSaveDays.Maximum = new decimal(new int[] {
            3650,
            0,
            0,
            0});
            this.numRecordingSaveDays.Name = "numRecordingSaveDays";
            this.numRecordingSaveDays.Size = new System.Drawing.Size(150, 21);
            this.numRecordingSaveDays.TabIndex = 7;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(107, 140);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(188, 140);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmTelSetting
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(280, 176);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numRecordingSaveDays);
            this.Controls.Add(this.txtDiallingPrefix);
            this.Controls.Add(this.txtDiallingIP);
            this.Controls.Add(this.txtDiallingCode);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTelSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "电话设置";
            ((System.ComponentModel.ISupportInitialize)(this.numRecordingSaveDays)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtDiallingCode;
        private System.Windows.Forms.TextBox txtDiallingIP;
        private System.Windows.Forms.TextBox txtDiallingPrefix;
        private System.Windows.Forms.NumericUpDown numRecordingSaveDays;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
