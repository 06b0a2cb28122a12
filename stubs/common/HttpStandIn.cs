// Shared by the HTTP stand-ins in stubs/ (SaasHR, Infor, PeopleSoft, Acuity, Kronos): the loopback listener loop, the
// request body, the reply, a setting from the environment and the log line. Compiled into each stand-in's program.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;

internal static class HttpStandIn
{
    /// <summary>
    /// Serves http://127.0.0.1:port/ one request at a time: a GET is answered "name stand-in" (start.sh waits for it),
    /// anything else goes to handle with its body as text; with handleGets only a GET of / is answered so.
    /// </summary>
    public static void Run(string name, string port, Action<HttpListenerContext, string> handle, bool handleGets = false)
    {
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine(name + " stand-in on http://127.0.0.1:" + port + "/");
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            try
            {
                if (context.Request.HttpMethod == "GET" && (!handleGets || context.Request.Url.AbsolutePath == "/"))
                {
                    Send(context, 200, "text/plain", name + " stand-in: POST requests here.\n");
                    continue;
                }
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    handle(context, reader.ReadToEnd());
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                context.Response.Abort();
            }
        }
    }

    public static string Setting(string name, string fallback)
    {
        string value = Environment.GetEnvironmentVariable(name);
        return string.IsNullOrEmpty(value) ? fallback : value;
    }

    public static void Send(HttpListenerContext context, int status, string contentType, string text)
    {
        byte[] bytes = new UTF8Encoding(false).GetBytes(text);
        context.Response.StatusCode = status;
        context.Response.ContentType = contentType;
        context.Response.ContentLength64 = bytes.Length;
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.OutputStream.Close();
    }

    public static void Log(string text)
    {
        Console.WriteLine(DateTime.Now.ToString("s", CultureInfo.InvariantCulture) + " " + text);
    }
}
