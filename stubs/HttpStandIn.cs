// Shared by the HTTP stand-ins (stubs/SaasHR, stubs/Acuity, stubs/Kronos): settings from the environment, the listener
// on loopback that hands each request to the stand-in, and sending an answer.
using System;
using System.Net;
using System.Text;

internal static class HttpStandIn
{
    public static string Setting(string name, string fallback)
    {
        string value = Environment.GetEnvironmentVariable(name);
        return string.IsNullOrEmpty(value) ? fallback : value;
    }

    /// <summary>
    /// Answers the requests to http://127.0.0.1:port/ one by one with handle until the program is stopped; a request
    /// that handle fails on is logged and its connection dropped.
    /// </summary>
    public static void Serve(string name, string port, string stateDir, Action<HttpListenerContext> handle)
    {
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine(name + " stand-in on http://127.0.0.1:" + port + "/, state in " + stateDir);
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            try
            {
                handle(context);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                context.Response.Abort();
            }
        }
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
}
