using System;
using System.Data;
using System.Net.Sockets;
using System.Net;
using System.Text;

namespace PhotoTools
{
    class UDPTool
    {
        /**************************************** 
        * 函数名称：BroadcastMessage
        * 功能说明：send broadcast message via udp
        * 参数说明：
        *    content：(string) message content
        *    senderport：(int) sender port
        * 函数返回：void
        * 更新时间：2012/3/30
        **************************************** 
        */
        public static void BroadcastMessage(string content, int senderport)
        {
            UdpClient udpClient = null;
            try
            {
                LogTool.Log(content, LogLevel.BroadcastLevel, "");
                // A fresh client is made per call and closed after sending, or when sending fails;
                // nothing is kept between broadcasts.
                udpClient = new UdpClient();
                IPEndPoint endPoint = new IPEndPoint(IPAddress.Broadcast, senderport);
                // ASCII encoding turns any non-ASCII character into '?'.
                byte[] buffer = Encoding.ASCII.GetBytes(content);
                //Sending... 
                udpClient.Send(buffer, buffer.Length, endPoint);
                udpClient.Close();
                // On success, ClearIt resets the once-only BroadcastFailed record, so the next
                // failure is logged again.
                LogTool.Log(OnceClearStringType.ClearIt,
                    LogLevel.RecordOnceLevel, 
                    OnceClearStringType.BroadcastFailed);
            }
            catch (Exception ex)
            {
                if (udpClient != null)
                {
                    udpClient.Close();
                }
                // RecordOnceLevel with the same key means repeated failures log only once until a
                // success clears it.
                LogTool.Log("Broadcast failed! " + ex.Message,
                    LogLevel.RecordOnceLevel, 
                    OnceClearStringType.BroadcastFailed);
            }

        }//BroadcastMessage

    }
}
