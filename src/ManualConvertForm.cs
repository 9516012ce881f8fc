/*
 * Lists the GRF files in one device's raw folder, sorted by name, and converts the selected ones
 * through that device's converter agent. Each result or failure line is appended to the form's
 * log. A missing raw folder leaves the list empty.
 */
using GrfFileFtpSync;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace GrfSyncCommunicator
{
    public partial class ManualConvertForm : Form
    {
        GrfFileFtpSyncClient _client;

        public ManualConvertForm(GrfFileFtpSyncClient client)
        {
            InitializeComponent();
            _client = client;
            Text = "手動轉換 - " + client.DeviceName;
            if (Directory.Exists(client.Settings.GrfFileRootFolder))
                lb_GrfFiles.Items.AddRange(Directory.GetFiles(client.Settings.GrfFileRootFolder, "*.grf").Select(Path.GetFileName).OrderBy(n => n).ToArray());
        }

        private void btn_Convert_Click(object sender, EventArgs e)
        {
            // With nothing selected, only a hint is logged and the agent is never called.
            if (lb_GrfFiles.SelectedItems.Count == 0)
            {
                tb_ConvertMessage.AppendText("請先選擇要轉換的檔案\r\n");
                return;
            }
            // Each file goes through the device's own agent, so the main window's tab logs it too.
            foreach (string fileName in lb_GrfFiles.SelectedItems)
                tb_ConvertMessage.AppendText(_client.ConverterAgent.Convert(Path.Combine(_client.Settings.GrfFileRootFolder, fileName)) + "\r\n");
        }
    }
}
