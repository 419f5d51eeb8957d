/*
 * Finds an IPv4 address of this machine by resolving its own host name, and reads the port of the
 * local HTTP service from a text file beside the executable. Both address lookups walk the DNS
 * address list in order and keep only entries that pass IsRightIP and are not the loopback
 * address. GetLocalIPViaSenderIP also requires the same first octet as a given address. GetPort
 * falls back to 8889 whenever the file is missing, empty, non-numeric or out of range.
 */
using System;
using System.Net;
using System.IO;
using System.Windows.Forms;
using System.Reflection; 

namespace SelectPhotoFolder
{
    class IPTool
    {
        public static string GetLocalIPViaSenderIP(string senderIP )       
        {
            int dot1 = senderIP.IndexOf(".");
            string start = senderIP.Substring(0, dot1);

            string ip="";
            string hostName = Dns.GetHostName();   
            IPHostEntry ipEntry = Dns.GetHostEntry(hostName);
            foreach (IPAddress ipa in ipEntry.AddressList)
            {               
                // Loopback is skipped so that only an address reachable from other hosts can be
                // returned.
                if (IPTool.IsRightIP(ipa.ToString()) && ipa.ToString() != "127.0.0.1")
                {
                    ip = ipa.ToString();
                    int dotLocal = ip.IndexOf(".");
                    string localIPstart = ip.Substring(0, dotLocal);
                    if(localIPstart == start)
                    {
                        return ip;
                    }
                }
            }
            // Empty string when no local address shares the sender's first octet.
            return "";
        }

        /// <summary>
        /// Returns the first qualifying address in DNS order, without regard to network, or an
        /// empty string if there is none.
        /// </summary>
        public static string GetLocalIP()
        {
            string ip = "";
            string hostName = Dns.GetHostName();   //获取本机名  
            IPHostEntry ipEntry = Dns.GetHostEntry(hostName);

            foreach (IPAddress ipa in ipEntry.AddressList)
            {
                if (IPTool.IsRightIP(ipa.ToString()) && ipa.ToString() != "127.0.0.1")
                {
                    ip = ipa.ToString();
                    break;
                }
            }
            return ip;

        }

        public static bool IsRightIP(String strIPadd)
        {
            try
            {
                // IPv6 addresses contain colons and are rejected before the pattern test.
                if (strIPadd.IndexOf(":") > -1)
                {
                    return false;
                }

                // The pattern has no anchors, so it can match a dotted quad inside a longer
                // string; the split and octet checks below narrow the result.
                if (System.Text.RegularExpressions.Regex.IsMatch(strIPadd, @"(25[0-5]|2[0-4]\d|1\d{2}|[1-9]\d|\d)(\.(25[0-5]|2[0-4]\d|1\d{2}|[1-9]\d|\d)){3}"))
                {
                    string[] IPs = strIPadd.Split('.');
                    if (IPs.Length == 4 || IPs.Length == 6)
                    {
                        // A non-numeric part makes int.Parse throw, which the catch turns into
                        // false.
                        if (int.Parse(IPs[0]) < 256 && int.Parse(IPs[1]) < 256 & int.Parse(IPs[2]) < 256 & int.Parse(IPs[3]) < 256)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static string GetPort()
        {
            string rootPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Default used when the file is absent, empty or invalid.
            string port = "8889";
            string portFile = rootPath + @"\port.txt";
            System.IO.FileInfo fi = new System.IO.FileInfo(portFile);
            if (fi.Exists)
            {
                // Only the first line of the file is read.
                System.IO.StreamReader sr = new System.IO.StreamReader(portFile);
                string portText;
                if ((portText = sr.ReadLine()) != null)
                {
                    port = portText;
                }
                sr.Close();
            }
            try
            {
                int portNum = int.Parse(port);
                // For example, "80" or "60000" fall back to 8889, while "9000" is kept as written.
                if (portNum < 5000 || portNum > 50000)
                {
                    port = "8889";
                }
            }
            catch (Exception)
            {
                port = "8889";
            }

            return port;
        }
    }
}
