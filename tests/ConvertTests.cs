/*
 * Tests how bad GRF headers are rejected and how the manual convert form behaves with and without
 * a selection.
 */
using GrfFileFtpSync;
using GrfConverter;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;
using static GrfSyncCommunicator.Tests.TestDevice;

namespace GrfSyncCommunicator.Tests
{
    public class ConvertTests
    {
        [Theory]
        [InlineData("GRF2", 1000, 1, 4)]
        [InlineData("GRF1", 0, 1, 4)]
        [InlineData("GRF1", 1000, 0, 4)]
        [InlineData("GRF1", 1000, 2, 6)]
        public void ABadFileWritesNothingAndSaysWhy(string magic, int intervalMs, int channels, int recordBytes)
        {
            var root = NewFolder();
            var grfFile = Path.Combine(root, "bad.grf");
            // The header bytes are the magic, eight zero bytes for the start time, the interval,
            // the channel count, then recordBytes of data. Each case breaks one check: the magic,
            // a zero interval, zero channels, and 6 bytes that are not a whole 8-byte record of
            // two channels.
            File.WriteAllBytes(grfFile, Encoding.ASCII.GetBytes(magic).Concat(new byte[8])
                .Concat(BitConverter.GetBytes(intervalMs)).Concat(BitConverter.GetBytes(channels)).Concat(new byte[recordBytes]).ToArray());
            var agent = new GrfConverterAgent(Path.Combine(root, "Converted"));
            var steps = new List<string>();
            agent.ConvertProcess += (step, message) => steps.Add(step);

            Assert.StartsWith("bad.grf 轉換失敗: ", agent.Convert(grfFile));
            Assert.Equal(new[] { "轉換開始", "轉換失敗" }, steps);
            // The output folder is only created after parsing succeeds, so a rejected file leaves
            // no folder behind.
            Assert.False(Directory.Exists(agent.ConvertedFileRoot));
        }

        [Fact]
        public void ManualConvertConvertsTheSelectedFilesAndSaysWhenNoneIsSelected()
        {
            var root = NewFolder();
            var manager = new GrfFileFtpSyncClientManager();
            // No device listens on the free port and the manager is never started, so only the
            // files written to disk are involved.
            manager.LoadClientProfilesFromFile(WriteProfiles(root, Profile("D", FreePort(), root)));
            var client = manager.GetClient("D");
            var steps = new List<string>();
            manager.ConvertProcess += (sender, e) => steps.Add(e.CurrentStep);
            WriteGrf(Path.Combine(client.Settings.GrfFileRootFolder, "a.grf"), 1767225600, 1000, 1, 1);
            WriteGrf(Path.Combine(client.Settings.GrfFileRootFolder, "b.grf"), 1767225600, 1000, 1, 2);
            // c.grf is plain text and fails the magic check, while the other selected files are
            // still converted.
            File.WriteAllText(Path.Combine(client.Settings.GrfFileRootFolder, "c.grf"), "not a GRF file");

            using (var form = new ManualConvertForm(client))
            {
                form.Show();
                var files = Field<ListBox>(form, "lb_GrfFiles");
                var log = Field<TextBox>(form, "tb_ConvertMessage");
                var convert = Field<Button>(form, "btn_Convert");
                convert.PerformClick();
                Assert.Contains("請先選擇要轉換的檔案", log.Text);
                // An empty selection must not reach the agent, so no conversion step is raised.
                Assert.Empty(steps);

                Assert.Equal(new[] { "a.grf", "b.grf", "c.grf" }, files.Items.Cast<string>());
                for (int i = 0; i < 3; i++) files.SetSelected(i, true);
                convert.PerformClick();
                Assert.True(File.Exists(Path.Combine(client.ConverterAgent.ConvertedFileRoot, "a.csv")));
                Assert.True(File.Exists(Path.Combine(client.ConverterAgent.ConvertedFileRoot, "b.csv")));
                Assert.Contains("c.grf 轉換失敗", log.Text);
                // Both successes reach the manager's event because the form uses the client's own
                // agent, whose event the manager relays.
                Assert.Equal(2, steps.Count(s => s == "轉換完成"));
            }
        }
    }
}
