/*
 * Starts the tray form only when no other process holds the named mutex; a second launch prints a
 * line and exits.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace PhotoBridgeTray
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool first;
            //使用Mutex检查软件是否已经允许
            Mutex mutex = new Mutex(true, "PhotoBridgeTray", out first);
            try
            {
                if (!first)
                {
                    Console.WriteLine("已有实例运行退出……");
                    return;
                }
                else
                {
                    Console.WriteLine("我们是第一个实例！");
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new Form1());
                }
            }
            finally
            {
                if (first)
                {
                    mutex.ReleaseMutex();
                }

                mutex.Close();
                mutex = null;
            }

        }
    }
}
