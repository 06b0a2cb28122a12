using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using GatewayController1;
using Xunit;

// Tests run one at a time: Mono's WinForms is not safe for two windows built at once on two threads.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds processes in the gateway database the way the admin window stores them (CPNT, STRU, TRNS, GMAP, CCSI,
// PRCS) and runs them through the engine's Main, over the settings setup.sh writes and the stand-in hosts.
[CollectionDefinition("Engine", DisableParallelization = true)]
public class EngineCollection
{
}

static class Engine
{
    public static readonly string RunDir = Path.GetDirectoryName(Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH"));
    public static readonly string CString = Program.GetConnectionString();
    // The same database as a mySQL connection point reaches it: MariaDB, which the SQL stand-in keeps it in.
    public static readonly string MySql = "Server=127.0.0.1;Port=" + (Environment.GetEnvironmentVariable("MARIADB_PORT") ?? "3306")
        + ";User ID=obnolix;Password=obnolix;Database=" + new SqlConnectionStringBuilder(CString).InitialCatalog;

    public static object Scalar(string sql, params object[] values)
    {
        using (SqlConnection cn = new SqlConnection(CString))
        {
            cn.Open();
            using (SqlCommand cmd = new SqlCommand(sql, cn))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                }
                return cmd.ExecuteScalar();
            }
        }
    }

    // INSERT INTO table (cols) OUTPUT INSERTED.<key> VALUES (@p0, ...), returning the new row's id.
    public static int Insert(string table, string cols, params object[] values)
    {
        string key = table == "GMAP" ? "TRID" : "ID";
        string args = string.Join(",", values.Select((v, i) => "@p" + i));
        return Convert.ToInt32(Scalar("INSERT INTO " + table + " (" + cols + ") OUTPUT INSERTED." + key + " VALUES (" + args + ")", values));
    }

    public static string Unique(string prefix)
    {
        return prefix + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
    }

    public static string Folder(string name)
    {
        return Directory.CreateDirectory(Path.Combine(RunDir, "tests", Unique(name))).FullName;
    }

    // A connection point; table and fields become its STRU rows: SEQ 1 the root, SEQ 2 the record or table
    // name, then one PNOD 1 row per field ("NAME", "NAME:length", "NAME*" for a key field).
    public static int Cpnt(string io, int ctyp, int ltyp, string cloc, string dscr, string fext, string fonl, string deli, string table, params string[] fields)
    {
        int id = Insert("CPNT", "GWID, IO, CTYP, LTYP, CLOC, DSCR, FEXT, FONL, DELI, ABNM, CLNT", 0, io, ctyp, ltyp, cloc, dscr, fext, fonl, deli, "SQL", "100");
        Insert("STRU", "STID, NNAM, NNUM, SEQ, CLNT", id, table + "TYPE", 0, 1, "100");
        Insert("STRU", "STID, NNAM, NNUM, SEQ, CLNT, PNOD", id, table, 1, 2, "100", 0);
        int seq = 3;
        foreach (string field in fields)
        {
            string[] parts = field.TrimEnd('*').Split(':');
            Insert("STRU", "STID, NNAM, SEQ, CLNT, PNOD, CLEN, IKEY", id, parts[0], seq++, "100", 1, parts.Length > 1 ? parts[1] : "", field.EndsWith("*") ? "X" : null);
        }
        return id;
    }

    // The SFTP host of stubs/WinSCP: CLOC host:port, DSCR its key's fingerprint, BAG1/BAG2 the login, BAG3 the
    // remote folder (a new one under the user's home).
    public static int SftpCpnt(string io, int ctyp, string fext, string fonl, string deli, string remote, string table, params string[] fields)
    {
        int id = Cpnt(io, ctyp, 5, "127.0.0.1:" + (Environment.GetEnvironmentVariable("SFTP_PORT") ?? "2222"),
            File.ReadAllText(Path.Combine(RunDir, "sftp", "fingerprint")).Trim(), fext, fonl, deli, table, fields);
        Scalar("UPDATE CPNT SET BAG1 = @p0, BAG2 = @p1, BAG3 = @p2 WHERE ID = @p3", "pdcsftp", "pdcsftp", remote, id);
        return id;
    }

    public static string SftpFolder()
    {
        string remote = "/home/pdcsftp/" + Unique("engine");
        Directory.CreateDirectory(remote);
        System.Diagnostics.Process.Start("chown", "pdcsftp " + remote).WaitForExit();
        return remote;
    }

    // A translation map process (PTYP 1): TRNS, one GMAP row per "SOURCE>DEST" (or ">DEST=default",
    // "SOURCE>DEST@script id"), and its PRCS row.
    public static int Map(int ibid, int obid, params string[] maps)
    {
        int trid = Insert("TRNS", "TNAM, CLNT, CNIN, CNOT", Unique("map"), "100", ibid, obid);
        foreach (string map in maps)
        {
            string[] sd = map.Split('>');
            string[] dest = sd[1].Split('@');
            string[] dflt = dest[0].Split('=');
            Insert("GMAP", "TRID, FLDS, FLDD, DFVD, [PROC], GDST", trid, sd[0], dflt[0], dflt.Length > 1 ? dflt[1] : "",
                dest.Length > 1 ? ("S" + dest[1]).PadRight(10) : "", "");
        }
        return Prcs(1, 0, trid, 0, ibid, obid);
    }

    public static int Prcs(int ptyp, int pcid, int trid = 0, int scid = 0, int ibid = 0, int obid = 0, string rslt = "S", string enbl = "T")
    {
        return Insert("PRCS", "CLNT, GWID, SEQ, DSCR, PTYP, TRID, SCID, PCID, RSLT, IBID, OBID, ENBL", "100", 0, 1, Unique("process "), ptyp, trid, scid, pcid, rslt, ibid, obid, enbl);
    }

    public static int Script(string styp, string vb)
    {
        return Insert("CCSI", "STYP, LANG, SNAM, SCPT, PDAT, CLNT", styp, "4", Unique("script"), vb, false, "100");
    }

    // GatewayController1.exe <id>: runs the tree; returns the result stored for the process's last run.
    public static string Run(int prid)
    {
        Assert.Equal(0, Program.Main(new[] { prid.ToString() }));
        return Result(prid);
    }

    public static string Result(int prid)
    {
        return Convert.ToString(Scalar("SELECT TOP 1 RSLT FROM PSID WHERE PRID = @p0 ORDER BY ID DESC", prid));
    }

    // A web server on a free loopback port that answers each request with 502 and an HTML page, as a proxy does for a
    // host it can't reach; returns its URL.
    public static string ErrorPageServer()
    {
        var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        new System.Threading.Thread(() =>
        {
            while (true)
            {
                using (var client = listener.AcceptTcpClient())
                using (var stream = client.GetStream())
                {
                    var reader = new StreamReader(stream);
                    string line, length = "0";
                    while ((line = reader.ReadLine()) != "" && line != null)
                    {
                        length = line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase) ? line.Substring(15).Trim() : length;
                    }
                    reader.ReadBlock(new char[int.Parse(length)], 0, int.Parse(length));
                    byte[] reply = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 502 Bad Gateway\r\nContent-Type: text/html\r\nContent-Length: 34\r\nConnection: close\r\n\r\n<html><body>Bad Gateway<br></html>");
                    stream.Write(reply, 0, reply.Length);
                }
            }
        }) { IsBackground = true }.Start();
        return "http://127.0.0.1:" + ((System.Net.IPEndPoint)listener.LocalEndpoint).Port + "/";
    }

    public static string Rows(string sql, params object[] values)
    {
        using (SqlConnection cn = new SqlConnection(CString))
        {
            cn.Open();
            using (SqlCommand cmd = new SqlCommand(sql, cn))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                }
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    var rows = new System.Collections.Generic.List<string>();
                    while (dr.Read())
                    {
                        rows.Add(string.Join("|", Enumerable.Range(0, dr.FieldCount).Select(i => dr[i].ToString().Trim())));
                    }
                    return string.Join(";", rows);
                }
            }
        }
    }
}
