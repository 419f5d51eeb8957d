// Stand-in for the Windows service manager, whose ServiceController.GetServices() mono does not
// implement. Each running process counts as a running service named after its program: the
// .exe that mono runs (read from /proc), else the process name. So the service stand-in started
// as "mono PhotoSeeService.exe" shows up as "PhotoSeeService", Running.
using System.Diagnostics;
using System.IO;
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
                .Select(p => new ServiceController { ServiceName = ProgramName(p), Status = ServiceControllerStatus.Running })
                .ToArray();
        }

        private static string ProgramName(Process process)
        {
            try
            {
                string exe = File.ReadAllText("/proc/" + process.Id + "/cmdline").Split('\0').FirstOrDefault(a => a.EndsWith(".exe"));
                return exe == null ? process.ProcessName : Path.GetFileNameWithoutExtension(exe);
            }
            catch (Exception)
            {
                return process.ProcessName;
            }
        }
    }
}
