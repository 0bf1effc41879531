// Stand-in for UnityEngine.WWWForm: url-encoded fields, or multipart/form-data once a binary part is added.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class WWWForm
    {
        readonly List<(string name, byte[] data, string fileName, string mimeType)> parts = new List<(string, byte[], string, string)>();
        readonly string boundary = Guid.NewGuid().ToString("N");

        public void AddField(string fieldName, string value)
        {
            parts.Add((fieldName, Encoding.UTF8.GetBytes(value), null, null));
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString());
        }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            // A null fileName here makes this part a plain field, and the form stays url-encoded;
            // Unity gives it a default name and always switches to multipart.
            parts.Add((fieldName, contents, fileName, mimeType));
        }

        bool multipart => parts.Any(p => p.fileName != null);

        public Dictionary<string, string> headers => new Dictionary<string, string>
        {
            { "Content-Type", multipart ? "multipart/form-data; boundary=" + boundary : "application/x-www-form-urlencoded" }
        };

        public byte[] data
        {
            get
            {
                if (!multipart)
                {
                    return Encoding.UTF8.GetBytes(string.Join("&", parts.Select(p => WWW.EscapeURL(p.name) + "=" + WWW.EscapeURL(Encoding.UTF8.GetString(p.data)))));
                }
                MemoryStream body = new MemoryStream();
                foreach (var part in parts)
                {
                    Write(body, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + part.name + "\""
                        + (part.fileName == null ? "" : "; filename=\"" + part.fileName + "\"\r\nContent-Type: " + part.mimeType) + "\r\n\r\n");
                    body.Write(part.data, 0, part.data.Length);
                    Write(body, "\r\n");
                }
                Write(body, "--" + boundary + "--\r\n");
                return body.ToArray();
            }
        }

        static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
