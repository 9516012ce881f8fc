/*
 * Drives MainForm through reflection with one running stub device, B, and one profile, A, on a
 * port nothing listens on.
 */
using GrfFileFtpSync;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static GrfSyncCommunicator.Tests.TestDevice;

namespace GrfSyncCommunicator.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void StartListsDevicesSortedAndShowsEachDevicesLogAndStatus()
        {
            var root = NewFolder();
            using (var device = new TestDevice(Path.Combine(root, "recorder")))
            {
                WriteGrf(Path.Combine(device.Folder, "20260101000000.grf"), 1767225600, 1000, 1, 5);
                int missingPort = FreePort();
                var missingDevice = Profile("A", missingPort, root);
                missingDevice.PollIntervalSeconds = 60;
                WriteProfiles(root, Profile("B", device.Port, root), missingDevice);
                // The form is created with the folder holding the profile file as the current
                // directory.
                Directory.SetCurrentDirectory(root);
                using (var form = new MainForm())
                {
                    form.Show();
                    var manager = Field<GrfFileFtpSyncClientManager>(form, "_grfFileFtpSyncClientManager");
                    try
                    {
                        var tree = Field<TreeView>(form, "tv_GrfDevices");
                        // The profiles are written as B then A, yet the tree lists A first, so the
                        // nodes are sorted by name.
                        Assert.Equal(new[] { "A", "B" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                        var syncLog = Field<TextBox>(form, "tb_GrfFtpSyncMessage");
                        var convertLog = Field<TextBox>(form, "tb_GrfConvertAgentMessage");
                        // The first device is shown until another is clicked.
                        WaitUntil(() => syncLog.Text.Contains("[同步失敗]"));
                        Call(form, "Tv_GrfDevices_NodeMouseClick", tree, new TreeNodeMouseClickEventArgs(tree.Nodes["B"], MouseButtons.Left, 1, 0, 0));
                        WaitUntil(() => syncLog.Text.Contains("20260101000000.grf") && convertLog.Text.Contains("轉換完成"));
                        // After switching to B, the log must not show A's connection line, so it
                        // holds only the selected device's messages.
                        Assert.DoesNotContain(":" + missingPort, syncLog.Text);

                        // The status tick is invoked directly rather than waiting for its timer.
                        Call(form, "_deviceStatusUpdate_Tick", form, EventArgs.Empty);
                        // A never received a file and gets image 0; B received one and gets image
                        // 1.
                        Assert.Equal(0, tree.Nodes["A"].ImageIndex);
                        Assert.Equal(1, tree.Nodes["B"].ImageIndex);
                    }
                    finally
                    {
                        // Stopping in finally keeps the polling tasks from running on after the
                        // test.
                        manager.Stop();
                    }
                }
            }
        }

        [Fact]
        public void AboutBoxShowsTheProductNameAndVersion()
        {
            using (var aboutBox = new AboutBox())
            {
                Assert.Equal("大地電場紀錄儀 資料同步轉換工具", Field<Label>(aboutBox, "lb_ProductName").Text);
                // The expected text follows from the assembly's version attribute.
                Assert.Equal("版本 1.0.0.0", Field<Label>(aboutBox, "lb_Version").Text);
            }
        }
    }
}
