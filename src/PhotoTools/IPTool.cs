using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net;
using System.Net.Sockets;


namespace PhotoTools
{
    class IPTool
    {
        /**************************************** 
        * 函数名称：GetLocalIPViaSenderIP
        * 功能说明：Get local IPv4 via sender's IP.
        * 参数说明：
        *    senderIP：(string) sender IPv4
        * 函数返回：(string) local IPv4
        * 更新时间：2012/3/30
        **************************************** 
        */
        public static string GetLocalIPViaSenderIP(string senderIP)
        {
            //reconmand 192.168.1/24
            int i = senderIP.LastIndexOf(".");
            string ipSenderHeader = senderIP.Substring(0, i);

            string ipStr = "";
            string hostname = Dns.GetHostName();    //get hostname
            IPHostEntry iPHostEntry = Dns.GetHostEntry(hostname);
            foreach (IPAddress ipAddress in iPHostEntry.AddressList)
            {
                if (IsRightIP(ipAddress.ToString()) && (ipAddress.ToString() != "127.0.0.1"))
                {
                    ipStr = ipAddress.ToString();   //ipv4
                    int j = ipStr.LastIndexOf(".");
                    string ipLocalHeader = ipStr.Substring(0, j);
                    // The first matching address in DNS order wins; any later address on the same
                    // three-octet prefix is never looked at.
                    if (ipLocalHeader == ipSenderHeader)
                    {
                        return ipStr;
                    }
                }
            }

            // An empty string means no local IPv4 address shares the sender's prefix.
            return "";
        }



        /**************************************** 
        * 函数名称：CheckMultipleIPs
        * 功能说明：count the local IPv4 addresses
        * 参数说明：
        *    NULL
        * 函数返回：(int) number of local IPv4 addresses
        * 更新时间：2012/3/30
        **************************************** 
        */
        public static int CheckMultipleIPs()
        {
            // Uses the same DNS lookup and filter as GetLocalIP, so the count equals the length of
            // that list when both calls see the same host entry.
            int ret = 0;
            string hostname = Dns.GetHostName();    //获取host
            IPHostEntry iPHostEntry = Dns.GetHostEntry(hostname);
            foreach (IPAddress ipAddress in iPHostEntry.AddressList)
            {
                if (IsRightIP(ipAddress.ToString()) && (ipAddress.ToString() != "127.0.0.1"))
                {
                    ret++;
                }
            }
            return ret;

        }



        /**************************************** 
        * 函数名称：GetAdapterInfo
        * 功能说明：get local adapter infomation( IP address and mac addr)
        * 参数说明：
        *    NULL
        * 函数返回：(List<AdaptInfo>)a list of local adapter infomation
        * 更新时间：2012/3/30
        **************************************** 
        */
        public static List<AdaptInfo> GetAdapterInfo() 
        {
            List<AdaptInfo> ret = new List<AdaptInfo>();
            // Walks the adapters instead of DNS, so the result can differ from GetLocalIP. An
            // adapter with several IPv4 addresses adds one entry for each, each with the same MAC.
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface card in interfaces)
            {
                IPInterfaceProperties ips = card.GetIPProperties();
                UnicastIPAddressInformationCollection singleIP = ips.UnicastAddresses;
                foreach (UnicastIPAddressInformation singleip in singleIP)
                {
                    // Only IPv4 entries pass.
                    if (singleip.Address.AddressFamily == AddressFamily.InterNetwork
                        &&IsRightIP(singleip.Address.ToString())
                        && (singleip.Address.ToString() != "127.0.0.1"))
                    {
                        AdaptInfo info = new AdaptInfo();
                        info.ip = singleip.Address.ToString();
                        // PhysicalAddress.ToString gives the hex bytes with no separators.
                        info.mac = card.GetPhysicalAddress().ToString();
                        ret.Add(info);
                    }
                }
            }
            return ret;
        }



        /**************************************** 
        * 函数名称：GetLocalIP
        * 功能说明：Get local IPv4
        * 参数说明：
        *    NULL
        * 函数返回：(List<string>) a list of local IPv4
        * 更新时间：2012/3/30
        **************************************** 
        */
        public static List<string> GetLocalIP()
        {
            List<string> ret = new List<string>();
            string hostname = Dns.GetHostName();    //获取host
            IPHostEntry iPHostEntry = Dns.GetHostEntry(hostname);
            foreach (IPAddress ipAddress in iPHostEntry.AddressList)
            {
                if (IsRightIP(ipAddress.ToString()) && (ipAddress.ToString() != "127.0.0.1"))
                {
                    string ipStr = ipAddress.ToString();
                    ret.Add(ipStr);
                }
            }
            return ret;
        }



        /**************************************** 
        * 函数名称：IsRightIP
        * 功能说明：Check if a string is one of the IPs.
        * 参数说明：
        *    strIPadd：(string) IP address string
        * 函数返回：(bool) True：the string is an IP address <br />False：no
        * 更新时间：2012/3/30
        **************************************** 
        */
        public static bool IsRightIP(string strIPadd)
        {
            LogTool.Log("Check IP: " + strIPadd, LogLevel.NormalLevel, "");
            try
            {
                // A colon only appears in IPv6 text, so these addresses are rejected before the
                // regex runs.
                if (strIPadd.IndexOf(":") > -1)
                {
                    LogTool.Log("Looks like IPv6, ignore.", LogLevel.NormalLevel, "");
                    return false;
                }
                if (strIPadd.Length > 10 && strIPadd.IndexOf("169.254.") == 0)
                {
                    //Xp network adapter bug, fix: set the ip not-in 169.254.
                    return false;
                }

                if (System.Text.RegularExpressions.Regex.IsMatch(strIPadd, @"(25[0-5]|2[0-4]\d|1\d{2}|[1-9]\d|\d)(\.(25[0-5]|2[0-4]\d|1\d{2}|[1-9]\d|\d)){3}"))
                {
                    string[] ipparts = strIPadd.Split('.');
                    if (ipparts.Length == 4 || ipparts.Length == 6)
                    {
                        if (int.Parse(ipparts[0]) < 256 && int.Parse(ipparts[1]) < 256 & int.Parse(ipparts[2]) < 256 & int.Parse(ipparts[3]) < 256)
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
            catch (Exception e)
            {
                // Any exception, including the NullReferenceException a null argument causes at
                // IndexOf, is logged as an error and reported as not an IP.
                LogTool.Log(e.ToString(), LogLevel.ErrorLevel, "");
                return false;
            }
        }

        

    }
}
