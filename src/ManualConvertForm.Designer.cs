namespace GrfSyncCommunicator
{
    partial class ManualConvertForm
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
            this.lb_GrfFiles = new System.Windows.Forms.ListBox();
            this.btn_Convert = new System.Windows.Forms.Button();
            this.tb_ConvertMessage = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lb_GrfFiles
            // 
            this.lb_GrfFiles.Location = new System.Drawing.Point(12, 12);
            this.lb_GrfFiles.Name = "lb_GrfFiles";
            this.lb_GrfFiles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lb_GrfFiles.Size = new System.Drawing.Size(460, 200);
            this.lb_GrfFiles.TabIndex = 0;
            // 
            // btn_Convert
            // 
            this.btn_Convert.Location = new System.Drawing.Point(372, 218);
            this.btn_Convert.Name = "btn_Convert";
            this.btn_Convert.Size = new System.Drawing.Size(100, 36);
            this.btn_Convert.TabIndex = 1;
            this.btn_Convert.Text = "轉換";
            this.btn_Convert.UseVisualStyleBackColor = true;
            this.btn_Convert.Click += new System.EventHandler(this.btn_Convert_Click);
            // 
            // tb_ConvertMessage
            // 
            this.tb_ConvertMessage.BackColor = System.Drawing.Color.Black;
            this.tb_ConvertMessage.ForeColor = System.Drawing.Color.LimeGreen;
            this.tb_ConvertMessage.Location = new System.Drawing.Point(12, 262);
            this.tb_ConvertMessage.Multiline = true;
            this.tb_ConvertMessage.Name = "tb_ConvertMessage";
            this.tb_ConvertMessage.ReadOnly = true;
            this.tb_ConvertMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tb_ConvertMessage.Size = new System.Drawing.Size(460, 150);
            this.tb_ConvertMessage.TabIndex = 2;
            // 
            // ManualConvertForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 424);
            this.Controls.Add(this.lb_GrfFiles);
            this.Controls.Add(this.btn_Convert);
            this.Controls.Add(this.tb_ConvertMessage);
            this.Font = new System.Drawing.Font("微軟正黑體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ManualConvertForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListBox lb_GrfFiles;
        private System.Windows.Forms.Button btn_Convert;
        private System.Windows.Forms.TextBox tb_ConvertMessage;
    }
}
