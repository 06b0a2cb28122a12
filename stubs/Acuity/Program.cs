// Stands in for the Acuity REST service on loopback: HTTP Basic authentication, GET api/punches answered from the punches
// it holds (punches.csv in its state folder, read on every call), and POST api/userreconciliations, each request kept as
// sent (reconciliations/<Id>.json) and acknowledged with the reconciliation it recorded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;

namespace AcuityStandIn
{
    internal static class Program
    {
        private static readonly JavaScriptSerializer Json = new JavaScriptSerializer();
        private static string stateDir;
        private static string credentials;

        private static void Main(string[] args)
        {
            stateDir = args[0];
            Directory.CreateDirectory(Path.Combine(stateDir, "reconciliations"));
            credentials = HttpStandIn.Setting("ACUITY_USER", "gateway@mail.example") + ":" + HttpStandIn.Setting("ACUITY_PASSWORD", "acuity-secret");
            HttpStandIn.Run("Acuity", HttpStandIn.Setting("ACUITY_PORT", "8092"), Handle, true);
        }

        private static void Handle(HttpListenerContext context, string body)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath.TrimEnd('/').ToLowerInvariant();
            HttpStandIn.Log(request.HttpMethod + " " + request.Url.PathAndQuery);
            string authorization = request.Headers["Authorization"] ?? "";
            if (!authorization.StartsWith("Basic ") || Decode(authorization.Substring(6)) != credentials)
            {
                context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"Acuity\"");
                Send(context, 401, new Dictionary<string, object> { { "Message", "The user name or password is incorrect." } });
                return;
            }
            if (path == "/api/punches" && request.HttpMethod == "GET")
            {
                Punches(context);
            }
            else if (path == "/api/userreconciliations" && request.HttpMethod == "POST")
            {
                Reconcile(context, body);
            }
            else
            {
                Send(context, 404, new Dictionary<string, object> { { "Message", "No resource " + request.HttpMethod + " " + path + "." } });
            }
        }

        private static string Decode(string base64)
        {
            try
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(base64));
            }
            catch (FormatException)
            {
                return "";
            }
        }

        /// <summary>
        /// The punches whose UTC time lies from StartDateTimeUtc up to EndDateTimeUtc (both given, in UTC), oldest first.
        /// </summary>
        private static void Punches(HttpListenerContext context)
        {
            DateTime start, end;
            if (!Utc(context.Request.QueryString["StartDateTimeUtc"], out start) || !Utc(context.Request.QueryString["EndDateTimeUtc"], out end))
            {
                Send(context, 400, new Dictionary<string, object> { { "Message", "StartDateTimeUtc and EndDateTimeUtc must be dates." } });
                return;
            }
            string[] lines = File.ReadAllLines(Path.Combine(stateDir, "punches.csv")).Where(l => l.Trim() != "").ToArray();
            string[] columns = lines[0].Split(',');
            List<Dictionary<string, object>> results = new List<Dictionary<string, object>>();
            foreach (string line in lines.Skip(1))
            {
                string[] fields = line.Split(',');
                Dictionary<string, object> punch = new Dictionary<string, object>();
                for (int i = 0; i < columns.Length; i++)
                {
                    int number;
                    punch[columns[i]] = columns[i].EndsWith("Id") && int.TryParse(fields[i], out number) ? (object)number : fields[i];
                }
                DateTime time;
                if (Utc((string)punch["PunchDateTimeUtc"], out time) && time >= start && time <= end)
                {
                    punch["UserFullName"] = punch["UserFirstName"] + " " + punch["UserLastName"];
                    results.Add(punch);
                }
            }
            results = results.OrderBy(p => (string)p["PunchDateTimeUtc"]).ToList();
            Send(context, 200, new Dictionary<string, object> { { "Offset", 0 }, { "Total", results.Count }, { "Results", results } });
        }

        private static bool Utc(string text, out DateTime value)
        {
            return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out value);
        }

        /// <summary>
        /// Keeps a user reconciliation request as sent and answers the reconciliation recorded from it.
        /// </summary>
        private static void Reconcile(HttpListenerContext context, string body)
        {
            Dictionary<string, object> sent;
            try
            {
                sent = Json.Deserialize<Dictionary<string, object>>(body);
            }
            catch (ArgumentException ex)
            {
                Send(context, 400, new Dictionary<string, object> { { "Message", "The request is not JSON: " + ex.Message } });
                return;
            }
            object records;
            if (sent == null || !sent.TryGetValue("UserReconciliationRecords", out records) || !(records is ICollection))
            {
                Send(context, 400, new Dictionary<string, object> { { "Message", "The request has no UserReconciliationRecords." } });
                return;
            }
            string folder = Path.Combine(stateDir, "reconciliations");
            int id = Directory.GetFiles(folder, "*.json").Length + 1;
            File.WriteAllText(Path.Combine(folder, id + ".json"), body);
            DateTime now = DateTime.Now;
            Dictionary<string, object> recorded = new Dictionary<string, object> { { "Id", id },
                { "DateCreated", now.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture) },
                { "DateCreatedUtc", now.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture) },
                { "SourceIpAddress", context.Request.RemoteEndPoint.Address.ToString() } };
            foreach (string field in new[] { "OrganizationId", "DeactivateDuplicateBadgeNumbers", "DeactivateOmittedUsers", "PostProcessingResultsToEmail", "Status" })
            {
                recorded[field] = sent.ContainsKey(field) ? sent[field] : null;
            }
            Console.WriteLine("kept reconciliation " + id + " with " + ((ICollection)records).Count + " records");
            Send(context, 201, recorded);
        }

        private static void Send(HttpListenerContext context, int status, object answer)
        {
            HttpStandIn.Send(context, status, "application/json; charset=utf-8", Json.Serialize(answer));
        }
    }
}
