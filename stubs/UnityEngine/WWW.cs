// Stand-in for UnityEngine.WWW: http(s) through HttpWebRequest on a background thread; file:// urls and plain paths read from disk.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        HttpWebRequest request;
        volatile bool done;

        public WWW(string url) : this(url, null, null) { }

        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }

        /// <summary>A POST when postData is given, else a GET.</summary>
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            if (url.StartsWith("http"))
            {
                request = (HttpWebRequest)WebRequest.Create(url);
                // Its own thread, not a pool thread: Fetch blocks its thread while the request's own steps
                // wait for pool threads, so requests at once on pool threads wait for the pool to grow (0.5 s a thread).
                new Thread(() => Fetch(postData, headers)) { IsBackground = true }.Start();
                return;
            }
            string path = url;
            if (url.StartsWith("file://"))
            {
                path = url.Substring(7).TrimStart('/');
                if (!Path.IsPathRooted(path))
                {
                    path = "/" + path;
                }
            }
            try
            {
                bytes = File.ReadAllBytes(path);
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            done = true;
        }

        void Fetch(byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                foreach (KeyValuePair<string, string> header in headers ?? new Dictionary<string, string>())
                {
                    if (header.Key == "Content-Type")
                    {
                        request.ContentType = header.Value;
                    }
                    else
                    {
                        request.Headers[header.Key] = header.Value;
                    }
                }
                if (postData != null)
                {
                    request.Method = "POST";
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(postData, 0, postData.Length);
                    }
                }
                // Begin/End, not GetResponse: Mono's GetResponse hands BeginGetResponse to a pool thread, which then waits
                // for another pool thread, so requests at once hold every pool thread and wait for each other.
                using (WebResponse response = request.EndGetResponse(request.BeginGetResponse(null, null)))
                {
                    bytes = ReadAll(response);
                }
            }
            catch (WebException e) when (e.Response is HttpWebResponse response)
            {
                error = (int)response.StatusCode + " " + response.StatusDescription;
                bytes = ReadAll(response);
                response.Close();
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            done = true;
        }

        static byte[] ReadAll(WebResponse response)
        {
            using (Stream stream = response.GetResponseStream())
            using (MemoryStream memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }

        public override bool keepWaiting => !done;

        public bool isDone => done;

        public string url { get; }

        /// <summary>Null on success; "status reason" for an HTTP error status, else the failure's message.</summary>
        public string error { get; private set; }

        public byte[] bytes { get; private set; } = new byte[0];

        public string text => Encoding.UTF8.GetString(bytes);

        /// <summary>A new texture decoded from the bytes; a blank 8x8 one when they are no image.</summary>
        public Texture2D texture
        {
            get
            {
                Texture2D tex = new Texture2D(8, 8);
                tex.LoadImage(bytes);
                return tex;
            }
        }

        /// <summary>The downloaded bundle file: its asset names, one a line.</summary>
        public AssetBundle assetBundle => new AssetBundle(Path.GetFileName(url), text);

        /// <summary>UTF-8 percent-encoding of all but letters, digits and "-_.~" (Uri.EscapeDataString has a length limit).</summary>
        public static string EscapeURL(string s)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(s))
            {
                if (b < 128 && (char.IsLetterOrDigit((char)b) || "-_.~".IndexOf((char)b) >= 0))
                {
                    escaped.Append((char)b);
                }
                else
                {
                    escaped.Append('%').Append(b.ToString("X2"));
                }
            }
            return escaped.ToString();
        }

        public void Dispose()
        {
            if (request != null)
            {
                request.Abort();
            }
        }
    }
}
