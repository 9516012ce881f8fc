namespace GrfSyncCommunicator
{
    partial class MainForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.existXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.工具TToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.手動轉換MToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修改設定參數檔案PToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.關於AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tv_GrfDevices = new System.Windows.Forms.TreeView();
            this.IL_DeviceStatus = new System.Windows.Forms.ImageList(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tp_GrfFtpSynceStatus = new System.Windows.Forms.TabPage();
            this.tb_GrfFtpSyncMessage = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tb_GrfConvertAgentMessage = new System.Windows.Forms.TextBox();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tp_GrfFtpSynceStatus.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.existXToolStripMenuItem,
            this.工具TToolStripMenuItem,
            this.關於AToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(7, 3, 0, 3);
            this.menuStrip1.Size = new System.Drawing.Size(903, 30);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "mainMenuStrip";
            // 
            // existXToolStripMenuItem
            // 
            this.existXToolStripMenuItem.Name = "existXToolStripMenuItem";
            this.existXToolStripMenuItem.Size = new System.Drawing.Size(71, 24);
            this.existXToolStripMenuItem.Text = "關閉(&X)";
            this.existXToolStripMenuItem.Click += new System.EventHandler(this.existXToolStripMenuItem_Click);
            // 
            // 工具TToolStripMenuItem
            // 
            this.工具TToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.手動轉換MToolStripMenuItem,
            this.修改設定參數檔案PToolStripMenuItem});
            this.工具TToolStripMenuItem.Name = "工具TToolStripMenuItem";
            this.工具TToolStripMenuItem.Size = new System.Drawing.Size(69, 24);
            this.工具TToolStripMenuItem.Text = "工具(&T)";
            // 
            // 手動轉換MToolStripMenuItem
            // 
            this.手動轉換MToolStripMenuItem.Name = "手動轉換MToolStripMenuItem";
            this.手動轉換MToolStripMenuItem.Size = new System.Drawing.Size(223, 26);
            this.手動轉換MToolStripMenuItem.Text = "手動轉換(&M)";
            this.手動轉換MToolStripMenuItem.Click += new System.EventHandler(this.手動轉換MToolStripMenuItem_Click);
            // 
            // 修改設定參數檔案PToolStripMenuItem
            // 
            this.修改設定參數檔案PToolStripMenuItem.Name = "修改設定參數檔案PToolStripMenuItem";
            this.修改設定參數檔案PToolStripMenuItem.Size = new System.Drawing.Size(223, 26);
            this.修改設定參數檔案PToolStripMenuItem.Text = "修改設定參數檔案(&P)";
            this.修改設定參數檔案PToolStripMenuItem.Click += new System.EventHandler(this.修改設定參數檔案PToolStripMenuItem_Click);
            // 
            // 關於AToolStripMenuItem
            // 
            this.關於AToolStripMenuItem.Name = "關於AToolStripMenuItem";
            this.關於AToolStripMenuItem.Size = new System.Drawing.Size(71, 24);
            this.關於AToolStripMenuItem.Text = "關於(&A)";
            this.關於AToolStripMenuItem.Click += new System.EventHandler(this.關於AToolStripMenuItem_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 30);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tv_GrfDevices);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer1.Size = new System.Drawing.Size(903, 539);
            this.splitContainer1.SplitterDistance = 166;
            this.splitContainer1.TabIndex = 1;
            // 
            // tv_GrfDevices
            // 
            this.tv_GrfDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tv_GrfDevices.ImageIndex = 0;
            this.tv_GrfDevices.ImageList = this.IL_DeviceStatus;
            this.tv_GrfDevices.Location = new System.Drawing.Point(0, 0);
            this.tv_GrfDevices.Name = "tv_GrfDevices";
            this.tv_GrfDevices.SelectedImageIndex = 0;
            this.tv_GrfDevices.Size = new System.Drawing.Size(166, 539);
            this.tv_GrfDevices.TabIndex = 0;
            this.tv_GrfDevices.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tv_GrfDevices_AfterSelect);
            // 
            // IL_DeviceStatus
            // 
            this.IL_DeviceStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IL_DeviceStatus.ImageStream")));
            this.IL_DeviceStatus.TransparentColor = System.Drawing.Color.Transparent;
            this.IL_DeviceStatus.Images.SetKeyName(0, "disconnected.png");
            this.IL_DeviceStatus.Images.SetKeyName(1, "connected.png");
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tp_GrfFtpSynceStatus);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(733, 539);
            this.tabControl1.TabIndex = 0;
            // 
            // tp_GrfFtpSynceStatus
            // 
            this.tp_GrfFtpSynceStatus.Controls.Add(this.tb_GrfFtpSyncMessage);
            this.tp_GrfFtpSynceStatus.Location = new System.Drawing.Point(4, 28);
            this.tp_GrfFtpSynceStatus.Name = "tp_GrfFtpSynceStatus";
            this.tp_GrfFtpSynceStatus.Padding = new System.Windows.Forms.Padding(3);
            this.tp_GrfFtpSynceStatus.Size = new System.Drawing.Size(725, 507);
            this.tp_GrfFtpSynceStatus.TabIndex = 0;
            this.tp_GrfFtpSynceStatus.Text = "FTP 檔案同步狀態";
            this.tp_GrfFtpSynceStatus.UseVisualStyleBackColor = true;
            // 
            // tb_GrfFtpSyncMessage
            // 
            this.tb_GrfFtpSyncMessage.BackColor = System.Drawing.Color.Black;
            this.tb_GrfFtpSyncMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_GrfFtpSyncMessage.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tb_GrfFtpSyncMessage.ForeColor = System.Drawing.Color.LimeGreen;
            this.tb_GrfFtpSyncMessage.Location = new System.Drawing.Point(3, 3);
            this.tb_GrfFtpSyncMessage.Multiline = true;
            this.tb_GrfFtpSyncMessage.Name = "tb_GrfFtpSyncMessage";
            this.tb_GrfFtpSyncMessage.ReadOnly = true;
            this.tb_GrfFtpSyncMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tb_GrfFtpSyncMessage.Size = new System.Drawing.Size(719, 501);
            this.tb_GrfFtpSyncMessage.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.tb_GrfConvertAgentMessage);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(725, 510);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "檔案轉換狀態";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tb_GrfConvertAgentMessage
            // 
            this.tb_GrfConvertAgentMessage.BackColor = System.Drawing.Color.Black;
            this.tb_GrfConvertAgentMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_GrfConvertAgentMessage.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tb_GrfConvertAgentMessage.ForeColor = System.Drawing.Color.LimeGreen;
            this.tb_GrfConvertAgentMessage.Location = new System.Drawing.Point(3, 3);
            this.tb_GrfConvertAgentMessage.Multiline = true;
            this.tb_GrfConvertAgentMessage.Name = "tb_GrfConvertAgentMessage";
            this.tb_GrfConvertAgentMessage.ReadOnly = true;
            this.tb_GrfConvertAgentMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tb_GrfConvertAgentMessage.Size = new System.Drawing.Size(719, 504);
            this.tb_GrfConvertAgentMessage.TabIndex = 1;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(903, 569);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "MainForm";
            this.Text = "大地電場紀錄儀 資料同步轉換工具";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tp_GrfFtpSynceStatus.ResumeLayout(false);
            this.tp_GrfFtpSynceStatus.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView tv_GrfDevices;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tp_GrfFtpSynceStatus;
        private System.Windows.Forms.TextBox tb_GrfFtpSyncMessage;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TextBox tb_GrfConvertAgentMessage;
        private System.Windows.Forms.ToolStripMenuItem existXToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 工具TToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 手動轉換MToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 修改設定參數檔案PToolStripMenuItem;
        private System.Windows.Forms.ImageList IL_DeviceStatus;
        private System.Windows.Forms.ToolStripMenuItem 關於AToolStripMenuItem;
    }
}
