// Stands in for the Infor (Workbrain) clock web services on loopback, SOAP 1.1 in the namespace
// http://clocks.webservices.workbrain.com: <base>/wb:wsclocks-outbound answers logOn (checks the user and password,
// hands out a session id) and getEmployeesAsString (the employees of employees.csv in its state folder);
// <base>/wb:wsclocks-inbound takes submitSwipe and keeps the swipes of known badges in swipes.csv. Calls other than
// logOn need the session id header.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace InforStandIn
{
    internal static class Program
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Clocks = "http://clocks.webservices.workbrain.com";
        private static readonly XNamespace Session = "http://core.webservices.workbrain.com/session";

        private static readonly HashSet<string> sessions = new HashSet<string>();
        private static string stateDir;
        private static string user;
        private static string password;

        private static void Main(string[] args)
        {
            stateDir = args[0];
            user = HttpStandIn.Setting("INFOR_USER", "gateway");
            password = HttpStandIn.Setting("INFOR_PASSWORD", "infor-secret");
            HttpStandIn.Run("Infor", HttpStandIn.Setting("INFOR_PORT", "8093"), Handle);
        }

        private static void Handle(HttpListenerContext context, string text)
        {
            XElement envelope;
            try
            {
                envelope = XElement.Parse(text);
            }
            catch (Exception ex)
            {
                Fault(context, "soapenv:Client", "The request is not XML: " + ex.Message);
                return;
            }
            XElement request = envelope.Elements(Soap + "Body").Elements().FirstOrDefault();
            string service = context.Request.Url.AbsolutePath.Split('/').Last();
            string operation = request == null || request.Name.Namespace != Clocks ? "" : service + "/" + request.Name.LocalName;
            string session = (string)envelope.Elements(Soap + "Header").Elements(Session + "sessionID").FirstOrDefault() ?? "";
            XElement response;
            if (operation == "wb:wsclocks-outbound/logOn")
            {
                string who = (string)request.Element("user");
                if (who != user || (string)request.Element("password") != password)
                {
                    HttpStandIn.Log("logOn user=" + who + " refused: wrong user name or password");
                    Fault(context, "soapenv:Server.userException", "Logon failed: wrong user name or password.");
                    return;
                }
                session = Guid.NewGuid().ToString("N");
                sessions.Add(session);
                response = new XElement("logOnReturn", session);
            }
            else if (operation != "wb:wsclocks-outbound/getEmployeesAsString" && operation != "wb:wsclocks-inbound/submitSwipe")
            {
                Fault(context, "soapenv:Client", "This service has no operation " + (request == null ? "(none)" : request.Name.ToString()) + " at " + service + ".");
                return;
            }
            else if (!sessions.Contains(session.Trim()))
            {
                HttpStandIn.Log(operation + " refused: session '" + session + "' is not logged on");
                Fault(context, "soapenv:Server.userException", "The session is not valid: log on first.");
                return;
            }
            else if (request.Name.LocalName == "submitSwipe")
            {
                response = new XElement("submitSwipeReturn", SubmitSwipe((string)request.Element("xmlString") ?? ""));
            }
            else
            {
                long from;
                int count;
                if (!long.TryParse((string)request.Element("fromIndex"), out from) || !int.TryParse((string)request.Element("count"), out count) || from < 1)
                {
                    Fault(context, "soapenv:Client", "fromIndex (from 1) and count must be numbers.");
                    return;
                }
                List<string[]> employees = Employees();
                string[] columns = employees[0];
                XElement list = new XElement("Employees", employees.Skip(1).Skip((int)from - 1).Take(count)
                    .Select(e => new XElement("Emp", columns.Select((c, i) => new XAttribute(c, i < e.Length ? e[i] : "")))));
                response = new XElement("getEmployeesAsStringReturn", list.ToString(SaveOptions.DisableFormatting));
            }
            HttpStandIn.Log(operation + " answered: " + response.Value);
            XElement reply = new XElement(Clocks + (request.Name.LocalName + "Response"), new XAttribute(XNamespace.Xmlns + "ns2", Clocks), response);
            Send(context, 200, reply);
        }

        /// <summary>
        /// Reads the CXIXML Transactions/Clock swipes (time yyyyMMddHHmmss, type, rdrName, badgeNo) and keeps those of
        /// known badges; answers how many it kept and why it refused the others.
        /// </summary>
        private static string SubmitSwipe(string xml)
        {
            XElement cxi;
            try
            {
                cxi = XElement.Parse(xml);
            }
            catch (Exception ex)
            {
                return "Rejected: the swipes are not XML: " + ex.Message;
            }
            List<string[]> employees = Employees();
            int column = Array.IndexOf(employees[0], "badge");
            HashSet<string> badges = new HashSet<string>(employees.Skip(1).Select(e => e[column]));
            List<string> refused = new List<string>();
            int kept = 0;
            string file = Path.Combine(stateDir, "swipes.csv");
            if (!File.Exists(file))
            {
                File.WriteAllText(file, "badgeNo,time,type,rdrName,received\n");
            }
            using (StreamWriter writer = File.AppendText(file))
            {
                foreach (XElement swipe in cxi.Elements("Transactions").Elements("Clock"))
                {
                    string badge = ((string)swipe.Attribute("badgeNo") ?? "").Trim();
                    DateTime time;
                    if (!DateTime.TryParseExact((string)swipe.Attribute("time"), "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                    {
                        refused.Add(badge + ": time '" + (string)swipe.Attribute("time") + "' is not yyyyMMddHHmmss");
                    }
                    else if (!badges.Contains(badge))
                    {
                        refused.Add(badge + ": no employee has this badge");
                    }
                    else
                    {
                        writer.WriteLine(string.Join(",", badge, time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                            (string)swipe.Attribute("type"), (string)swipe.Attribute("rdrName"), DateTime.Now.ToString("s", CultureInfo.InvariantCulture)));
                        kept++;
                    }
                }
            }
            return kept + " swipes accepted, " + refused.Count + " rejected" + (refused.Count > 0 ? ": " + string.Join("; ", refused) : ".");
        }

        private static List<string[]> Employees()
        {
            return File.ReadAllLines(Path.Combine(stateDir, "employees.csv")).Where(l => l.Trim() != "").Select(l => l.Split(',').Select(f => f.Trim()).ToArray()).ToList();
        }

        /// <summary>
        /// A SOAP 1.1 fault (HTTP 500) with the message also in detail/faultData/message.
        /// </summary>
        private static void Fault(HttpListenerContext context, string code, string text)
        {
            Send(context, 500, new XElement(Soap + "Fault", new XElement("faultcode", code), new XElement("faultstring", text),
                new XElement("detail", new XElement("faultData", new XElement("message", text)))));
        }

        private static void Send(HttpListenerContext context, int status, XElement content)
        {
            XElement envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soapenv", Soap), new XElement(Soap + "Body", content));
            HttpStandIn.Send(context, status, "text/xml; charset=utf-8", "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + envelope.ToString(SaveOptions.DisableFormatting));
        }
    }
}
