namespace ClientSoft.dormeren.lanremex.com
{
    partial class frmKehubao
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
            this.listRecordings = new System.Windows.Forms.ListView();
            this.columnDate = new System.Windows.Forms.ColumnHeader();
            this.columnTime = new System.Windows.Forms.ColumnHeader();
            this.columnChannel = new System.Windows.Forms.ColumnHeader();
            this.columnInOut = new System.Windows.Forms.ColumnHeader();
            this.columnNum = new System.Windows.Forms.ColumnHeader();
            this.columnLength = new System.Windows.Forms.ColumnHeader();
            this.btnPlay = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listRecordings
            // 
            this.listRecordings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listRecordings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnDate,
            this.columnTime,
            this.columnChannel,
            this.columnInOut,
            this.columnNum,
            this.columnLength});
            this.listRecordings.FullRowSelect = true;
            this.listRecordings.Location = new System.Drawing.Point(12, 12);
            this.listRecordings.MultiSelect = false;
            this.listRecordings.Name = "listRecordings";
            this.listRecordings.Size = new System.Drawing.Size(500, 300);
            this.listRecordings.TabIndex = 0;
            this.listRecordings.UseCompatibleStateImageBehavior = false;
            this.listRecordings.View = System.Windows.Forms.View.Details;
            this.listRecordings.DoubleClick += new System.EventHandler(this.btnPlay_Click);
            // 
            // columnDate
            // 
            this.columnDate.Text = "日期";
            this.columnDate.Width = 80;
            // 
            // columnTime
            // 
            this.columnTime.Text = "时间";
            this.columnTime.Width = 70;
            // 
            // columnChannel
            // 
            this.columnChannel.Text = "通道";
            this.columnChannel.Width = 45;
            // 
            // columnInOut
            // 
            this.columnInOut.Text = "呼入/呼出";
            this.columnInOut.Width = 70;
            // 
            // columnNum
            // 
            this.columnNum.Text = "号码";
            this.columnNum.Width = 120;
            // 
            // columnLength
            // 
            this.columnLength.Text = "时长";
            this.columnLength.Width = 80;
            // 
            // btnPlay
            // 
            this.btnPlay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlay.Location = new System.Drawing.Point(437, 322);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(75, 23);
            this.btnPlay.TabIndex = 1;
            this.btnPlay.Text = "播放";
            this.btnPlay.UseVisualStyleBackColor = true;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // frmKehubao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(524, 357);
            this.Controls.Add(this.btnPlay);
            this.Controls.Add(this.listRecordings);
            this.Name = "frmKehubao";
            this.Text = "录音管理";
            this.Load += new System.EventHandler(this.frmKehubao_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView listRecordings;
        private System.Windows.Forms.ColumnHeader columnDate;
        private System.Windows.Forms.ColumnHeader columnTime;
        private System.Windows.Forms.ColumnHeader columnChannel;
        private System.Windows.Forms.ColumnHeader columnInOut;
        private System.Windows.Forms.ColumnHeader columnNum;
        private System.Windows.Forms.ColumnHeader columnLength;
        private System.Windows.Forms.Button btnPlay;
    }
}
