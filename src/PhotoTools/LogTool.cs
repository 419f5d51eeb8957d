/*
 * Appends timestamped lines, with a prefix chosen by level, to theLog.log beside the assembly.
 * Debug and broadcast messages are written only while a debug.txt file exists there.
 * RecordOnceLevel messages are filtered by key in a static list shared by every call, so a key is
 * logged once until a matching clear request removes it. Every exception is swallowed, so a failed
 * write is silently dropped.
 */
using System;
using System.Reflection;
using System.IO;
using System.Collections.Generic;

namespace PhotoTools
{
    class LogTool
    {
        //日志路径
        public static string MyLog = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) +"\\theLog.log";

        //唯一信息
        public static List<string> OnceClearStringList = new List<string>();

        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="msg">内容</param>
        /// <param name="level">0：正常，1：警告，2：错误，3：特殊，4：调试</param>
        /// <param name="OnceClearString">消息内容独立，不考虑血率</param>
        public static void Log(String msg, LogLevel level = LogLevel.NormalLevel, string OnceClearString = "")
        {
            try
            {
                // Keeps the caller's text, because msg gets the timestamp and prefix below but the
                // clear check needs the original.
                string tmp = msg;
                //调试信息
                if (level == LogLevel.DebugLevel || level == LogLevel.BroadcastLevel)
                {
                    // Only the presence of debug.txt matters; its contents are not read.
                    string debugLog = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\debug.txt";
                    FileInfo fi = new FileInfo(debugLog);
                    if (!fi.Exists)
                    {
                        return;
                    }
                }

                //写入日志
                bool writeIn = true;


                string MyLogfilename = MyLog;
                //备份
                if (System.IO.File.Exists(MyLogfilename))
                {
                    FileInfo afileInfo = new FileInfo(MyLogfilename);
                    // Above 1,000,000 bytes the log is copied to vpmbak.log, replacing any older
                    // backup, and then deleted, so a new file is started below.
                    if (afileInfo.Length > 1000 * 1000)
                    {
                        string defilename = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\vpmbak.log";
                        afileInfo.CopyTo(defilename, true);
                        afileInfo.Delete();
                    }
                }

                FileStream myFileStream;
                if (!System.IO.File.Exists(MyLogfilename))
                {
                    // FileShare.ReadWrite lets others read and write the log meanwhile. The file
                    // is opened even when the line is later suppressed, so a missing log is still
                    // created, empty.
                    myFileStream = new FileStream(MyLogfilename, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                }
                else
                {
                    myFileStream = new FileStream(MyLogfilename, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                }

                StreamWriter debugWriter = new StreamWriter(myFileStream);

                // The level prefix is put in front of the timestamp, giving lines such as the
                // prefix, then the time, then the text.
                string now = System.DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss - ");

                msg = now + msg;

                if (level == LogLevel.WarningLevel)
                {
                    msg = "----- Warning - " + msg;
                }
                else if (level == LogLevel.ErrorLevel)
                {
                    msg = "!!!!! Error - " + msg;
                }
                else if (level == LogLevel.SpecialLevel)
                {
                    msg = "##### Special Message - " + msg;
                }
                else if (level == LogLevel.DebugLevel)
                {
                    msg = "***** Debug Message - " + msg;
                }
                else if (level == LogLevel.BroadcastLevel)
                {
                    msg = "@@@@@ Broadcast Message - " + msg;
                }
                else if (level == LogLevel.RecordOnceLevel)
                {
                    // A message equal to ClearIt is a clear request: the key is removed, and the
                    // clear line is written only if the key was listed. Any other message is
                    // written only while its key is not listed, and the key is then added.
                    // Example: key net logs once, stays silent on repeats, and logs again after a
                    // clear for net. Calls that give no key all share the empty key.
                    if (tmp == OnceClearStringType.ClearIt)
                    {
                        msg = "===== Clear RecordOnceLevel - " + msg + " : " + OnceClearString;
                        //除去重复信息中包含的信息
                        bool removed = OnceClearStringList.Remove(OnceClearString);
                        if (removed == false)
                        {
                            writeIn = false;
                        }
                    }
                    else
                    {
                        msg = "===== RecordOnceLevel - " + msg;
                        //看包含过没有 
                        foreach (string item in OnceClearStringList)
                        {
                            if (item == OnceClearString)
                            {
                                writeIn = false;
                                break;
                            }
                        }
                        if (writeIn)
                        {
                            OnceClearStringList.Add(OnceClearString);
                        }
                    }
                }

                // The writer and stream are closed whether or not a line was written.
                if (writeIn)
                {
                    debugWriter.WriteLine(msg);
                    debugWriter.Flush();
                }
                //关闭此文件
                debugWriter.Close();
                myFileStream.Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
