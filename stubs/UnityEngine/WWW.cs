// Stand-in for Unity's WWW download (no network here): a local path or file:// url is read at
// once; any other url ends with an error and no bytes, as a download without a connection would.
using System;
using System.IO;

namespace UnityEngine
{
    public partial class WWW : CustomYieldInstruction, IDisposable
    {
        public byte[] bytes { get; private set; } = new byte[0];
        public string error { get; private set; }
        public override bool keepWaiting { get { return false; } }

        public WWW(string url)
        {
            string path = url != null && url.StartsWith("file://") ? new Uri(url).LocalPath : url;
            if (path != null && !path.Contains("://") && File.Exists(path)) bytes = File.ReadAllBytes(path);
            else error = "Cannot connect to destination host";
            Debug.Log("[WWW] " + url + (error == null ? " read " + bytes.Length + " bytes" : ": " + error));
        }

        public void Dispose() { }
    }
}
