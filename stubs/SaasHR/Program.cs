// Stands in for the Workforce Ready (SaaSHR) SOAP web service (namespace http://saashr.com/ta) on loopback: it checks the
// WS-Security user name token, keeps the raw time punches it is sent, and answers the employee report, the report list and
// the company list from the data files in its state folder (employees.csv, companies.csv).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace SaasHRStandIn
{
    internal static class Program
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Ta = "http://saashr.com/ta";
        private static readonly XNamespace Wsse = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        private const string PasswordText = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText";

        // The one saved report the service holds: the employee list, with the columns of employees.csv.
        private const string ReportCategory = "Employee Lists";
        private const string ReportName = "Employee List";
        private const string ReportSavedName = "Employees for Clock";

        private static string stateDir;
        private static string user;
        private static string password;

        private static void Main(string[] args)
        {
            stateDir = args[0];
            user = HttpStandIn.Setting("SAASHR_USER", "gateway");
            password = HttpStandIn.Setting("SAASHR_PASSWORD", "gateway-secret");
            HttpStandIn.Run("SaaSHR", HttpStandIn.Setting("SAASHR_PORT", "8091"), Handle);
        }

        private static void Handle(HttpListenerContext context, string text)
        {
            XDocument envelope;
            try
            {
                envelope = XDocument.Parse(text);
            }
            catch (Exception ex)
            {
                Fault(context, "soapenv:Client", "The request is not XML: " + ex.Message, true);
                return;
            }
            XElement body = envelope.Root.Element(Soap + "Body");
            XElement request = body == null ? null : body.Elements().FirstOrDefault();
            if (request == null)
            {
                Fault(context, "soapenv:Client", "The request has no SOAP body.", true);
                return;
            }

            // WS-Security: the header carries the user name and the password as plain text. Header faults carry no detail.
            XElement header = envelope.Root.Element(Soap + "Header");
            XElement security = header == null ? null : header.Element(Wsse + "Security");
            XElement token = security == null ? null : security.Element(Wsse + "UsernameToken");
            if (token == null)
            {
                Log(request.Name.LocalName, "-", "refused: no user name token");
                Fault(context, "wsse:InvalidSecurity", "An error was discovered processing the <wsse:Security> header: no user name token.", false);
                return;
            }
            string tokenUser = (string)token.Element(Wsse + "Username");
            XElement tokenPassword = token.Element(Wsse + "Password");
            string passwordType = tokenPassword == null ? null : (string)tokenPassword.Attribute("Type");
            if (tokenUser != user || tokenPassword == null || tokenPassword.Value != password
                || (passwordType != null && passwordType != PasswordText))
            {
                Log(request.Name.LocalName, tokenUser, "refused: wrong user name or password");
                Fault(context, "wsse:FailedAuthentication", "The security token could not be authenticated or authorized: wrong user name or password.", false);
                return;
            }

            XElement response;
            if (request.Name.Namespace != Ta)
            {
                response = null;
            }
            else if (request.Name.LocalName == "helloWorld")
            {
                response = new XElement(Ta + "helloWorldResponse",
                    new XElement(Ta + "return", "Hello World, " + tokenUser),
                    new XElement(Ta + "currentDate", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)));
            }
            else if (request.Name.LocalName == "runDataImport_RawTimePunches")
            {
                response = ImportPunches(request);
            }
            else if (request.Name.LocalName == "runReport_ByName")
            {
                response = RunReport(request);
            }
            else if (request.Name.LocalName == "listAvailableReports")
            {
                response = ListReports(request);
            }
            else if (request.Name.LocalName == "getCompanies")
            {
                response = GetCompanies(request);
            }
            else
            {
                response = null;
            }
            if (response == null)
            {
                Log(request.Name.LocalName, tokenUser, "refused: unknown operation");
                Fault(context, "soapenv:Client", "This service has no operation " + request.Name + ".", true);
                return;
            }
            XElement error = response.Element(Ta + "errorMessage");
            Log(request.Name.LocalName, tokenUser, error == null ? "answered" : "answered: " + error.Value);
            HttpStandIn.Send(context, 200, "text/xml; charset=utf-8", Envelope(response));
        }

        /// <summary>
        /// Imports CSV punch lines; the first line names the columns (Badge Id and Local Time required, Type and EIN Name
        /// optional). One message per data line, in order, then the count of lines not imported.
        /// </summary>
        private static XElement ImportPunches(XElement request)
        {
            XElement response = new XElement(Ta + "runDataImport_Response");
            XElement result = new XElement(Ta + "DataImportResult");
            XElement dataRequest = request.Element(Ta + "DataImportRequest");
            string[] lines = dataRequest == null ? new string[0] : dataRequest.Elements(Ta + "DataLine").Select(e => e.Value).ToArray();
            if (lines.Length == 0)
            {
                response.Add(new XElement(Ta + "errorMessage", "No data lines were sent."), result);
                return response;
            }
            List<string> columns = ParseCsvLine(lines[0]);
            int badgeColumn = Column(columns, "Badge Id");
            int timeColumn = Column(columns, "Local Time");
            int typeColumn = Column(columns, "Type");
            int einColumn = Column(columns, "EIN Name");
            if (badgeColumn < 0 || timeColumn < 0)
            {
                response.Add(new XElement(Ta + "errorMessage", "The first data line must name the columns \"Badge Id\" and \"Local Time\"."), result);
                return response;
            }

            List<List<string>> employees = ReadCsv("employees.csv");
            int employeeBadgeColumn = Column(employees[0], "Badge Id");
            HashSet<string> badges = new HashSet<string>(employees.Skip(1).Select(e => NormalBadge(Field(e, employeeBadgeColumn))));

            string punchFile = Path.Combine(stateDir, "punches.csv");
            if (!File.Exists(punchFile))
            {
                File.WriteAllText(punchFile, "Badge Id,Local Time,Type,EIN Name,Received\n");
            }
            HashSet<string> held = new HashSet<string>(ReadCsv("punches.csv").Skip(1).Select(p => PunchKey(p[0], p[1], p[2])));

            int notImported = 0;
            using (StreamWriter writer = File.AppendText(punchFile))
            {
                for (int i = 1; i < lines.Length; i++)
                {
                    List<string> fields = ParseCsvLine(lines[i]);
                    string badge = Field(fields, badgeColumn);
                    string time = Field(fields, timeColumn);
                    string type = Field(fields, typeColumn).ToUpperInvariant();
                    DateTime localTime;
                    string id;
                    string level;
                    string message;
                    if (badge == "")
                    {
                        level = "ERROR"; id = "RowError"; message = "Badge Id is empty.";
                    }
                    else if (!TryParseTime(time, out localTime))
                    {
                        level = "ERROR"; id = "RowError"; message = "Local Time \"" + time + "\" is not a date and time.";
                    }
                    else if (!badges.Contains(NormalBadge(badge)))
                    {
                        level = "ERROR"; id = "RowError"; message = "No employee has badge " + badge + ".";
                    }
                    else
                    {
                        string stamp = localTime.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
                        if (held.Add(PunchKey(badge, stamp, type)))
                        {
                            writer.WriteLine(Csv(new[] { badge, stamp, type, Field(fields, einColumn), DateTime.Now.ToString("s", CultureInfo.InvariantCulture) }));
                            level = "INFO"; id = "PunchImported"; message = "Punch imported.";
                        }
                        else
                        {
                            level = "WARNING"; id = "PreviouslyImportedPunch"; message = "Punch previously imported.";
                        }
                    }
                    if (id != "PunchImported")
                    {
                        notImported++;
                    }
                    result.Add(Message(i + 1, level, id, message));
                }
            }
            result.Add(Message(lines.Length, "INFO", "NumRowsNotProcessed", notImported + " of " + (lines.Length - 1) + " rows not processed."));
            response.Add(result);
            return response;
        }

        private static XElement Message(int line, string type, string id, string text)
        {
            return new XElement(Ta + "msg", new XElement(Ta + "linenum", line), new XElement(Ta + "type", type),
                new XElement(Ta + "id", id), new XElement(Ta + "text", text));
        }

        private static string NormalBadge(string badge)
        {
            return badge.Trim().TrimStart('0');
        }

        private static string PunchKey(string badge, string stamp, string type)
        {
            return NormalBadge(badge) + "|" + stamp + "|" + type;
        }

        /// <summary>
        /// Local Time as the import takes it: MM/dd/yyyy hh:mm with a one-letter meridiem (A/P), or with AM/PM, or 24-hour.
        /// </summary>
        private static bool TryParseTime(string text, out DateTime value)
        {
            string s = text.Trim().ToUpperInvariant();
            if (s.EndsWith("A") || s.EndsWith("P"))
            {
                s += "M";
            }
            return DateTime.TryParseExact(s, new[] { "MM/dd/yyyy hh:mmtt", "MM/dd/yyyy hh:mm tt", "M/d/yyyy h:mmtt", "M/d/yyyy h:mm tt", "MM/dd/yyyy HH:mm" },
                CultureInfo.InvariantCulture, DateTimeStyles.None, out value);
        }

        /// <summary>
        /// The employee list as a report, in XML (header/col, body/row/col) or CSV, from employees.csv.
        /// </summary>
        private static XElement RunReport(XElement request)
        {
            XElement response = new XElement(Ta + "runReportResponse");
            string category = (string)request.Element(Ta + "reportCategory");
            string name = (string)request.Element(Ta + "reportName");
            string savedName = (string)request.Element(Ta + "reportSavedName");
            string output = (string)request.Element(Ta + "outputType") ?? "CSV";
            if (!Same(category, ReportCategory) || !Same(name, ReportName) || (savedName != null && !Same(savedName, ReportSavedName)))
            {
                response.Add(new XElement(Ta + "errorMessage", "No report \"" + name + "\" (saved as \"" + savedName + "\") in category \"" + category + "\"."));
                return response;
            }
            List<List<string>> table = ReadCsv("employees.csv");
            string data;
            if (output == "XML")
            {
                XElement report = new XElement("report",
                    new XElement("header", table[0].Select(c => new XElement("col", c))),
                    new XElement("body", table.Skip(1).Select(r => new XElement("row", r.Select(c => new XElement("col", c))))));
                data = report.ToString(SaveOptions.DisableFormatting);
            }
            else
            {
                data = string.Join("\r\n", table.Select(r => Csv(r)));
            }
            response.Add(new XElement(Ta + "reportData", data));
            return response;
        }

        private static XElement ListReports(XElement request)
        {
            XElement response = new XElement(Ta + "listAvailableReportsResponse");
            string category = (string)request.Element(Ta + "reportCategory");
            string name = (string)request.Element(Ta + "reportName");
            if ((category != null && !Same(category, ReportCategory)) || (name != null && !Same(name, ReportName)))
            {
                response.Add(new XElement(Ta + "errorMessage", "No report matches \"" + name + "\" in category \"" + category + "\"."));
                return response;
            }
            response.Add(new XElement(Ta + "report", new XElement(Ta + "reportCategory", ReportCategory),
                new XElement(Ta + "reportName", ReportName), new XElement(Ta + "reportSavedName", ReportSavedName)));
            return response;
        }

        private static XElement GetCompanies(XElement request)
        {
            XElement response = new XElement(Ta + "listCompaniesResponse");
            List<List<string>> companies = ReadCsv("companies.csv").Skip(1).ToList();
            List<string> ids = request.Elements(Ta + "companyId").Select(e => e.Value.Trim()).ToList();
            List<string> missing = ids.Where(id => !companies.Any(c => c[0] == id)).ToList();
            if (missing.Count > 0)
            {
                response.Add(new XElement(Ta + "errorMessage", "No company with id " + string.Join(", ", missing) + "."));
            }
            foreach (List<string> company in companies.Where(c => ids.Count == 0 || ids.Contains(c[0])))
            {
                response.Add(new XElement(Ta + "company", new XElement(Ta + "id", company[0]),
                    new XElement(Ta + "shortName", Field(company, 1)), new XElement(Ta + "name", Field(company, 2))));
            }
            return response;
        }

        private static bool Same(string a, string b)
        {
            return string.Equals((a ?? "").Trim(), b, StringComparison.OrdinalIgnoreCase);
        }

        private static int Column(List<string> columns, string name)
        {
            return columns.FindIndex(c => Same(c, name));
        }

        private static string Field(List<string> fields, int index)
        {
            return index >= 0 && index < fields.Count ? fields[index] : "";
        }

        private static List<List<string>> ReadCsv(string file)
        {
            return File.ReadAllLines(Path.Combine(stateDir, file)).Where(l => l.Trim() != "").Select(ParseCsvLine).ToList();
        }

        /// <summary>
        /// One CSV line: fields split on commas, quoted fields may hold commas and doubled quotes, blanks around fields dropped.
        /// </summary>
        private static List<string> ParseCsvLine(string line)
        {
            List<string> fields = new List<string>();
            int i = 0;
            while (true)
            {
                while (i < line.Length && char.IsWhiteSpace(line[i]))
                {
                    i++;
                }
                StringBuilder field = new StringBuilder();
                if (i < line.Length && line[i] == '"')
                {
                    i++;
                    while (i < line.Length && !(line[i] == '"' && (i + 1 >= line.Length || line[i + 1] != '"')))
                    {
                        if (line[i] == '"')
                        {
                            i++;
                        }
                        field.Append(line[i]);
                        i++;
                    }
                    i++;
                    while (i < line.Length && line[i] != ',')
                    {
                        i++;
                    }
                    fields.Add(field.ToString());
                }
                else
                {
                    while (i < line.Length && line[i] != ',')
                    {
                        field.Append(line[i]);
                        i++;
                    }
                    fields.Add(field.ToString().Trim());
                }
                if (i >= line.Length)
                {
                    return fields;
                }
                i++;
            }
        }

        private static string Csv(IEnumerable<string> fields)
        {
            return string.Join(",", fields.Select(f => f.IndexOfAny(new[] { ',', '"' }) >= 0 ? "\"" + f.Replace("\"", "\"\"") + "\"" : f));
        }

        private static string Envelope(XElement content)
        {
            XElement envelope = new XElement(Soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soapenv", Soap), new XAttribute(XNamespace.Xmlns + "ta", Ta),
                new XAttribute(XNamespace.Xmlns + "wsse", Wsse), new XElement(Soap + "Body", content));
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + envelope.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// A SOAP 1.1 fault (HTTP 500). Faults about the request body carry detail/faultData/message; faults about a
        /// header entry carry no detail, as SOAP 1.1 has it.
        /// </summary>
        private static void Fault(HttpListenerContext context, string code, string text, bool detail)
        {
            XElement fault = new XElement(Soap + "Fault", new XElement("faultcode", code), new XElement("faultstring", text));
            if (detail)
            {
                fault.Add(new XElement("detail", new XElement("faultData", new XElement("message", text))));
            }
            XElement envelope = new XElement(Soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soapenv", Soap), new XAttribute(XNamespace.Xmlns + "wsse", Wsse),
                new XElement(Soap + "Body", fault));
            HttpStandIn.Send(context, 500, "text/xml; charset=utf-8", "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + envelope.ToString(SaveOptions.DisableFormatting));
        }

        private static void Log(string operation, string tokenUser, string outcome)
        {
            HttpStandIn.Log(operation + " user=" + tokenUser + " " + outcome);
        }
    }
}
