/*
 * Builds one sync client per profile in a JSON file. It relays each client's activity and each
 * converter agent's messages through the manager's two events, tagging each with the client that
 * raised it. Start and Stop call every loaded client in list order. The events fire on whatever
 * thread the client or agent is running on.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GrfFileFtpSync
{
    public class GrfFileFtpSyncClientManager
    {
        public class ManagedClientActivityChangeEventArgs : EventArgs
        {
            public ManagedClientActivityChangeEventArgs(GrfFileFtpSyncClient client, string currentStep, string message)
            {
                Client = client;
                CurrentStep = currentStep;
                Message = message;
            }

            public GrfFileFtpSyncClient Client { get; }
            public string CurrentStep { get; }
            public string Message { get; }
        }

        /// <summary>
        /// Adds no members; the separate type keeps conversion messages apart from sync activity
        /// for handlers.
        /// </summary>
        public class ManagedClientConvertProcessEventArgs : ManagedClientActivityChangeEventArgs
        {
            public ManagedClientConvertProcessEventArgs(GrfFileFtpSyncClient client, string currentStep, string message)
                : base(client, currentStep, message) { }
        }

        public event EventHandler<ManagedClientActivityChangeEventArgs> ActivityChange;
        public event EventHandler<ManagedClientConvertProcessEventArgs> ConvertProcess;

        /// <summary>
        /// Holds clients in file order; loading a second file appends to the list.
        /// </summary>
        public List<GrfFileFtpSyncClient> Clients { get; } = new List<GrfFileFtpSyncClient>();

        /// <summary>
        /// Reads the JSON array of device profiles and makes one client per profile.
        /// </summary>
        public void LoadClientProfilesFromFile(string path)
        {
            // A profile missing a field keeps that property's initializer default, such as port
            // 21, folder "/" and 60 seconds.
            foreach (var profile in JsonConvert.DeserializeObject<List<GrfFileFtpSyncClientProfile>>(File.ReadAllText(path)))
            {
                var client = new GrfFileFtpSyncClient(profile);
                // The handler captures the client declared inside this loop, so each relay tags
                // its own client.
                client.ActivityChange += (step, message) => ActivityChange?.Invoke(this, new ManagedClientActivityChangeEventArgs(client, step, message));
                client.ConverterAgent.ConvertProcess += (step, message) => ConvertProcess?.Invoke(this, new ManagedClientConvertProcessEventArgs(client, step, message));
                Clients.Add(client);
            }
        }

        public GrfFileFtpSyncClient GetClient(string deviceName)
        {
            // The first match wins when names repeat; returns null when none matches.
            return Clients.FirstOrDefault(c => c.DeviceName == deviceName);
        }

        public void Start()
        {
            Clients.ForEach(c => c.Start());
        }

        public void Stop()
        {
            Clients.ForEach(c => c.Stop());
        }
    }
}
