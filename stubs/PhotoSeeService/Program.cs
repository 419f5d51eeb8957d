// Stand-in for the photo web service "PhotoSeeService", which is not part of this repository.
// It answers what the two programs ask of it and nothing more:
// - HTTP on the port of port.txt (8889 when missing or outside 5000-50000):
//   GET /home/getserverinfo answers 200; GET /Home/run?command=C&password=admin:P answers 200 and
//   prints "command C" when P is [api] admin of setting.ini, else 403.
// - UDP on 9989: "KPHChecker:<port>" is answered to the sender's <port> with
//   "http://<this host's address on the sender's network>:<web port>/".
// Run it as "mono PhotoSeeService.exe [folder]"; the folder holds setting.ini and port.txt
// (default: beside the exe). Its process name is then "PhotoSeeService".
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace PhotoSeeService
{
    static class Program
    {
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        static string folder;

        static void Main(string[] args)
        {
            folder = args.Length > 0 ? args[0] : AppDomain.CurrentDomain.BaseDirectory;
            int webPort = ReadPort();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + webPort + "/");
            listener.Start();
            new Thread(() => AnswerCheckers(webPort)) { IsBackground = true }.Start();
            Console.WriteLine("PhotoSeeService listening on " + webPort);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                context.Response.StatusCode = Answer(context.Request);
                context.Response.Close();
            }
        }

        static int ReadPort()
        {
            string file = Path.Combine(folder, "port.txt");
            int port;
            if (File.Exists(file) && int.TryParse(File.ReadAllLines(file)[0], out port) && port >= 5000 && port <= 50000)
            {
                return port;
            }
            return 8889;
        }

        static int Answer(HttpListenerRequest request)
        {
            string path = request.Url.AbsolutePath.ToLowerInvariant();
            if (path == "/home/getserverinfo")
            {
                return 200;
            }
            if (path == "/home/run")
            {
                StringBuilder admin = new StringBuilder(255);
                GetPrivateProfileString("api", "admin", "", admin, 255, Path.Combine(folder, "setting.ini"));
                if (request.QueryString["password"] != "admin:" + admin)
                {
                    return 403;
                }
                Console.WriteLine("command " + request.QueryString["command"]);
                return 200;
            }
            return 404;
        }

        static void AnswerCheckers(int webPort)
        {
            UdpClient udp = new UdpClient(9989);
            while (true)
            {
                IPEndPoint sender = new IPEndPoint(IPAddress.Any, 0);
                string message = Encoding.ASCII.GetString(udp.Receive(ref sender));
                int replyPort;
                if (!message.StartsWith("KPHChecker:") || !int.TryParse(message.Substring(11), out replyPort))
                {
                    continue;
                }
                using (Socket probe = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
                {
                    probe.Connect(sender.Address, replyPort);
                    IPAddress local = ((IPEndPoint)probe.LocalEndPoint).Address;
                    byte[] reply = Encoding.ASCII.GetBytes("http://" + local + ":" + webPort + "/");
                    udp.Send(reply, reply.Length, new IPEndPoint(sender.Address, replyPort));
                }
            }
        }
    }
}
