/*
 * Loads device profiles from a JSON file in the current directory, then builds one tree node and
 * two rolling text buffers per device. It then starts the sync manager and a 10-second status
 * timer. The manager's ActivityChange and ConvertProcess events append timestamped entries to the
 * device's buffer under its lock and trim it past a size limit. They use Invoke to push the line
 * to the UI only when that device's node is current. Clicking a node reloads both text boxes from
 * its buffers. Closing asks for confirmation, then stops the timer and the manager.
 */
using GrfFileFtpSync;
using GrfConverter;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Policy;
using System.Text;
using System.Windows.Forms;

namespace GrfSyncCommunicator
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Created in MainForm_Load; the menu, timer and closing handlers all read it, so they rely
        /// on Load having run first.
        /// </summary>
        GrfFileFtpSyncClientManager _grfFileFtpSyncClientManager;
        /// <summary>
        /// FTP sync log per device, keyed by DeviceName; keys are added only in Load, so events for
        /// any other name are dropped by the TryGetValue checks.
        /// </summary>
        ConcurrentDictionary<string, StringBuilder> _grfManagerMessages = new ConcurrentDictionary<string, StringBuilder>();
        /// <summary>
        /// Conversion log per device, with the same keys and rules as the FTP sync buffers.
        /// </summary>
        ConcurrentDictionary<string, StringBuilder> _ctaManagerMessages = new ConcurrentDictionary<string, StringBuilder>();
        /// <summary>
        /// Node whose logs are on screen: the first node after Load, then whichever node was last
        /// clicked. Its Text equals a DeviceName and decides which events reach the text boxes.
        /// </summary>
        TreeNode _currentSelectedNode = null;
        /// <summary>
        /// Character limit used by both the buffers and the text boxes: past it, buffers drop their
        /// oldest lines and boxes reload from the buffer.
        /// </summary>
        int _messageBoxBufferSize = 100000;
        /// <summary>
        /// Built from the working directory, not the executable's folder, so it depends on where
        /// the process was started.
        /// </summary>
        string _configFileName = Directory.GetCurrentDirectory() + "\\GrfFileFtpClientProfiles.json";
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread and may change tree nodes directly.
        /// </summary>
        Timer _deviceStatusUpdate = new Timer();

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Delegate types passed to Invoke to run the box updates on the UI thread.
        /// </summary>
        private delegate void UpdateConvertAgentMessageHandler(string message);
        private delegate void UpdateGrfFtpSyncMessageHandler(string message);

        private UpdateGrfFtpSyncMessageHandler _updateGrfFtpSyncMessageHandler;
        private UpdateConvertAgentMessageHandler _updateConvertAgentMessageHandler;

        /// <summary>
        /// Runs on the UI thread. Once the box passes the limit, it clears the box and reloads it
        /// from the current node's buffer instead of appending. That buffer was already trimmed and
        /// already holds the new message.
        /// </summary>
        private void UpdateGrfConvertAgentMessage(string message)
        {
            if (tb_GrfConvertAgentMessage.IsDisposed) return;

            if (tb_GrfConvertAgentMessage.Text.Length > _messageBoxBufferSize)
            {
                if (_ctaManagerMessages.TryGetValue(_currentSelectedNode.Text, out var sb))
                {
                    tb_GrfConvertAgentMessage.Clear();
                    lock (sb) tb_GrfConvertAgentMessage.AppendText(sb.ToString());
                }
            }
            else
            {
                tb_GrfConvertAgentMessage.AppendText(message);
                tb_GrfConvertAgentMessage.AppendText("\r\n");
            }
            tb_GrfConvertAgentMessage.ScrollToCaret();
        }

        /// <summary>
        /// Each entry is "time [step]", a line break, the message and a line break; AppendLine adds
        /// one more, so entries are separated by a blank line.
        /// </summary>
        private void GrfManager_ConvertProcess(object sender, GrfFileFtpSyncClientManager.ManagedClientConvertProcessEventArgs e)
        {
            var client = e.Client;

            if (_ctaManagerMessages.TryGetValue(client.DeviceName, out var sb))
            {
                var message = string.Format("{0} [{1}]\r\n{2}\r\n", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), e.CurrentStep, e.Message);
                // Polling, manual conversion and the UI thread all use the buffer, so it is changed and read under its lock.
                lock (sb)
                {
                    sb.AppendLine(message);
                    // Finds the 20th '\r' (the search starts at serial + 1, so index 0 is skipped)
                    // and removes everything before it. With single-line messages each entry holds
                    // three '\r', so about six entries go.
                    if (sb.Length > _messageBoxBufferSize)
                    {
                        int serial = 0;
                        for (int i = 0; i < 20; i++)
                        {
                            try
                            {
                                serial = sb.ToString().IndexOf('\r', serial + 1);
                            }
                            catch { }
                        }
                        if (serial > 0)
                        {
                            sb.Remove(0, serial);
                        }
                    }
                }

                // Only the device on screen is pushed to the box; the IsDisposed check stops
                // Invoke on a disposed form.
                if (_currentSelectedNode != null)
                {
                    if (_currentSelectedNode.Text == client.DeviceName)
                    {
                        if (!IsDisposed) Invoke(_updateConvertAgentMessageHandler, message);
                    }
                }
            }
        }

        /// <summary>
        /// Left and right clicks both land here, so a right-click picks the node before the shared
        /// context menu acts on _currentSelectedNode. Each box is replaced by a snapshot of the
        /// buffer taken under its lock.
        /// </summary>
        private void Tv_GrfDevices_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            _currentSelectedNode = e.Node;
            StringBuilder sb;
            if (_grfManagerMessages.TryGetValue(e.Node.Name, out sb))
            {
                lock (sb) tb_GrfFtpSyncMessage.Text = sb.ToString();
            }
            if (_ctaManagerMessages.TryGetValue(e.Node.Name, out sb))
            {
                lock (sb) tb_GrfConvertAgentMessage.Text = sb.ToString();
            }
        }

        /// <summary>
        /// Same reload-or-append rule as UpdateGrfConvertAgentMessage, applied to the FTP sync box.
        /// </summary>
        private void UpdateGrfFtpSyncMessage(string message)
        {
            if (tb_GrfFtpSyncMessage.IsDisposed) return;

            if (tb_GrfFtpSyncMessage.Text.Length > _messageBoxBufferSize)
            {
                if (_grfManagerMessages.TryGetValue(_currentSelectedNode.Text, out var sb))
                {
                    tb_GrfFtpSyncMessage.Clear();
                    lock (sb) tb_GrfFtpSyncMessage.AppendText(sb.ToString());
                }
            }
            else
            {
                tb_GrfFtpSyncMessage.AppendText(message);
                tb_GrfFtpSyncMessage.AppendText("\r\n");
            }
            tb_GrfFtpSyncMessage.ScrollToCaret();
        }

        /// <summary>
        /// Same as GrfManager_ConvertProcess, but trimming stops at the 10th '\r', about three
        /// single-line entries.
        /// </summary>
        private void GrfManager_ActivityChange(object sender, GrfFileFtpSyncClientManager.ManagedClientActivityChangeEventArgs e)
        {
            if (_grfManagerMessages.TryGetValue(e.Client.DeviceName, out var sb))
            {
                var message = string.Format("{0} [{1}]\r\n{2}\r\n", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), e.CurrentStep, e.Message);
                lock (sb)
                {
                    sb.AppendLine(message);
                    if (sb.Length > _messageBoxBufferSize)
                    {
                        int serial = 0;
                        for (int i = 0; i < 10; i++)
                        {
                            try
                            {
                                serial = sb.ToString().IndexOf('\r', serial + 1);
                            }
                            catch { }
                        }
                        if (serial > 0)
                        {
                            sb.Remove(0, serial);
                        }
                    }
                }
                if (_currentSelectedNode != null)
                {
                    if (_currentSelectedNode.Text == e.Client.DeviceName) Invoke(_updateGrfFtpSyncMessageHandler, message);
                }
            }
        }

        /// <summary>
        /// Order matters: the Invoke delegates, buffers and nodes exist before the events are
        /// subscribed and Start is called, so the first event finds its buffer.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            _updateGrfFtpSyncMessageHandler = new UpdateGrfFtpSyncMessageHandler(UpdateGrfFtpSyncMessage);
            _updateConvertAgentMessageHandler = new UpdateConvertAgentMessageHandler(UpdateGrfConvertAgentMessage);
            _grfFileFtpSyncClientManager = new GrfFileFtpSyncClientManager();
            _grfFileFtpSyncClientManager.LoadClientProfilesFromFile(_configFileName);

            int count = 0;
            // One menu shared by all nodes; its handlers find the device through
            // _currentSelectedNode.
            ContextMenu cm = new ContextMenu();

            var omi = new System.Windows.Forms.MenuItem("開啟Grf原始檔案資料夾");
            omi.Click += OpenGrfRawFileFolder_Click;

            var oci = new System.Windows.Forms.MenuItem("開啟轉換檔案資料夾");
            oci.Click += OpenConvertedFileFolder_Click;

            cm.MenuItems.Add(omi);
            cm.MenuItems.Add(oci);

            // Sorted by DeviceName, so the tree is alphabetical. Name is set to DeviceName because
            // the timer looks nodes up with Nodes[name]; TryAdd keeps the first buffer if two
            // devices share a name.
            foreach (GrfFileFtpSyncClient client in _grfFileFtpSyncClientManager.Clients.OrderBy(c => c.DeviceName))
            {
                _grfManagerMessages.TryAdd(client.DeviceName, new StringBuilder());
                _ctaManagerMessages.TryAdd(client.DeviceName, new StringBuilder());

                TreeNode treeNode = new TreeNode(client.DeviceName);
                treeNode.Name = client.DeviceName;
                treeNode.ContextMenu = cm;

                tv_GrfDevices.Nodes.Add(treeNode);
                treeNode.ImageIndex = 0;
                count++;
            }
            tv_GrfDevices.NodeMouseClick += Tv_GrfDevices_NodeMouseClick;
            if (tv_GrfDevices.Nodes != null && tv_GrfDevices.Nodes.Count > 0)
            {
                _currentSelectedNode = tv_GrfDevices.Nodes[0];
            }
            _grfFileFtpSyncClientManager.ActivityChange += GrfManager_ActivityChange;
            _grfFileFtpSyncClientManager.ConvertProcess += GrfManager_ConvertProcess;
            _grfFileFtpSyncClientManager.Start();
            // 10000 ms, so icons refresh every 10 seconds.
            _deviceStatusUpdate.Interval = 10000;
            _deviceStatusUpdate.Tick += _deviceStatusUpdate_Tick;
            _deviceStatusUpdate.Start();
        }

        /// <summary>
        /// Index 0 is the image keyed disconnected.png and 1 is connected.png. A device whose last
        /// file arrived 25 minutes ago gets 25 &gt; 20, so it shows index 0.
        /// </summary>
        private void _deviceStatusUpdate_Tick(object sender, EventArgs e)
        {
            foreach(var client in _grfFileFtpSyncClientManager.Clients)
            {
                //20分鐘裡沒接收過新檔才判認為斷訊
                if((DateTimeOffset.Now - client.LastRecvFileDt).TotalMinutes > 20)
                    tv_GrfDevices.Nodes[client.DeviceName].ImageIndex = 0;
                else
                    tv_GrfDevices.Nodes[client.DeviceName].ImageIndex = 1;
            }
            // The selected node is drawn with its own SelectedImageIndex, which AfterSelect pins, so it
            // is copied from the node's status icon to keep that visible when selected.
            if (tv_GrfDevices.SelectedNode != null)
                tv_GrfDevices.SelectedNode.SelectedImageIndex = tv_GrfDevices.SelectedNode.ImageIndex;
        }

        /// <summary>
        /// Opens the converted-file root in the shell when the client's ConverterAgent is a
        /// GrfConverterAgent, and shows an error box if the folder is missing.
        /// </summary>
        private void OpenConvertedFileFolder_Click(object sender, EventArgs e)
        {
            var client = _grfFileFtpSyncClientManager.Clients.FirstOrDefault(g => g.DeviceName == _currentSelectedNode.Text);
            if (client.ConverterAgent is GrfConverterAgent converter)
            {
                if (Directory.Exists(converter.ConvertedFileRoot))
                    System.Diagnostics.Process.Start(converter.ConvertedFileRoot);
                else
                    MessageBox.Show("目錄不存在", "錯誤", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the client's raw file root folder; nothing happens if no client matches the node
        /// text.
        /// </summary>
        private void OpenGrfRawFileFolder_Click(object sender, EventArgs e)
        {
            var client = _grfFileFtpSyncClientManager.Clients.FirstOrDefault(g => g.DeviceName == _currentSelectedNode.Text);
            if (client != null)
            {
                if (Directory.Exists(client.Settings.GrfFileRootFolder))
                    System.Diagnostics.Process.Start(client.Settings.GrfFileRootFolder);
                else
                    MessageBox.Show("目錄不存在", "錯誤", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Close raises FormClosing, so the exit item still asks for confirmation.
        /// </summary>
        private void existXToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shows a modal conversion dialog for the device on screen; the using block disposes it
        /// after it closes.
        /// </summary>
        private void 手動轉換MToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no device in the profile file there is no node, and nothing to convert.
            if (_currentSelectedNode == null) return;
            var client = _grfFileFtpSyncClientManager.GetClient(_currentSelectedNode.Text);

            using (var manualConvertForm = new ManualConvertForm(client))
                manualConvertForm.ShowDialog();
        }

        /// <summary>
        /// The prompt defaults to No. The file is copied to its own name plus ".bak" and ten digits
        /// of month, day, hour, minute and second, then opened with the program the shell
        /// associates with it.
        /// </summary>
        private void 修改設定參數檔案PToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("修改設定檔錯誤可能會造成系統無法啟動，請注意，是否繼續?", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                return;
            File.Copy(_configFileName, _configFileName + ".bak" + DateTime.Now.ToString("MMddHHmmss"));
            System.Diagnostics.Process.Start(_configFileName);
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Modal about box, disposed when closed.
        /// </summary>
        private void 關於AToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (AboutBox aboutBox = new AboutBox())
                aboutBox.ShowDialog();
        }

        /// <summary>
        /// Choosing No cancels the close. Otherwise the timer stops before the manager, so no tick
        /// runs against stopped clients.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (MessageBox.Show("是否關閉系統?", "訊息", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                e.Cancel = true;
            }
            else
            {
                _deviceStatusUpdate.Stop();
                _grfFileFtpSyncClientManager.Stop();
            }
        }

        /// <summary>
        /// The designer sets SelectedImageIndex to 0, so without this a selected node would always
        /// show the disconnected icon.
        /// </summary>
        private void tv_GrfDevices_AfterSelect(object sender, TreeViewEventArgs e)
        {
            e.Node.SelectedImageIndex = e.Node.ImageIndex;
        }
    }
}
