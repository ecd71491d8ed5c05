using System;

namespace JalvaTor.Framework.events.InternetSyncEventArgs {

    /// <summary>
    /// A reference file received for the workstation.
    /// </summary>
    public class ReferenceFileRecieveEventArgs : EventArgs {

        public ReferenceFileRecieveEventArgs(string filePath) {
            FilePath = filePath;
        }

        public string FilePath { get; private set; }
    }
}
