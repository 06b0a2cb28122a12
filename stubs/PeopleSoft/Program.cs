// Stands in for a PeopleSoft Integration Broker gateway on loopback: takes the IBRequest XML posted to any path,
// checks the requesting node and its password and the destination node against nodes.csv in its state folder,
// reads the message's rows (ContentSection/Data, an XML document of MsgData/Transaction rows), keeps the request as
// requests/<TransactionID>.xml and answers an IBResponse of type "success" with the TransactionID and a StatusCode;
// a request it can't read or refuses is answered type "error" (HTTP 500) and not kept.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace PeopleSoftStandIn
{
    internal static class Program
    {
        // The messages this node has a service for.
        private static readonly string[] Messages = { "UR_PUNCHED_TIME_ADD" };

        private static string stateDir;

        private static void Main(string[] args)
        {
            stateDir = args[0];
            Directory.CreateDirectory(Path.Combine(stateDir, "requests"));
            HttpStandIn.Run("PeopleSoft", HttpStandIn.Setting("PEOPLESOFT_PORT", "8094"), Handle);
        }

        private static void Handle(HttpListenerContext context, string text)
        {
            string error;
            int rows = 0;
            XElement request = null;
            try
            {
                request = XElement.Parse(text);
                error = Refusal(request, ref rows);
            }
            catch (Exception ex)
            {
                error = "The request can't be read: " + ex.Message;
            }
            if (error != null)
            {
                HttpStandIn.Log("refused: " + error);
                Answer(context, 500, "error", new XElement("StatusCode", "20"), new XElement("DefaultMessage", error));
                return;
            }
            string id = (Directory.GetFiles(Path.Combine(stateDir, "requests")).Length + 1).ToString();
            File.WriteAllText(Path.Combine(stateDir, "requests", id + ".xml"), text);
            HttpStandIn.Log("transaction " + id + ": " + (string)request.Element("MessageName") + " from " + (string)request.Element("From").Element("RequestingNode") + ", " + rows + " rows");
            Answer(context, 200, "success", new XElement("StatusCode", "0"), new XElement("TransactionID", id));
        }

        /// <summary>
        /// Why the request is refused, or null: an unknown requesting node or a password other than the node's, a
        /// destination that is not this gateway's node, a message it has no service for, or no rows in the data.
        /// </summary>
        private static string Refusal(XElement request, ref int rows)
        {
            Dictionary<string, string[]> nodes = File.ReadAllLines(Path.Combine(stateDir, "nodes.csv")).Skip(1).Where(l => l.Trim() != "")
                .Select(l => l.Split(',').Select(f => f.Trim()).ToArray()).ToDictionary(n => n[0], n => n);
            if (request.Name != "IBRequest")
            {
                return "The root element is " + request.Name + ", not IBRequest.";
            }
            string node = (string)request.Elements("From").Elements("RequestingNode").FirstOrDefault() ?? "";
            string password = (string)request.Elements("From").Elements("Password").FirstOrDefault() ?? "";
            string destination = (string)request.Elements("To").Elements("DestinationNode").FirstOrDefault() ?? "";
            string message = (string)request.Element("MessageName") ?? "";
            if (!nodes.ContainsKey(node) || nodes[node][1] != password)
            {
                return "Node " + node + " is unknown or its password is wrong.";
            }
            if (!nodes.ContainsKey(destination) || nodes[destination][2] != "Y")
            {
                return "Destination node " + destination + " is not this gateway's node.";
            }
            if (!Messages.Contains(message))
            {
                return "No service for message " + message + ".";
            }
            foreach (XElement data in request.Elements("ContentSections").Elements("ContentSection").Elements("Data"))
            {
                XElement content = XElement.Parse(data.Value.Trim());
                if (content.Name != message)
                {
                    return "The data is " + content.Name + ", not " + message + ".";
                }
                rows += content.Elements("MsgData").Elements("Transaction").Elements().Count();
            }
            return rows == 0 ? "The message holds no rows." : null;
        }

        private static void Answer(HttpListenerContext context, int status, string type, params XElement[] content)
        {
            XElement response = new XElement("IBResponse", new XAttribute("type", type), content);
            HttpStandIn.Send(context, status, "text/xml; charset=utf-8", "<?xml version=\"1.0\"?>" + response.ToString(SaveOptions.DisableFormatting));
        }
    }
}
