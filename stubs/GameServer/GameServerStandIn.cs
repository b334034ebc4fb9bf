// Plain stand-in for the game's HTTP server, which is not rebuilt: answers the calls src/FHttp.cs makes,
// on 127.0.0.1 through System.Net.HttpListener, started in-process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Web;

namespace GameServer
{
    public class GameServerStandIn : IDisposable
    {
        public int[] switches = new int[22];
        public string newVer = "1.0.0.1";
        public readonly List<string> paths = new List<string>();
        readonly List<(string name, byte[] data)> files = new List<(string name, byte[] data)>();
        readonly Dictionary<string, (int ram, string tag)> saves = new Dictionary<string, (int ram, string tag)>();
        static readonly JsonSerializerOptions Raw = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        HttpListener listener;

        public string Url { get; private set; }

        public void Start()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port;
            listener = new HttpListener();
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener?.Close();
        }

        public void AddUpFile(string name, byte[] data)
        {
            lock (files)
            {
                files.Add((name, data));
            }
        }

        public void AddUpFolder(string folder)
        {
            string[] paths = Directory.GetFiles(folder);
            Array.Sort(paths, StringComparer.Ordinal);
            foreach (string p in paths)
            {
                AddUpFile(Path.GetFileName(p), File.ReadAllBytes(p));
            }
        }

        public void PutSave(string uid, string tag, int ram)
        {
            lock (saves)
            {
                saves[uid] = (ram, tag);
            }
        }

        public string GetSave(string uid)
        {
            lock (saves)
            {
                return saves.TryGetValue(uid, out var s) ? s.tag : null;
            }
        }

        public int GetRam(string uid)
        {
            lock (saves)
            {
                return saves.TryGetValue(uid, out var s) ? s.ram : -1;
            }
        }

        void Loop()
        {
            while (true)
            {
                HttpListenerContext c = null;
                try
                {
                    c = listener.GetContext();
                    Handle(c);
                }
                catch (Exception e) when (c != null)
                {
                    Send(c, 500, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(e.Message));
                }
                catch (Exception)
                {
                    return;
                }
            }
        }

        void Handle(HttpListenerContext c)
        {
            string path = c.Request.Url.AbsolutePath;
            lock (paths)
            {
                paths.Add(path);
            }
            string raw;
            if (c.Request.HttpMethod == "POST")
            {
                MemoryStream stream = new MemoryStream();
                c.Request.InputStream.CopyTo(stream);
                byte[] body = stream.ToArray();
                try
                {
                    raw = new UTF8Encoding(false, true).GetString(body);
                }
                catch (DecoderFallbackException)
                {
                    raw = Encoding.GetEncoding("gb2312").GetString(body);
                }
                raw = HttpUtility.ParseQueryString(raw)["json"] ?? raw;
            }
            else
            {
                raw = c.Request.QueryString["json"];
            }
            JsonNode j = null;
            try
            {
                j = raw == null ? null : JsonNode.Parse(raw);
            }
            catch (JsonException)
            {
            }
            JsonNode o;
            if (path.EndsWith("/syncUser.do"))
            {
                string uid = j["uid"].ToString();
                int ram = int.Parse(j["ram"].ToString());
                lock (saves)
                {
                    bool newer = !saves.TryGetValue(uid, out var s) || ram >= s.ram;
                    if (newer)
                    {
                        saves[uid] = (ram, j["tag"].ToJsonString(Raw));
                    }
                    o = new JsonObject { ["code"] = newer ? 0 : 1, ["user"] = newer
                        ? new JsonObject { ["uid"] = uid, ["ram"] = ram } : new JsonObject { ["tag"] = s.tag, ["ram"] = s.ram } };
                }
            }
            else if (path.EndsWith("/getUpFiles.do"))
            {
                JsonArray a = new JsonArray();
                if (j?["oldVer"]?.ToString() != newVer)
                {
                    lock (files)
                    {
                        for (int i = 0; i < files.Count; i++)
                        {
                            a.Add(new JsonObject { ["id"] = i + 1, ["name"] = files[i].name });
                        }
                    }
                }
                o = new JsonObject { ["newVer"] = newVer, ["fileVOs"] = a };
            }
            else if (path.EndsWith("/getFile.do"))
            {
                int.TryParse(j?["id"]?.ToString(), out int id);
                byte[] data;
                lock (files)
                {
                    data = id >= 1 && id <= files.Count ? files[id - 1].data : null;
                }
                Send(c, data == null ? 404 : 200, "application/octet-stream", data ?? new byte[0]);
                return;
            }
            else if (path.EndsWith("/getCs.do"))
            {
                o = new JsonObject { ["isOn"] = new JsonArray(Array.ConvertAll(switches, n => (JsonNode)n)) };
            }
            else
            {
                o = j ?? (raw == null ? null : JsonValue.Create(raw));
            }
            string answer = new JsonObject { ["code"] = 0, ["object"] = o }.ToJsonString(Raw);
            Send(c, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(answer));
        }

        static void Send(HttpListenerContext c, int status, string type, byte[] data)
        {
            try
            {
                c.Response.StatusCode = status;
                c.Response.ContentType = type;
                c.Response.ContentLength64 = data.Length;
                c.Response.OutputStream.Write(data, 0, data.Length);
                c.Response.Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
