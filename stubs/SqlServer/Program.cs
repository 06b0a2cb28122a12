// Stands in for Microsoft SQL Server: listens on loopback for TDS (SQL Server's wire protocol, as the
// System.Data.SqlClient of .NET Framework / Mono speaks it, MARS included) and hands the SQL on to MariaDB,
// translated by Translator.cs. Usage: SqlServer --port 1433 --mariadb-port 3306 [--integrated FILE]
// (FILE: "user password" of the MariaDB account that sessions of Integrated Security logins run as).
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Channels;
using MySqlConnector;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static int MariaDbPort = 3306;
        public static string IntegratedUser;
        public static string IntegratedPassword;

        public static async Task Main(string[] args)
        {
            int port = 1433;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port")
                {
                    port = int.Parse(args[i + 1]);
                }
                else if (args[i] == "--mariadb-port")
                {
                    MariaDbPort = int.Parse(args[i + 1]);
                }
                else if (args[i] == "--integrated")
                {
                    string[] login = File.ReadAllText(args[i + 1]).Trim().Split(' ');
                    IntegratedUser = login[0];
                    IntegratedPassword = login[1];
                }
            }
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port + ", MariaDB on port " + MariaDbPort);
            while (true)
            {
                TcpClient client = await listener.AcceptTcpClientAsync();
                client.NoDelay = true;
                _ = Task.Run(() => new TdsConnection(client).RunAsync());
            }
        }
    }

    /// <summary>One request (a whole TDS message) for one MARS session.</summary>
    public class TdsRequest
    {
        public byte Type;
        public bool Reset;
        public byte[] Data;
    }

    /// <summary>A MARS session (or the one session of a connection without MARS).</summary>
    public class TdsSession
    {
        public ushort Id;
        public uint SeqOut;
        public uint RecvSeq;
        public List<byte> Pending = new List<byte>();
        public MemoryStream Message = new MemoryStream();
        public byte MessageType;
        public bool MessageReset;
        public Channel<TdsRequest> Queue = Channel.CreateUnbounded<TdsRequest>();
        public MySqlCommand Running;
        public bool FmtOnly;
        public bool BrowseTable;
    }

    public class TdsConnection
    {
        private readonly TcpClient client;
        private readonly NetworkStream net;
        private readonly SemaphoreSlim writeLock = new SemaphoreSlim(1, 1);
        private readonly Dictionary<ushort, TdsSession> sessions = new Dictionary<ushort, TdsSession>();
        private int packetSize = 4096;
        private bool mars;
        public MySqlConnection Db;
        public readonly SemaphoreSlim DbLock = new SemaphoreSlim(1, 1);
        public string Database = "master";
        public MySqlTransaction Transaction;
        private long transactionId;

        public TdsConnection(TcpClient client)
        {
            this.client = client;
            net = client.GetStream();
        }

        public async Task RunAsync()
        {
            try
            {
                var (type, data, _) = await ReadTdsMessageAsync();
                if (type == 0x12)
                {
                    await SendRawAsync(null, 0x04, PreloginResponse(data));
                    (type, data, _) = await ReadTdsMessageAsync();
                }
                if (type != 0x10 || !await LoginAsync(data))
                {
                    return;
                }
                var single = new TdsSession { Id = 0 };
                StartWorker(single);
                byte[] head = new byte[16];
                while (true)
                {
                    await net.ReadExactlyAsync(head, 0, 1);
                    if (head[0] != 0x53)
                    {
                        await net.ReadExactlyAsync(head, 1, 7);
                        int len = (head[2] << 8) | head[3];
                        byte[] packet = new byte[len];
                        Array.Copy(head, packet, 8);
                        await net.ReadExactlyAsync(packet, 8, len - 8);
                        await TakePacketAsync(single, packet);
                        continue;
                    }
                    // SMP (MARS) frame: SMID, flags, session id, length, sequence number, window.
                    mars = true;
                    await net.ReadExactlyAsync(head, 1, 15);
                    byte flags = head[1];
                    ushort sid = BitConverter.ToUInt16(head, 2);
                    int length = BitConverter.ToInt32(head, 4);
                    uint seq = BitConverter.ToUInt32(head, 8);
                    byte[] payload = new byte[length - 16];
                    await net.ReadExactlyAsync(payload, 0, payload.Length);
                    TdsSession s;
                    lock (sessions)
                    {
                        sessions.TryGetValue(sid, out s);
                    }
                    if ((flags & 0x01) != 0)
                    {
                        s = new TdsSession { Id = sid };
                        lock (sessions)
                        {
                            sessions[sid] = s;
                        }
                        StartWorker(s);
                    }
                    else if ((flags & 0x04) != 0)
                    {
                        if (s != null)
                        {
                            lock (sessions)
                            {
                                sessions.Remove(sid);
                            }
                            s.Queue.Writer.TryComplete();
                            await SendSmpAsync(s, 0x04, null);
                        }
                    }
                    else if ((flags & 0x08) != 0 && s != null)
                    {
                        s.RecvSeq = seq;
                        s.Pending.AddRange(payload);
                        bool complete = false;
                        while (s.Pending.Count >= 8)
                        {
                            int len = (s.Pending[2] << 8) | s.Pending[3];
                            if (s.Pending.Count < len)
                            {
                                break;
                            }
                            byte[] packet = s.Pending.GetRange(0, len).ToArray();
                            s.Pending.RemoveRange(0, len);
                            complete = (packet[1] & 0x01) != 0;
                            await TakePacketAsync(s, packet);
                        }
                        if (!complete)
                        {
                            // Open the client's send window for the rest of a long request.
                            await SendSmpAsync(s, 0x02, null);
                        }
                    }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is EndOfStreamException || ex is ObjectDisposedException || ex is SocketException)
            {
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
            }
            finally
            {
                lock (sessions)
                {
                    foreach (var s in sessions.Values)
                    {
                        s.Queue.Writer.TryComplete();
                    }
                }
                client.Close();
                Db?.Dispose();
            }
        }

        private void StartWorker(TdsSession s)
        {
            _ = Task.Run(async () =>
            {
                await foreach (var req in s.Queue.Reader.ReadAllAsync())
                {
                    try
                    {
                        byte[] reply = await new Executor(this, s).HandleAsync(req);
                        await SendRawAsync(s, 0x04, reply);
                    }
                    catch (Exception ex) when (!(ex is IOException || ex is ObjectDisposedException))
                    {
                        Console.Error.WriteLine(ex);
                    }
                    catch (Exception)
                    {
                        return;
                    }
                }
            });
        }

        /// <summary>Adds one TDS packet to its session's message; a whole message goes to the session's queue.</summary>
        private async Task TakePacketAsync(TdsSession s, byte[] packet)
        {
            byte type = packet[0];
            byte status = packet[1];
            if (type == 0x06)
            {
                // Attention: cancel what runs, then answer with DONE(ATTN) in turn.
                try
                {
                    s.Running?.Cancel();
                }
                catch (Exception)
                {
                }
                await s.Queue.Writer.WriteAsync(new TdsRequest { Type = type, Data = Array.Empty<byte>() });
                return;
            }
            if (s.Message.Length == 0)
            {
                s.MessageType = type;
                s.MessageReset = (status & 0x18) != 0;
            }
            s.Message.Write(packet, 8, packet.Length - 8);
            if ((status & 0x01) != 0)
            {
                var req = new TdsRequest { Type = s.MessageType, Reset = s.MessageReset, Data = s.Message.ToArray() };
                s.Message = new MemoryStream();
                await s.Queue.Writer.WriteAsync(req);
            }
        }

        private async Task<(byte type, byte[] data, byte status)> ReadTdsMessageAsync()
        {
            var ms = new MemoryStream();
            byte[] head = new byte[8];
            byte type;
            byte status;
            do
            {
                await net.ReadExactlyAsync(head, 0, 8);
                type = head[0];
                status = head[1];
                int len = (head[2] << 8) | head[3];
                byte[] body = new byte[len - 8];
                await net.ReadExactlyAsync(body, 0, body.Length);
                ms.Write(body, 0, body.Length);
            }
            while ((status & 0x01) == 0);
            return (type, ms.ToArray(), status);
        }

        /// <summary>Sends one TDS message, cut into packets of the agreed size, in SMP frames once MARS is on.</summary>
        public async Task SendRawAsync(TdsSession s, byte type, byte[] data)
        {
            int max = packetSize - 8;
            await writeLock.WaitAsync();
            try
            {
                int offset = 0;
                byte packetId = 1;
                do
                {
                    int n = Math.Min(max, data.Length - offset);
                    byte[] packet = new byte[n + 8];
                    packet[0] = type;
                    packet[1] = (byte)(offset + n >= data.Length ? 0x01 : 0x00);
                    packet[2] = (byte)((n + 8) >> 8);
                    packet[3] = (byte)(n + 8);
                    packet[6] = packetId++;
                    Array.Copy(data, offset, packet, 8, n);
                    offset += n;
                    if (mars && s != null)
                    {
                        await WriteSmpAsync(s, 0x08, packet);
                    }
                    else
                    {
                        await net.WriteAsync(packet);
                    }
                }
                while (offset < data.Length);
                await net.FlushAsync();
            }
            finally
            {
                writeLock.Release();
            }
        }

        private async Task SendSmpAsync(TdsSession s, byte flags, byte[] payload)
        {
            await writeLock.WaitAsync();
            try
            {
                await WriteSmpAsync(s, flags, payload);
            }
            finally
            {
                writeLock.Release();
            }
        }

        private async Task WriteSmpAsync(TdsSession s, byte flags, byte[] payload)
        {
            int len = 16 + (payload?.Length ?? 0);
            byte[] frame = new byte[len];
            frame[0] = 0x53;
            frame[1] = flags;
            BitConverter.GetBytes(s.Id).CopyTo(frame, 2);
            BitConverter.GetBytes(len).CopyTo(frame, 4);
            if (flags == 0x08)
            {
                s.SeqOut++;
            }
            BitConverter.GetBytes(s.SeqOut).CopyTo(frame, 8);
            BitConverter.GetBytes(s.RecvSeq + 64).CopyTo(frame, 12);
            payload?.CopyTo(frame, 16);
            await net.WriteAsync(frame);
        }

        private static byte[] PreloginResponse(byte[] request)
        {
            bool marsWanted = false;
            for (int i = 0; i < request.Length && request[i] != 0xFF; i += 5)
            {
                int off = (request[i + 1] << 8) | request[i + 2];
                if (request[i] == 0x04 && off < request.Length)
                {
                    marsWanted = request[off] != 0;
                }
            }
            // VERSION, ENCRYPTION (not supported), INSTOPT (instance matches), THREADID, MARS.
            var opts = new List<(byte token, byte[] data)>
            {
                (0x00, new byte[] { 11, 0, 0x0B, 0xB8, 0, 0 }),
                (0x01, new byte[] { 0x02 }),
                (0x02, new byte[] { 0x00 }),
                (0x03, Array.Empty<byte>()),
                (0x04, new byte[] { (byte)(marsWanted ? 1 : 0) }),
            };
            var ms = new MemoryStream();
            int offset = opts.Count * 5 + 1;
            foreach (var o in opts)
            {
                ms.WriteByte(o.token);
                ms.WriteByte((byte)(offset >> 8));
                ms.WriteByte((byte)offset);
                ms.WriteByte((byte)(o.data.Length >> 8));
                ms.WriteByte((byte)o.data.Length);
                offset += o.data.Length;
            }
            ms.WriteByte(0xFF);
            foreach (var o in opts)
            {
                ms.Write(o.data);
            }
            return ms.ToArray();
        }

        private static string LoginString(byte[] d, int at, bool password = false)
        {
            int off = BitConverter.ToUInt16(d, at);
            int len = BitConverter.ToUInt16(d, at + 2) * 2;
            byte[] b = new byte[len];
            Array.Copy(d, off, b, 0, len);
            if (password)
            {
                for (int i = 0; i < b.Length; i++)
                {
                    int x = b[i] ^ 0xA5;
                    b[i] = (byte)(((x << 4) | (x >> 4)) & 0xFF);
                }
            }
            return Encoding.Unicode.GetString(b);
        }

        private async Task<bool> LoginAsync(byte[] d)
        {
            int requested = BitConverter.ToInt32(d, 8);
            string user = LoginString(d, 40);
            string password = LoginString(d, 44, true);
            string db = LoginString(d, 68);
            var w = new TdsWriter();
            // Integrated Security: the client's Kerberos ticket (SSPI data, fIntSecurity) is taken as the login of
            // the user who runs the programs, whose session is MariaDB's account for integrated logins.
            if (user == "" && (d[25] & 0x80) != 0 && BitConverter.ToUInt16(d, 80) > 0 && Program.IntegratedUser != null)
            {
                user = Program.IntegratedUser;
                password = Program.IntegratedPassword;
            }
            else if (user == "")
            {
                w.Error(18452, 1, 14, "Login failed. The login is from an untrusted domain and cannot be used with Integrated authentication.");
                w.Done(0x02, 0, 0);
                await SendRawAsync(null, 0x04, w.ToArray());
                return false;
            }
            if (db == "")
            {
                db = "master";
            }
            var csb = new MySqlConnectionStringBuilder
            {
                Server = "127.0.0.1",
                Port = (uint)Program.MariaDbPort,
                UserID = user,
                Password = password,
                Database = Translator.IsMaster(db) ? "" : db,
                SslMode = MySqlSslMode.None,
                AllowPublicKeyRetrieval = true,
                CharacterSet = "utf8mb4",
                AllowUserVariables = true,
                ConvertZeroDateTime = true,
                DefaultCommandTimeout = 0,
                Pooling = false,
            };
            try
            {
                Db = new MySqlConnection(csb.ConnectionString);
                await Db.OpenAsync();
                using (var cmd = new MySqlCommand("SET SESSION sql_mode = 'NO_BACKSLASH_ESCAPES,NO_ENGINE_SUBSTITUTION,PAD_CHAR_TO_FULL_LENGTH'", Db))
                {
                    await cmd.ExecuteNonQueryAsync();
                }
            }
            catch (MySqlException ex)
            {
                if (ex.ErrorCode == MySqlErrorCode.UnknownDatabase)
                {
                    w.Error(4060, 1, 11, "Cannot open database \"" + db + "\" requested by the login. The login failed.");
                }
                w.Error(18456, 1, 14, "Login failed for user '" + user + "'.");
                w.Done(0x02, 0, 0);
                await SendRawAsync(null, 0x04, w.ToArray());
                return false;
            }
            Database = db;
            if (requested >= 512 && requested <= 32767)
            {
                packetSize = requested;
            }
            w.EnvChange(1, db, "master");
            w.Info(5701, 2, 0, "Changed database context to '" + db + "'.");
            w.EnvChangeBytes(7, TdsWriter.Collation, Array.Empty<byte>());
            w.EnvChange(2, "us_english", "");
            w.Info(5703, 1, 0, "Changed language setting to us_english.");
            w.LoginAck();
            w.EnvChange(4, packetSize.ToString(), "4096");
            w.Done(0, 0, 0);
            await SendRawAsync(null, 0x04, w.ToArray());
            return true;
        }

        public byte[] NewTransaction()
        {
            return BitConverter.GetBytes(Interlocked.Increment(ref transactionId));
        }
    }
}
