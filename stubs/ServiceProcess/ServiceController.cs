// Stand-in for the Windows service manager, whose ServiceController.GetServices() mono does not
// implement. Each running process counts as a service of its process name, so the service
// stand-in started as "mono PhotoSeeService.exe" shows up as "PhotoSeeService", Running.
using System.Diagnostics;
using System.Linq;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        Running = 4
    }

    public class ServiceController
    {
        public string ServiceName { get; private set; }

        public ServiceControllerStatus Status { get; private set; }

        public static ServiceController[] GetServices()
        {
            return Process.GetProcesses()
                .Select(p => new ServiceController { ServiceName = p.ProcessName, Status = ServiceControllerStatus.Running })
                .ToArray();
        }
    }
}
