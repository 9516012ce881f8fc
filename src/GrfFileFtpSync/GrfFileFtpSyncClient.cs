/*
 * Polls one recorder over FTP on a background task, downloading each new .grf file from the remote
 * folder into the local raw folder and handing it to the device's converter agent. Start creates a
 * cancellation source that the loop and Stop share. Stop cancels it, which ends the wait between
 * rounds and silences Report for a round still running. A remote file counts as received once a
 * same-named local file exists, so each file is fetched once while its copy stays in the raw
 * folder.
 */
using FluentFTP;
using GrfConverter;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace GrfFileFtpSync
{
    /// <summary>
    /// One device's entry in GrfFileFtpClientProfiles.json.
    /// </summary>
    public class GrfFileFtpSyncClientProfile
    {
        public string DeviceName { get; set; }
        public string FtpHost { get; set; }
        public int FtpPort { get; set; } = 21;
        public string FtpUser { get; set; }
        public string FtpPassword { get; set; }
        public string FtpRemoteFolder { get; set; } = "/";
        public string GrfFileRootFolder { get; set; }
        public string ConvertedFileRoot { get; set; }
        public int PollIntervalSeconds { get; set; } = 60;
    }

    public class GrfFileFtpSyncClient
    {
        /// <summary>
        /// Source of the running poll loop; null until Start is called.
        /// </summary>
        CancellationTokenSource _polling;

        public GrfFileFtpSyncClient(GrfFileFtpSyncClientProfile settings)
        {
            Settings = settings;
            ConverterAgent = new GrfConverterAgent(settings.ConvertedFileRoot);
        }

        public string DeviceName => Settings.DeviceName;
        public GrfFileFtpSyncClientProfile Settings { get; }
        public GrfConverterAgent ConverterAgent { get; }
        /// <summary>
        /// When the last GRF file was received; MinValue until one arrives.
        /// </summary>
        public DateTimeOffset LastRecvFileDt { get; private set; } = DateTimeOffset.MinValue;
        public event Action<string, string> ActivityChange;

        /// <summary>
        /// Polls the recorder at once, then every poll interval, until Stop.
        /// </summary>
        public void Start()
        {
            // The loop captures this local source, so it keeps checking its own token even if
            // _polling is later replaced.
            var polling = _polling = new CancellationTokenSource();
            Task.Run(async () =>
            {
                while (!polling.IsCancellationRequested)
                {
                    // Poll runs to the end before the wait starts, so rounds never overlap and the
                    // gap between them is the round's time plus the interval.
                    Poll(polling.Token);
                    // With an interval of 60 the wait is 60000 ms. Cancelling during the wait
                    // throws TaskCanceledException, which is swallowed so the while check ends the
                    // loop.
                    try { await Task.Delay(Settings.PollIntervalSeconds * 1000, polling.Token); }
                    catch (TaskCanceledException) { }
                }
            });
        }

        /// <summary>
        /// Ends the polling without waiting for a round in progress, which then reports nothing more.
        /// </summary>
        public void Stop()
        {
            _polling?.Cancel();
        }

        void Report(CancellationToken token, string step, string message)
        {
            // Once the token is cancelled, every message is dropped.
            if (!token.IsCancellationRequested) ActivityChange?.Invoke(step, message);
        }

        void Poll(CancellationToken token)
        {
            try
            {
                Report(token, "連線", string.Format("連線至 {0}:{1}", Settings.FtpHost, Settings.FtpPort));
                int count = 0;
                // A fresh connection is made each round and disposed at its end, even when a step
                // throws.
                using (var ftp = new FtpClient(Settings.FtpHost, Settings.FtpUser, Settings.FtpPassword, Settings.FtpPort))
                {
                    ftp.Connect();
                    Directory.CreateDirectory(Settings.GrfFileRootFolder);
                    foreach (var item in ftp.GetListing(Settings.FtpRemoteFolder))
                    {
                        var localFile = Path.Combine(Settings.GrfFileRootFolder, item.Name);
                        // Checked for each item, so Stop ends the round between downloads, without
                        // the completion report.
                        if (token.IsCancellationRequested) return;
                        // Directories, names not ending in .grf (in any case) and files already
                        // present locally are skipped.
                        if (item.Type != FtpObjectType.File || !item.Name.EndsWith(".grf", StringComparison.OrdinalIgnoreCase) || File.Exists(localFile))
                            continue;
                        // Fetched under another name first, so a dropped connection leaves no file that counts as received.
                        ftp.DownloadFile(localFile + ".part", item.FullName);
                        File.Move(localFile + ".part", localFile);
                        // Set only after a download and rename both succeed, so it stays MinValue
                        // for a device never reached.
                        LastRecvFileDt = DateTimeOffset.Now;
                        count++;
                        Report(token, "接收檔案", item.Name);
                        // The conversion's result is not checked: it goes out through the agent's
                        // own event, and the file counts as received either way.
                        ConverterAgent.Convert(localFile);
                    }
                }
                Report(token, "同步完成", string.Format("本次接收 {0} 個檔案", count));
            }
            catch (Exception ex)
            {
                // A failed connect, listing, download or rename ends the round with one report;
                // the loop tries again after the interval.
                Report(token, "同步失敗", ex.Message);
            }
        }
    }
}
