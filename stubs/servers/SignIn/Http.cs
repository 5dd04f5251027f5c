// Part of the sign-in service stand-in: the least HTTP/1.1 it needs (one request per
// connection, Content-Length bodies) and JSON output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Stubs.Servers.SignIn
{
    internal sealed class HttpRequest
    {
        public string Method;
        public string Path;
        public Dictionary<string, string> Query;
        public string Body;

        public static async Task<HttpRequest> ReadAsync(Stream stream)
        {
            var buffer = new MemoryStream();
            var chunk = new byte[4096];
            int headerEnd;
            while ((headerEnd = IndexOfBlankLine(buffer)) < 0)
            {
                var read = await stream.ReadAsync(chunk, 0, chunk.Length).ConfigureAwait(false);
                if (read == 0)
                    return null;
                buffer.Write(chunk, 0, read);
            }
            var all = buffer.ToArray();
            var lines = Encoding.ASCII.GetString(all, 0, headerEnd).Split(new[] { "\r\n" }, StringSplitOptions.None);
            var start = lines[0].Split(' ');
            var headers = lines.Skip(1).Where(l => l.Contains(":"))
                .ToDictionary(l => l.Substring(0, l.IndexOf(':')).Trim(), l => l.Substring(l.IndexOf(':') + 1).Trim(), StringComparer.OrdinalIgnoreCase);
            var length = headers.TryGetValue("Content-Length", out var value) ? int.Parse(value, CultureInfo.InvariantCulture) : 0;
            var body = new MemoryStream();
            body.Write(all, headerEnd + 4, all.Length - headerEnd - 4);
            while (body.Length < length)
            {
                var read = await stream.ReadAsync(chunk, 0, chunk.Length).ConfigureAwait(false);
                if (read == 0)
                    break;
                body.Write(chunk, 0, read);
            }
            var target = start.Length > 1 ? start[1] : "/";
            var question = target.IndexOf('?');
            return new HttpRequest
            {
                Method = start[0],
                Path = Uri.UnescapeDataString(question >= 0 ? target.Substring(0, question) : target),
                Query = ParseForm(question >= 0 ? target.Substring(question + 1) : ""),
                Body = Encoding.UTF8.GetString(body.ToArray()),
            };
        }

        public static Dictionary<string, string> ParseForm(string text)
        {
            var values = new Dictionary<string, string>();
            foreach (var pair in (text ?? "").Split('&').Where(p => p.Length > 0))
            {
                var equals = pair.IndexOf('=');
                var name = Decode(equals >= 0 ? pair.Substring(0, equals) : pair);
                values[name] = equals >= 0 ? Decode(pair.Substring(equals + 1)) : "";
            }
            return values;
        }

        private static string Decode(string s) => Uri.UnescapeDataString(s.Replace('+', ' '));

        private static int IndexOfBlankLine(MemoryStream buffer)
        {
            var bytes = buffer.GetBuffer();
            for (var i = 0; i + 3 < buffer.Length; i++)
                if (bytes[i] == '\r' && bytes[i + 1] == '\n' && bytes[i + 2] == '\r' && bytes[i + 3] == '\n')
                    return i;
            return -1;
        }
    }

    internal sealed class HttpResponse
    {
        private int _status;
        private string _reason;
        private string _contentType;
        private string _location;
        private byte[] _body = new byte[0];

        public static HttpResponse Json(int status, string json)
        {
            return new HttpResponse { _status = status, _reason = status == 200 ? "OK" : status == 404 ? "Not Found" : "Bad Request",
                _contentType = "application/json", _body = Encoding.UTF8.GetBytes(json) };
        }

        public static HttpResponse Redirect(string location)
        {
            return new HttpResponse { _status = 302, _reason = "Found", _location = location };
        }

        public async Task WriteAsync(Stream stream)
        {
            var head = new StringBuilder();
            head.Append("HTTP/1.1 ").Append(_status).Append(' ').Append(_reason).Append("\r\n");
            if (_contentType != null)
                head.Append("Content-Type: ").Append(_contentType).Append("; charset=utf-8\r\n");
            if (_location != null)
                head.Append("Location: ").Append(_location).Append("\r\n");
            head.Append("Cache-Control: no-store\r\nContent-Length: ").Append(_body.Length).Append("\r\nConnection: close\r\n\r\n");
            var bytes = Encoding.ASCII.GetBytes(head.ToString());
            await stream.WriteAsync(bytes, 0, bytes.Length).ConfigureAwait(false);
            await stream.WriteAsync(_body, 0, _body.Length).ConfigureAwait(false);
            await stream.FlushAsync().ConfigureAwait(false);
        }
    }

    internal static class Json
    {
        /// <summary>JSON already written, kept as it is inside an object or array.</summary>
        public sealed class Raw
        {
            public string Text;
        }

        /// <summary>Name, value, name, value...; values are strings, numbers, arrays or Raw JSON.</summary>
        public static string Object(params object[] pairs)
        {
            var sb = new StringBuilder("{");
            for (var i = 0; i + 1 < pairs.Length; i += 2)
                sb.Append(i == 0 ? "" : ",").Append(Quote((string)pairs[i])).Append(':').Append(Value(pairs[i + 1]));
            return sb.Append('}').ToString();
        }

        private static string Value(object value)
        {
            switch (value)
            {
                case Raw raw:
                    return raw.Text;
                case string s:
                    return Quote(s);
                case long n:
                    return n.ToString(CultureInfo.InvariantCulture);
                case IEnumerable items:
                    return "[" + string.Join(",", items.Cast<object>().Select(Value)) + "]";
                default:
                    return Quote(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
        }

        private static string Quote(string s)
        {
            var sb = new StringBuilder("\"");
            foreach (var c in s)
            {
                if (c == '"' || c == '\\') sb.Append('\\').Append(c);
                else if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
                else sb.Append(c);
            }
            return sb.Append('"').ToString();
        }
    }
}
