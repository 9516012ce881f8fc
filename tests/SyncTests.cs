/*
 * Runs end-to-end sync against the stub FTP device. It checks the CSV a received file becomes,
 * that a file is fetched only once across rounds, and that an unreachable port is reported every
 * round while the receive time stays unset.
 */
using GrfFileFtpSync;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using Xunit;
using static GrfSyncCommunicator.Tests.TestDevice;

namespace GrfSyncCommunicator.Tests
{
    public class SyncTests
    {
        static GrfFileFtpSyncClientManager StartManager(string profileFile, ConcurrentQueue<string> activity, ConcurrentQueue<string> conversion)
        {
            var manager = new GrfFileFtpSyncClientManager();
            manager.LoadClientProfilesFromFile(profileFile);
            // Handlers are attached before Start, so the first round's messages are not missed.
            manager.ActivityChange += (sender, e) => activity.Enqueue(e.Client.DeviceName + " " + e.CurrentStep + " " + e.Message);
            manager.ConvertProcess += (sender, e) => conversion.Enqueue(e.Client.DeviceName + " " + e.CurrentStep + " " + e.Message);
            manager.Start();
            return manager;
        }

        [Fact]
        public void ReceivedFilesAreConvertedOnceAndLaterFilesArriveInALaterRound()
        {
            var root = NewFolder();
            using (var device = new TestDevice(Path.Combine(root, "recorder")))
            {
                // Two channels at 250 ms with six values give three records, stamped at offsets of
                // 0, 250 and 500 ms.
                WriteGrf(Path.Combine(device.Folder, "first.grf"), 1767225600, 250, 2, 1, -2, 30, -40, 500, -600);
                // A file that fails conversion still counts among the two received, since the
                // receive count ignores conversion results.
                File.WriteAllText(Path.Combine(device.Folder, "bad.grf"), "not a GRF file");
                var activity = new ConcurrentQueue<string>();
                var conversion = new ConcurrentQueue<string>();
                var manager = StartManager(WriteProfiles(root, Profile("D", device.Port, root)), activity, conversion);
                try
                {
                    WaitUntil(() => activity.Contains("D 同步完成 本次接收 2 個檔案"));
                    Assert.Equal("Time,CH1,CH2\r\n2026/01/01 00:00:00.000,1,-2\r\n2026/01/01 00:00:00.250,30,-40\r\n2026/01/01 00:00:00.500,500,-600\r\n",
                        File.ReadAllText(Path.Combine(root, "D", "Converted", "first.csv")));
                    Assert.Contains(conversion, m => m.StartsWith("D 轉換完成") && m.EndsWith("first.csv 共 3 筆紀錄"));
                    Assert.Contains(conversion, m => m.StartsWith("D 轉換失敗 bad.grf"));
                    // Set when a file arrives, so it lies within the last minute.
                    Assert.True(DateTimeOffset.Now - manager.GetClient("D").LastRecvFileDt < TimeSpan.FromMinutes(1));

                    // Written after the first round, so it can only arrive in a later round, about
                    // one second apart.
                    WriteGrf(Path.Combine(device.Folder, "second.grf"), 1767225600, 1000, 1, 7);
                    WaitUntil(() => File.Exists(Path.Combine(root, "D", "Converted", "second.csv")));
                    // Several rounds have run by now, yet first.grf is reported once, because its
                    // local copy makes later rounds skip it.
                    Assert.Single(activity, m => m == "D 接收檔案 first.grf");
                }
                finally
                {
                    manager.Stop();
                }
            }
        }

        [Fact]
        public void AMissingDeviceIsReportedEachRoundAndCountsAsDisconnected()
        {
            var root = NewFolder();
            var activity = new ConcurrentQueue<string>();
            var manager = StartManager(WriteProfiles(root, Profile("D", FreePort(), root)), activity, new ConcurrentQueue<string>());
            try
            {
                WaitUntil(() => activity.Count(m => m.StartsWith("D 同步失敗")) >= 2);
                // No file ever arrives, so the value stays MinValue and the gap far exceeds 20
                // minutes.
                Assert.True((DateTimeOffset.Now - manager.GetClient("D").LastRecvFileDt).TotalMinutes > 20);
            }
            finally
            {
                manager.Stop();
            }
        }
    }
}
