// Stands in for the mail server the programs send their e-mail through (PDC_GLOB SMTP_HOST; the port is the
// programs' system.net/mailSettings, default 25): an SMTP sink on loopback over NuGet SmtpServer that keeps each
// message it is sent, as sent, in a file <time>-<n>.eml in its state folder, and logs its sender and recipients.
using System.Buffers;
using System.Net;
using SmtpServer;
using SmtpServer.ComponentModel;
using SmtpServer.Mail;
using SmtpServer.Protocol;
using SmtpServer.Storage;

namespace SmtpStandIn
{
    internal static class Program
    {
        private static async Task Main(string[] args)
        {
            string port = Environment.GetEnvironmentVariable("SMTP_PORT");
            port = string.IsNullOrEmpty(port) ? "25" : port;
            ISmtpServerOptions options = new SmtpServerOptionsBuilder()
                .ServerName("SMTP stand-in")
                .Endpoint(builder => builder.Endpoint(new IPEndPoint(IPAddress.Loopback, int.Parse(port))))
                .Build();
            ServiceProvider services = new ServiceProvider();
            services.Add(new FileStore(args[0]));
            Console.WriteLine("SMTP stand-in on 127.0.0.1:" + port + ", messages in " + args[0]);
            await new SmtpServer.SmtpServer(options, services).StartAsync(CancellationToken.None);
        }

        private sealed class FileStore : MessageStore
        {
            private readonly string folder;
            private int count;

            public FileStore(string folder)
            {
                this.folder = folder;
            }

            public override async Task<SmtpResponse> SaveAsync(ISessionContext context, IMessageTransaction transaction,
                ReadOnlySequence<byte> buffer, CancellationToken cancellationToken)
            {
                string name = DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Interlocked.Increment(ref count) + ".eml";
                await File.WriteAllBytesAsync(Path.Combine(folder, name), buffer.ToArray(), cancellationToken);
                Console.WriteLine(DateTime.Now.ToString("s") + " " + name + " from " + transaction.From.AsAddress()
                    + " to " + string.Join(";", transaction.To.Select(to => to.AsAddress())));
                return SmtpResponse.Ok;
            }
        }
    }
}
