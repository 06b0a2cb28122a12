// Stands in for the time clocks the engine (001 Clock.cs) and TelsaTor (003) talk to, each clock on its own loopback
// address: a 480 answers the UDP exchange on port 1202 that Clock.AsynchSendCommand frames; a 4500 answers HTTP POST
// /UE/M8M with <packet> envelopes, posts its punches as FIFO packets to the collection URL it is told, and serves its
// flash over FTP (NuGet FubarDev.FtpServer). Written from those callers. State of each clock under <state>/<ip>/:
// punches.csv (the punches it holds, "locl,emid[,ptyp[,gate]]" a line, written by runs and tests), commands.txt
// (what it was sent), flash0/config/devCfg.xml (configuration, time offset) and flash0/db/totaldb.udb (lists, data).
// Usage: Clock <state folder> "<ip>=<type> ..."   (type 480, 480ADP, 4500 or 4500ADP)
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Security.Claims;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using FubarDev.FtpServer;
using FubarDev.FtpServer.AccountManagement;
using FubarDev.FtpServer.FileSystem.DotNet;
using Microsoft.Extensions.DependencyInjection;

namespace ClockStandIn
{
    public class Device
    {
        public readonly string Ip, Type, Dir;
        private readonly object sync = new object();
        private int fileCount;
        private DateTime nextPost;
        private static readonly DateTime Reference = new DateTime(1985, 1, 1);

        public Device(string ip, string type, string state)
        {
            Ip = ip;
            Type = type;
            Dir = Directory.CreateDirectory(Path.Combine(state, ip)).FullName;
            foreach (string section in new[] { "Configuration", "Database" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(StateFile(section)));
                if (!File.Exists(StateFile(section)))
                {
                    new XElement(section).Save(StateFile(section));
                }
            }
        }

        private string PunchFile => Path.Combine(Dir, "punches.csv");

        // The held punches: locl, emid, ptyp, gate.
        public List<string[]> Punches()
        {
            lock (sync)
            {
                if (!File.Exists(PunchFile))
                {
                    return new List<string[]>();
                }
                return File.ReadAllLines(PunchFile).Where(l => l.Trim() != "")
                    .Select(l => (l.Trim() + ",0,0").Split(',').Select(f => f.Trim()).ToArray()).ToList();
            }
        }

        // Drops the first n held punches (collected or cleared), keeping any added since.
        public void Drop(int n)
        {
            lock (sync)
            {
                if (File.Exists(PunchFile))
                {
                    File.WriteAllLines(PunchFile, File.ReadAllLines(PunchFile).Where(l => l.Trim() != "").Skip(n));
                }
            }
        }

        // Configuration lives in devCfg.xml, lists and data in the clock database totaldb.udb.
        private string StateFile(string section)
        {
            return section == "Configuration" ? Path.Combine(Dir, "flash0", "config", "devCfg.xml") : Path.Combine(Dir, "flash0", "db", "totaldb.udb");
        }

        // A state file caught while a run or test rewrites it is read again, a few times, rather than ending the stand-in.
        public XElement Load(string section)
        {
            for (int tries = 1; ; tries++)
            {
                try
                {
                    return XElement.Load(StateFile(section));
                }
                catch (System.Xml.XmlException) when (tries < 20)
                {
                    Thread.Sleep(50);
                }
            }
        }

        private void Keep(string text)
        {
            File.AppendAllText(Path.Combine(Dir, "commands.txt"), text + "\n");
        }

        // The clock's time as UTC: this machine's plus the offset the last time set left.
        public DateTime UtcNow()
        {
            return DateTime.UtcNow.AddSeconds((double?)Load("Configuration").Attribute("offset") ?? 0);
        }

        private void SetTime(DateTime utc)
        {
            XElement cfg = Load("Configuration");
            cfg.SetAttributeValue("offset", (utc - DateTime.UtcNow).TotalSeconds);
            cfg.Save(StateFile("Configuration"));
        }

        // 480: one command of the UDP exchange; returns the text the clock sends back.
        public string Command480(string command)
        {
            lock (sync)
            {
                Keep(command);
                string[] f = command.Split('#');
                DateTime local = UtcNow().ToLocalTime();
                // The command is a number: "85#" and "085#" ask the same.
                switch (int.TryParse(f[0], out int number) ? number : -1)
                {
                    case 85:
                        return "OK " + local.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + " " + Punches().Count + " punches";
                    case 100:
                        List<string[]> held = Punches();
                        fileCount = held.Count;
                        var file = new StringBuilder();
                        string day = "";
                        foreach (string[] p in held)
                        {
                            DateTime t = DateTime.Parse(p[0], CultureInfo.InvariantCulture);
                            if ("Z" + (t.Date - Reference).Days != day)
                            {
                                day = "Z" + (t.Date - Reference).Days;
                                file.Append(day + "\r\n");
                            }
                            file.Append("A " + (int)t.TimeOfDay.TotalMinutes + " " + p[1] + " " + p[2] + " 0 " + p[3] + "\r\n");
                        }
                        return file.ToString();
                    case 110:
                        Drop(fileCount);
                        fileCount = 0;
                        return "";
                    case 83:
                        SetTime(Reference.AddDays(int.Parse(f[1])).Add(TimeSpan.Parse(f[2], CultureInfo.InvariantCulture)).AddSeconds(int.Parse(f[3])).ToUniversalTime());
                        return "";
                    case 86:
                        return (local.Date - Reference).Days + " " + (int)local.TimeOfDay.TotalMinutes + " " + local.Second;
                    default:
                        return "";
                }
            }
        }

        // 4500 status code: 0008, 4 while punches are held, 00, 1 while collecting.
        public string State()
        {
            return "0008" + (Punches().Count > 0 ? "4" : "0") + "00" + ((bool?)Rules()?.Attribute("collecting") == true ? "1" : "0");
        }

        // 4500: one <packet> request; returns the reply packet.
        public string Packet(string body)
        {
            lock (sync)
            {
                // CLOCKINIT's InitXML comes inside <presentation> with its own XML declaration.
                XElement packet = XElement.Parse(Regex.Replace(body, @"<\?xml[^>]*\?>", ""));
                var reply = new XElement("presentation", new XAttribute("compression", "none"), new XAttribute("encryption", "none"));
                foreach (XElement op in packet.Element("presentation").Elements())
                {
                    if (op.Name == "get")
                    {
                        reply.Add(new XElement("set", op.Elements().Select(Get)));
                    }
                    else
                    {
                        foreach (XElement section in op.Elements())
                        {
                            Set(section, (string)packet.Attribute("deviceId"));
                        }
                    }
                }
                if (!reply.HasElements)
                {
                    reply.Add(new XElement("Status", new XAttribute("state1", State())));
                }
                return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + new XElement("packet", new XAttribute("id", (string)packet.Attribute("id") ?? ""),
                    new XAttribute("requestId", (string)packet.Attribute("requestId") ?? ""), new XAttribute("type", "reply"),
                    new XAttribute("deviceId", (string)packet.Attribute("deviceId") ?? ""), new XAttribute("time", UtcNow().ToString("yyyy-MM-ddTHH:mm:ss")),
                    new XAttribute("appId", Type.EndsWith("ADP") ? "ADP" : "KR"), new XAttribute("version", "1.0"), reply).ToString(SaveOptions.DisableFormatting);
            }
        }

        // <Report><DeviceStatus/></Report>, <List><HomeEmployee/></List>, <Configuration><Fifo><Rules/></Fifo></Configuration>:
        // what the clock holds under each name asked; a <Record> asked picks the held records whose attributes match it.
        private XElement Get(XElement section)
        {
            var answer = new XElement(section.Name);
            XElement held = Load(section.Name.LocalName);
            foreach (XElement item in section.Elements())
            {
                if (section.Name == "Report" && item.Name == "DeviceStatus")
                {
                    answer.Add(new XElement("DeviceStatus", new XAttribute("state1", State())));
                    continue;
                }
                XElement found = section.Name == "Report" && item.Name == "Fifo" ? new XElement("Fifo", Records(Punches(), 0))
                    : new XElement(held.Element(item.Name) ?? new XElement(item.Name));
                List<XElement> wanted = item.Elements("Record").ToList();
                if (wanted.Count > 0)
                {
                    found.Elements("Record").Where(r => !wanted.Any(w => w.Attributes().All(a => (string)r.Attribute(a.Name) == a.Value))).Remove();
                }
                answer.Add(found);
            }
            return answer;
        }

        private static string Key(XElement record)
        {
            return (string)record.FirstAttribute + "|" + string.Join(",", record.Elements().Select(e => e.Name));
        }

        // Keeps what <set> sends: records join the held list (replacing one with the same id and kind), other
        // elements replace the held one; DateTime sets the clock; commands are kept and Fifo ones start or stop collection.
        private void Set(XElement section, string deviceId)
        {
            if (section.Name == "Command")
            {
                Keep(section.ToString(SaveOptions.DisableFormatting));
                foreach (XElement fifo in section.Elements("Fifo").Elements())
                {
                    XElement cfg = Load("Configuration");
                    XElement rules = new XElement("Rules", new XAttribute("URI", (string)fifo.Attribute("dest") ?? ""), fifo.Attributes().Where(a => a.Name != "dest"),
                        new XAttribute("deviceId", deviceId ?? ""), new XAttribute("collecting", fifo.Name == "StartCollection"));
                    cfg.Elements("Fifo").Remove();
                    cfg.Add(new XElement("Fifo", rules));
                    cfg.Save(StateFile("Configuration"));
                    nextPost = DateTime.MinValue;
                }
                return;
            }
            XElement doc = Load(section.Name.LocalName);
            foreach (XElement item in section.Elements().Where(e => e.HasAttributes || e.HasElements))
            {
                XElement held = doc.Element(item.Name);
                if (held != null && item.Elements("Record").Any())
                {
                    foreach (XElement record in item.Elements("Record"))
                    {
                        held.Elements("Record").Where(r => Key(r) == Key(record)).Remove();
                        held.Add(record);
                    }
                }
                else
                {
                    held?.Remove();
                    doc.Add(item);
                }
            }
            doc.Save(StateFile(section.Name.LocalName));
            XElement time = section.Element("DateTime");
            if (section.Name == "Configuration" && time?.Attribute("current") != null)
            {
                SetTime(DateTime.SpecifyKind(DateTime.Parse((string)time.Attribute("current"), CultureInfo.InvariantCulture), DateTimeKind.Utc));
            }
        }

        private static IEnumerable<XElement> Records(List<string[]> punches, int lastId)
        {
            return punches.Select((p, i) => new XElement("Record", new XAttribute("id", lastId + i + 1), new XAttribute("locl", p[0]), new XAttribute("rtyp", "B"),
                new XAttribute("dstf", "0"), new XAttribute("ptyp", p[2]), new XAttribute("emid", p[1]), new XAttribute("gate", p[3]), ""));
        }

        private XElement Rules()
        {
            return Load("Configuration").Element("Fifo")?.Element("Rules");
        }

        // While collecting: posts the held punches as one FIFO packet to the collection URL, at once when told to
        // start and then every sendInterval ("P10,0S"), and drops them once the punch service acknowledges them.
        public async Task ServeFifo()
        {
            while (true)
            {
                await Task.Delay(250);
                try
                {
                    await PostFifo();
                }
                catch (System.Xml.XmlException)
                {
                    // A state file read while a run rewrites it (giving the clock punches or a configuration).
                }
            }
        }

        private async Task PostFifo()
        {
            XElement rules;
            List<string[]> held;
            int lastId;
            lock (sync)
            {
                rules = Rules();
                held = Punches();
                lastId = (int?)Load("Configuration").Attribute("lastId") ?? 0;
                if (rules == null || !(bool)rules.Attribute("collecting") || held.Count == 0 || DateTime.UtcNow < nextPost)
                {
                    return;
                }
            }
            Match interval = Regex.Match((string)rules.Attribute("sendInterval") ?? "", @"P(\d+)(?:,(\d))?S");
            nextPost = DateTime.UtcNow.AddSeconds(interval.Success ? double.Parse(interval.Groups[1].Value + "." + interval.Groups[2].Value + "0", CultureInfo.InvariantCulture) : 10);
            string packet = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + new XElement("packet", new XAttribute("id", lastId + 1), new XAttribute("requestId", ""),
                new XAttribute("type", "request"), new XAttribute("deviceId", (string)rules.Attribute("deviceId")), new XAttribute("time", DateTime.Now.ToString("HH:mm:ss") + ",000"),
                new XAttribute("appId", Type.EndsWith("ADP") ? "ADP" : "KR"), new XAttribute("version", "1.0"),
                new XElement("presentation", new XAttribute("compression", "none"), new XAttribute("encryption", "none"),
                    new XElement("set", new XElement("Data", new XElement("Fifo", Records(held, lastId)))))).ToString(SaveOptions.DisableFormatting);
            string answer = await Post((string)rules.Attribute("URI"), packet);
            Console.WriteLine(Ip + " FIFO " + held.Count + " punches to " + (string)rules.Attribute("URI") + ": " + answer);
            if (answer.IndexOf("40000000") > 0)
            {
                lock (sync)
                {
                    Drop(held.Count);
                    XElement cfg = Load("Configuration");
                    cfg.SetAttributeValue("lastId", lastId + held.Count);
                    cfg.Save(StateFile("Configuration"));
                }
            }
        }

        // The punch service reads the request until it ends in "packet>" and the reply until the clock closes.
        private static async Task<string> Post(string url, string packet)
        {
            try
            {
                var uri = new Uri(url);
                using (var client = new TcpClient())
                {
                    await client.ConnectAsync(uri.Host, uri.Port);
                    NetworkStream stream = client.GetStream();
                    byte[] body = Encoding.UTF8.GetBytes(packet);
                    byte[] head = Encoding.ASCII.GetBytes("POST " + uri.PathAndQuery + " HTTP/1.1\r\nHost: " + uri.Authority + "\r\nContent-Type: text/xml\r\nContent-Length: " + body.Length + "\r\n\r\n");
                    await stream.WriteAsync(head);
                    await stream.WriteAsync(body);
                    var reply = new StringBuilder();
                    var buffer = new byte[4096];
                    using var timeout = new CancellationTokenSource(30000);
                    int n;
                    while (!reply.ToString().EndsWith("packet>") && (n = await stream.ReadAsync(buffer, timeout.Token)) > 0)
                    {
                        reply.Append(Encoding.UTF8.GetString(buffer, 0, n));
                    }
                    return reply.ToString();
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public async Task ServeUdp()
        {
            using var udp = new UdpClient(new IPEndPoint(IPAddress.Parse(Ip), 1202));
            byte[] output = new byte[0];
            int sent = 0;
            byte counter = 0;
            Func<byte, byte[], byte[]> frame = (kind, payload) => new byte[] { kind, 0x4A, counter++, 0, 0, 1 }.Concat(payload).ToArray();
            while (true)
            {
                UdpReceiveResult got = await udp.ReceiveAsync();
                byte[] f = got.Buffer;
                if (f.Length < 6 || f[1] != 0x4A || f[0] == 0x06)
                {
                    continue;
                }
                byte[] payload = f.Skip(6).ToArray();
                var replies = new List<byte[]>();
                if (f[0] == 0x0A || (payload.Length == 3 && payload[0] == 0x42 && payload[1] == 0x33))
                {
                    // fetch: the next part of the answer ("3" then the text), "074A" once all is sent
                    if (f[0] == 0x0A)
                    {
                        sent = 0;
                    }
                    int part = Math.Min(512, output.Length - sent);
                    replies.Add(part > 0 ? frame(0x04, new byte[] { 0x30 }.Concat(output.Skip(sent).Take(part)).ToArray()) : frame(0x07, new byte[0]));
                    sent += part;
                }
                else
                {
                    if (f[0] == 0x04 && payload.Length > 0 && payload[0] == 0x30)
                    {
                        output = Encoding.Latin1.GetBytes(Command480(Encoding.Latin1.GetString(payload, 1, payload.Length - 1)));
                    }
                    // acknowledged; "423200" is answered twice
                    replies.Add(new byte[] { 0x06, 0x4A }.Concat(f.Skip(2).Take(4)).ToArray());
                    if (payload.Length == 3 && payload[0] == 0x42 && payload[1] == 0x32)
                    {
                        replies.Add(replies[0]);
                    }
                }
                foreach (byte[] reply in replies)
                {
                    await udp.SendAsync(reply, reply.Length, got.RemoteEndPoint);
                }
            }
        }

        public async Task ServeFtp()
        {
            var services = new ServiceCollection();
            services.Configure<DotNetFileSystemOptions>(o => o.RootPath = Dir);
            services.Configure<FtpServerOptions>(o =>
            {
                o.ServerAddress = Ip;
                o.Port = 21;
            });
            services.AddFtpServer(b => b.UseDotNetFileSystem());
            services.AddSingleton<IMembershipProvider, Login>();
            await services.BuildServiceProvider().GetRequiredService<IFtpServerHost>().StartAsync(CancellationToken.None);
        }
    }

    // The clock's FTP login: user SuperUser. The password is not checked: the callers' passwords are placeholders.
    public class Login : IMembershipProvider
    {
        public Task<MemberValidationResult> ValidateUserAsync(string username, string password)
        {
            if (!string.Equals(username, "SuperUser", StringComparison.OrdinalIgnoreCase))
            {
                return Task.FromResult(new MemberValidationResult(MemberValidationStatus.InvalidLogin));
            }
            var user = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, username) }, "clock"));
            return Task.FromResult(new MemberValidationResult(MemberValidationStatus.AuthenticatedUser, user));
        }
    }

    public static class Program
    {
        public static async Task Main(string[] args)
        {
            var devices = args[1].Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(h => h.Split('='))
                .Select(h => new Device(h[0], h[1], args[0])).ToList();
            var tasks = new List<Task>();
            var http = new HttpListener();
            foreach (Device d in devices)
            {
                if (d.Type.StartsWith("480"))
                {
                    tasks.Add(Task.Run(d.ServeUdp));
                }
                else
                {
                    http.Prefixes.Add("http://" + d.Ip + ":80/");
                    await d.ServeFtp();
                    tasks.Add(Task.Run(d.ServeFifo));
                }
            }
            if (http.Prefixes.Count > 0)
            {
                http.Start();
                tasks.Add(Task.Run(() => ServeHttp(http, devices)));
            }
            await Task.Delay(200);
            System.IO.File.WriteAllText(Path.Combine(args[0], "serving"), args[1]);
            Console.WriteLine("Serving " + args[1]);
            await await Task.WhenAny(tasks);
        }

        private static async Task ServeHttp(HttpListener http, List<Device> devices)
        {
            while (true)
            {
                HttpListenerContext ctx = await http.GetContextAsync();
                Device d = devices.FirstOrDefault(x => x.Ip == ctx.Request.LocalEndPoint.Address.ToString());
                string answer = "";
                ctx.Response.StatusCode = 404;
                if (d != null && ctx.Request.HttpMethod == "POST" && ctx.Request.Url.AbsolutePath.Equals("/UE/M8M", StringComparison.OrdinalIgnoreCase))
                {
                    string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    try
                    {
                        answer = d.Packet(body);
                        ctx.Response.StatusCode = 200;
                    }
                    catch (Exception ex)
                    {
                        answer = ex.Message;
                        ctx.Response.StatusCode = 400;
                    }
                    Console.WriteLine(d.Ip + " " + body + " => " + answer);
                }
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                ctx.Response.ContentType = "text/xml";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }
    }
}
