// Stand-in for the Unity engine API (WWW over the CDN replacement folder; never the network) — written for this project; not Unity's code.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// A request answered from Host.CdnRoot (http/https: host and query dropped; path "/time" = Unix time in seconds)
    /// or from the local disk (file:// and plain paths). It completes on the next frame.
    /// </summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        /// <summary>
        /// progress jumps from 0 to 1 in this stub, while Unity's WWW reports partial progress
        /// during a download.
        /// </summary>
        readonly int m_ReadyFrame;
        readonly byte[] m_Bytes;
        readonly string m_Error;
        Texture2D m_Texture;

        public WWW(string url)
        {
            this.url = url;
            m_ReadyFrame = Time.frameCount + 1;
            try { m_Bytes = Fetch(url, out m_Error); }
            catch (Exception e) { m_Error = e.Message; }
        }

        public string url { get; private set; }
        public bool isDone { get { return Time.frameCount >= m_ReadyFrame; } }
        public float progress { get { return isDone ? 1f : 0f; } }
        public override bool keepWaiting { get { return !isDone; } }
        public string error { get { return isDone ? m_Error : null; } }
        public byte[] bytes { get { return isDone && m_Bytes != null ? m_Bytes : new byte[0]; } }
        public string text { get { return isDone && m_Bytes != null ? Encoding.UTF8.GetString(m_Bytes) : ""; } }

        /// <summary>A blank texture: PNG files give their header size; anything else is Unity's 8x8 "not an image" texture.</summary>
        public Texture2D texture
        {
            get
            {
                if (m_Texture != null) return m_Texture;
                var b = bytes;
                bool png = b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G';
                m_Texture = png ? new Texture2D(BigEndian(b, 16), BigEndian(b, 20)) { m_Data = b } : new Texture2D(8, 8);
                return m_Texture;
            }
        }
        static int BigEndian(byte[] b, int i) { return (b[i] << 24) | (b[i + 1] << 16) | (b[i + 2] << 8) | b[i + 3]; }

        public void Dispose() { }

        static byte[] Fetch(string url, out string error)
        {
            error = null;
            int scheme = url.IndexOf("://", StringComparison.Ordinal);
            string prefix = scheme < 0 ? "" : url.Substring(0, scheme).ToLowerInvariant();
            if (prefix == "http" || prefix == "https")
            {
                string rest = url.Substring(scheme + 3);
                int slash = rest.IndexOf('/');
                string path = slash < 0 ? "/" : rest.Substring(slash);
                int cut = path.IndexOfAny(new[] { '?', '#' });
                if (cut >= 0) path = path.Substring(0, cut);
                path = Uri.UnescapeDataString(path);
                if (path == "/time") return Encoding.UTF8.GetBytes(DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString());
                if (Host.CdnRoot == null) { error = "Cannot resolve destination host"; return null; }
                string file = Path.Combine(Host.CdnRoot, path.TrimStart('/'));
                if (!File.Exists(file)) { error = "404 Not Found"; return null; }
                return File.ReadAllBytes(file);
            }
            string local = prefix == "file" ? Uri.UnescapeDataString(url.Substring(scheme + 3)) : url;
            if (!File.Exists(local)) { error = "Couldn't open file " + local; return null; }
            return File.ReadAllBytes(local);
        }

        public static string EscapeURL(string s, Encoding e)
        {
            var sb = new StringBuilder();
            foreach (var b in e.GetBytes(s))
            {
                char c = (char)b;
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.') sb.Append(c);
                else if (c == ' ') sb.Append('+');
                else sb.Append('%').Append(b.ToString("x2"));
            }
            return sb.ToString();
        }
    }
}
