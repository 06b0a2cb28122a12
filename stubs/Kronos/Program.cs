// Stands in for the Kronos XML API on loopback: Kronos_WFC documents POSTed to /wfc/XmlService. A System Logon with the
// right user name and password opens a session (cookie JSESSIONID), Logoff ends it; in a session each Request with
// Action Update, AddOnly or Delete acts on the objects it holds (objects.xml in its state folder; an object is known by
// its element name and the value of its first element), answered by one Response per Request, in order. Every document
// is kept as sent (requests/<n>.xml, passwords masked).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace KronosStandIn
{
    internal static class Program
    {
        private static readonly Dictionary<string, string> Sessions = new Dictionary<string, string>();
        private static string stateDir;
        private static string user;
        private static string password;

        private static void Main(string[] args)
        {
            stateDir = args[0];
            Directory.CreateDirectory(Path.Combine(stateDir, "requests"));
            user = HttpStandIn.Setting("KRONOS_USER", "gateway");
            password = HttpStandIn.Setting("KRONOS_PASSWORD", "kronos-secret");
            HttpStandIn.Run("Kronos", HttpStandIn.Setting("KRONOS_PORT", "8095"), Handle);
        }

        private static void Handle(HttpListenerContext context, string text)
        {
            if (context.Request.HttpMethod != "POST" || context.Request.Url.AbsolutePath != "/wfc/XmlService")
            {
                HttpStandIn.Send(context, 404, "text/plain; charset=utf-8", "Kronos stand-in: POST Kronos_WFC documents to /wfc/XmlService.");
                return;
            }
            XElement answer = new XElement("Kronos_WFC", new XAttribute("version", "1.0"),
                new XAttribute("TimeStamp", DateTime.Now.ToString("M/d/yyyy h:mmtt", CultureInfo.InvariantCulture)));
            XElement document;
            try
            {
                document = XElement.Parse(text);
            }
            catch (Exception ex)
            {
                answer.Add(Failure(null, "The request is not XML: " + ex.Message));
                HttpStandIn.Send(context, 200, "text/xml; charset=utf-8", answer.ToString());
                return;
            }
            XElement kept = new XElement(document);
            foreach (XAttribute secret in kept.Descendants().Attributes("Password"))
            {
                secret.Value = "***";
            }
            kept.Save(Path.Combine(stateDir, "requests", Directory.GetFiles(Path.Combine(stateDir, "requests")).Length + 1 + ".xml"));

            Cookie cookie = context.Request.Cookies["JSESSIONID"];
            string session = cookie != null && Sessions.ContainsKey(cookie.Value) ? cookie.Value : null;
            if (document.Name != "Kronos_WFC")
            {
                answer.Add(Failure(null, "The root element must be Kronos_WFC."));
            }
            foreach (XElement request in document.Name == "Kronos_WFC" ? document.Elements("Request") : Enumerable.Empty<XElement>())
            {
                string action = (string)request.Attribute("Action") ?? "";
                if ((string)request.Attribute("Object") == "System" && action == "Logon")
                {
                    if ((string)request.Attribute("Username") != user || (string)request.Attribute("Password") != password)
                    {
                        answer.Add(Failure(request, "Logon failed: the user name or password is wrong."));
                        continue;
                    }
                    session = Guid.NewGuid().ToString("N");
                    Sessions[session] = user;
                    context.Response.AppendHeader("Set-Cookie", "JSESSIONID=" + session + "; Path=/");
                    answer.Add(new XElement("Response", new XAttribute("Status", "Success"), new XAttribute("Object", "System"),
                        new XAttribute("Action", action), new XAttribute("Username", user)));
                }
                else if (session == null)
                {
                    answer.Add(Failure(request, "Not logged on: send a System Logon first."));
                }
                else if ((string)request.Attribute("Object") == "System" && action == "Logoff")
                {
                    Sessions.Remove(session);
                    session = null;
                    answer.Add(new XElement("Response", new XAttribute("Status", "Success"), new XAttribute("Object", "System"), new XAttribute("Action", action)));
                }
                else
                {
                    answer.Add(Act(request, action));
                }
            }
            HttpStandIn.Log(string.Join(", ",
                answer.Elements("Response").Select(r => (string)r.Attribute("Action") + " " + (string)r.Attribute("Status"))));
            HttpStandIn.Send(context, 200, "text/xml; charset=utf-8", answer.ToString());
        }

        /// <summary>
        /// Update adds or replaces the object, AddOnly adds one not held yet, Delete removes one held.
        /// </summary>
        private static XElement Act(XElement request, string action)
        {
            XElement sent = request.Elements().FirstOrDefault();
            XElement first = sent == null ? null : sent.Elements().FirstOrDefault();
            if (first == null)
            {
                return Failure(request, "The request has no object with an identifying element.");
            }
            string name = sent.Name.LocalName + " " + first.Value;
            string file = Path.Combine(stateDir, "objects.xml");
            XElement objects = File.Exists(file) ? XElement.Load(file) : new XElement("Objects");
            XElement held = objects.Elements(sent.Name).FirstOrDefault(o => o.Elements().First().Value == first.Value);
            if (action == "AddOnly" && held != null)
            {
                return Failure(request, name + " already exists.");
            }
            if (action == "Delete" && held == null)
            {
                return Failure(request, name + " does not exist.");
            }
            if (action != "Update" && action != "AddOnly" && action != "Delete")
            {
                return Failure(request, "Unknown action " + action + ".");
            }
            if (held != null)
            {
                held.Remove();
            }
            if (action != "Delete")
            {
                objects.Add(sent);
            }
            objects.Save(file);
            return new XElement("Response", new XAttribute("Status", "Success"), new XAttribute("Action", action), sent);
        }

        private static XElement Failure(XElement request, string message)
        {
            return new XElement("Response", new XAttribute("Status", "Failure"),
                new XAttribute("Action", request == null ? "" : (string)request.Attribute("Action") ?? ""), new XAttribute("Message", message));
        }
    }
}
