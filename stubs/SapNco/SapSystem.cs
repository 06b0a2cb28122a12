// Stands in for the SAP system that SAP .NET Connector 3 calls: a data file (README, Stand-ins: stubs/SapNco) with
// its logons, production order confirmations and CATS timesheet records, and the six functions TelsaTor calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace SAP.Middleware.Connector
{
    /// <summary>
    /// One logon session on the system. The data file is read at logon; a session's changes are written back to it by
    /// BAPI_TRANSACTION_COMMIT, so a change made outside a RfcSessionManager context is lost with its one-call session.
    /// </summary>
    internal class SapSystem
    {
        private static readonly string[] ReturnFields = { "TYPE", "MESSAGE" };
        private static readonly string[] RangeFields = { "SIGN", "OPTION", "LOW" };

        internal readonly string Path;
        internal string Client;
        internal string User;
        private readonly List<string> order = new List<string>();
        private readonly Dictionary<string, RfcTable> sections = new Dictionary<string, RfcTable>(StringComparer.OrdinalIgnoreCase);

        private SapSystem(string path)
        {
            Path = path;
            RfcTable table = null;
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.StartsWith("[") && line.TrimEnd().EndsWith("]"))
                {
                    order.Add(line.Trim().Trim('[', ']'));
                    table = null;
                }
                else if (line.Trim() != "" && order.Count > 0)
                {
                    if (table == null)
                    {
                        table = new RfcTable(line.Split(',').Select(n => n.Trim()).ToArray());
                        sections[order[order.Count - 1]] = table;
                    }
                    else
                    {
                        table.Append(line.Split(','));
                    }
                }
            }
        }

        /// <summary>The data file: SAP_SYSTEM_FILE, else .run/sap/system.txt in the nearest folder above the program.</summary>
        private static string DataFile()
        {
            string path = Environment.GetEnvironmentVariable("SAP_SYSTEM_FILE");
            for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); path == null && dir != null; dir = dir.Parent)
            {
                string candidate = System.IO.Path.Combine(dir.FullName, ".run", "sap", "system.txt");
                if (File.Exists(candidate))
                {
                    path = candidate;
                }
            }
            return path;
        }

        internal static SapSystem Logon(string client, string user, string password, string host)
        {
            string path = DataFile();
            if (path == null || !File.Exists(path))
            {
                throw new RfcBaseException("Partner '" + host + "' not reached (no SAP system data file " + (path ?? ".run/sap/system.txt") + ")");
            }
            SapSystem system = new SapSystem(path);
            List<RfcStructure> logons = system.Section("LOGON").Rows.Where(r => r.GetString("CLIENT").Trim() == client.Trim()).ToList();
            if (logons.Count == 0)
            {
                throw new RfcLogonException("Client " + client + " is not available in this system");
            }
            if (!logons.Any(r => string.Equals(r.GetString("USER").Trim(), user.Trim(), StringComparison.OrdinalIgnoreCase) && r.GetString("PASSWORD") == password))
            {
                throw new RfcLogonException("Name or password is incorrect (repeat logon)");
            }
            system.Client = client.Trim();
            system.User = user.Trim().ToUpperInvariant();
            return system;
        }

        private RfcTable Section(string name)
        {
            RfcTable table;
            return sections.TryGetValue(name, out table) ? table : new RfcTable(new string[0]);
        }

        private void Save()
        {
            List<string> lines = new List<string>();
            foreach (string name in order)
            {
                lines.Add("[" + name + "]");
                RfcTable table = Section(name);
                lines.Add(string.Join(",", table.Names));
                lines.AddRange(table.Rows.Select(r => string.Join(",", r.Values)));
            }
            File.WriteAllLines(Path, lines);
        }

        internal IRfcFunction CreateFunction(string name)
        {
            RfcFunction f;
            switch (name)
            {
                case "STFC_CONNECTION":
                    return new RfcFunction(name, "REQUTEXT", "ECHOTEXT", "RESPTEXT");
                case "CO_RI_CONF_GETLIST":
                    f = new RfcFunction(name);
                    f.Tables["CONF_RANGE"] = new RfcTable(RangeFields);
                    f.Tables["CONFIRMATIONS"] = new RfcTable(Section("CONFIRMATIONS").Names);
                    break;
                case "BAPI_PRODORDCONF_GETDETAIL":
                    f = new RfcFunction(name, "CONFIRMATION", "CONFIRMATIONCOUNTER");
                    f.Structures["CONF_DETAIL"] = new RfcStructure(Section("CONFIRMATIONS").Names
                        .Concat(Section("CONF_DETAIL").Names).Distinct(StringComparer.OrdinalIgnoreCase).ToArray());
                    break;
                case "BAPI_PRODORDCONF_CANCEL":
                    f = new RfcFunction(name, "CONFIRMATION", "CONFIRMATIONCOUNTER", "LOCKED");
                    break;
                case "BAPI_TRANSACTION_COMMIT":
                    return new RfcFunction(name);
                case "BAPI_CATIMESHEETRECORD_GETLIST":
                    f = new RfcFunction(name, "FROMDATE", "TODATE");
                    f.Tables["SEL_EMPLOYEE"] = new RfcTable(RangeFields);
                    f.Tables["RETURN"] = new RfcTable(ReturnFields);
                    f.Tables["CATSRECORDS_OUT"] = new RfcTable(Section("CATSRECORDS_OUT").Names);
                    f.Tables["EXTENSIONOUT"] = new RfcTable(Section("EXTENSIONOUT").Names);
                    return f;
                default:
                    throw new RfcBaseException("Function module \"" + name + "\" not found");
            }
            f.Structures["RETURN"] = new RfcStructure(ReturnFields);
            return f;
        }

        internal void Run(RfcFunction f)
        {
            switch (f.Name)
            {
                case "STFC_CONNECTION":
                    f.SetValue("ECHOTEXT", f.GetString("REQUTEXT"));
                    f.SetValue("RESPTEXT", "SAP stand-in " + Path + ", client " + Client + ", user " + User + ", " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    break;
                case "CO_RI_CONF_GETLIST":
                    // Only OPTION EQ can match in InRange here, so select-option rows using BT, CP
                    // or other options that SAP supports select nothing.
                    f.Tables["CONFIRMATIONS"].Fill(Section("CONFIRMATIONS").Rows.Where(r => InRange(f.Tables["CONF_RANGE"], r.GetString("CONF_NO"))));
                    SetReturn(f, "", "");
                    break;
                case "BAPI_PRODORDCONF_GETDETAIL":
                    RfcStructure detail = f.Structures["CONF_DETAIL"];
                    detail.Clear();
                    RfcStructure conf = Confirmation(f, "CONFIRMATIONS");
                    if (conf != null)
                    {
                        detail.CopyFrom(conf);
                        detail.CopyFrom(Confirmation(f, "CONF_DETAIL") ?? conf);
                    }
                    SetReturn(f, conf == null ? "E" : "", conf == null ? "Confirmation " + Key(f) + " does not exist" : "");
                    break;
                case "BAPI_PRODORDCONF_CANCEL":
                    conf = Confirmation(f, "CONFIRMATIONS");
                    f.SetValue("LOCKED", "");
                    if (conf == null)
                    {
                        SetReturn(f, "E", "Confirmation " + Key(f) + " does not exist");
                    }
                    else if (conf.GetString("REVERSED").Trim() == "X")
                    {
                        SetReturn(f, "E", "Confirmation " + Key(f) + " is already cancelled");
                    }
                    else
                    {
                        // Cancelling only flags the existing row REVERSED, whereas SAP posts a
                        // separate reversal confirmation with its own counter.
                        conf.SetValue("REVERSED", "X");
                        SetReturn(f, "S", "Confirmation " + Key(f) + " cancelled");
                    }
                    break;
                case "BAPI_TRANSACTION_COMMIT":
                    Save();
                    break;
                case "BAPI_CATIMESHEETRECORD_GETLIST":
                    DateTime? from = Date(f.GetString("FROMDATE"));
                    DateTime? to = Date(f.GetString("TODATE"));
                    List<RfcStructure> records = Section("CATSRECORDS_OUT").Rows.Where(r => InRange(f.Tables["SEL_EMPLOYEE"], r.GetString("EMPLOYEENUMBER"))
                        && (from == null || Date(r.GetString("WORKDATE")) >= from) && (to == null || Date(r.GetString("WORKDATE")) <= to)).ToList();
                    f.Tables["CATSRECORDS_OUT"].Fill(records);
                    f.Tables["EXTENSIONOUT"].Fill(Section("EXTENSIONOUT").Rows.Where(x => records.Any(r => Same(r.GetString("COUNTER"), x.GetString("COUNTER")))));
                    f.Tables["RETURN"].Fill(new RfcStructure[0]);
                    break;
            }
        }

        /// <summary>The row of a section for the function's CONFIRMATION and CONFIRMATIONCOUNTER, or null.</summary>
        private RfcStructure Confirmation(RfcFunction f, string section)
        {
            return Section(section).Rows.FirstOrDefault(r => Same(r.GetString("CONF_NO"), f.GetString("CONFIRMATION"))
                && Same(r.GetString("CONF_CNT"), f.GetString("CONFIRMATIONCOUNTER")));
        }

        private static string Key(RfcFunction f)
        {
            return f.GetString("CONFIRMATION").Trim() + " " + f.GetString("CONFIRMATIONCOUNTER").Trim();
        }

        private static void SetReturn(RfcFunction f, string type, string message)
        {
            f.Structures["RETURN"].SetValue("TYPE", type);
            f.Structures["RETURN"].SetValue("MESSAGE", message);
        }

        /// <summary>Whether a value passes a select-option table (SIGN I/E, OPTION EQ); an empty table passes all.</summary>
        private static bool InRange(RfcTable ranges, string value)
        {
            bool anyInclude = false;
            bool included = false;
            foreach (RfcStructure range in ranges.Rows)
            {
                bool hit = range.GetString("OPTION").Trim().ToUpperInvariant() == "EQ" && Same(range.GetString("LOW"), value);
                if (range.GetString("SIGN").Trim().ToUpperInvariant() == "E")
                {
                    if (hit)
                    {
                        return false;
                    }
                }
                else
                {
                    anyInclude = true;
                    included |= hit;
                }
            }
            return included || !anyInclude;
        }

        /// <summary>Key values compare as SAP's numeric text does: without blanks and leading zeros.</summary>
        private static bool Same(string a, string b)
        {
            return string.Equals(a.Trim().TrimStart('0'), b.Trim().TrimStart('0'), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>A date as yyyyMMdd, yyyy-MM-dd or in the current culture; null when blank.</summary>
        private static DateTime? Date(string text)
        {
            DateTime date;
            if (text.Trim() == "")
            {
                return null;
            }
            if (DateTime.TryParseExact(text.Trim(), new[] { "yyyyMMdd", "yyyy-MM-dd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                || DateTime.TryParse(text, out date))
            {
                return date.Date;
            }
            throw new RfcBaseException("Cannot convert '" + text + "' to a date");
        }
    }
}
