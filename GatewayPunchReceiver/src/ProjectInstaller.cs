/*
 * Installs the receiver as the Windows service GatewayClockCom, running as LocalSystem and
 * starting automatically; RunInstaller(true) makes the installer tool pick this class up.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace GatewayPunchReceiver
{
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            ServiceProcessInstaller processInstaller = new ServiceProcessInstaller();
            processInstaller.Account = ServiceAccount.LocalSystem;
            ServiceInstaller serviceInstaller = new ServiceInstaller();
            serviceInstaller.ServiceName = "GatewayClockCom";
            serviceInstaller.StartType = ServiceStartMode.Automatic;
            Installers.Add(processInstaller);
            Installers.Add(serviceInstaller);
        }
    }
}
