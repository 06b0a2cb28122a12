using System.Collections;
using System.Configuration.Install;
using System.Reflection;
using System.ServiceProcess;

namespace GatewayPunchReceiver
{
    static class Program
    {
        static void Main(string[] args)
        {
            if (args.Length > 0 && (args[0] == "/install" || args[0] == "/uninstall"))
            {
                TransactedInstaller installer = new TransactedInstaller();
                installer.Installers.Add(new ProjectInstaller());
                installer.Context = new InstallContext(null, new string[] { "/assemblypath=" + Assembly.GetExecutingAssembly().Location });
                if (args[0] == "/install")
                    installer.Install(new Hashtable());
                else
                    installer.Uninstall(null);
                return;
            }
            ServiceBase.Run(new ServiceBase[] { new PunchCollector() });
        }
    }
}
