/*
 * Program entry point that allows only one running instance. A named mutex decides the path: the
 * process that creates it shows the folder form. A later process does not open a second window.
 * Instead, it reads the language from setting.ini, looks up the same title text the form uses, and
 * brings the existing window to the foreground.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices; 

namespace SelectPhotoFolder
{
    static class Program
    {

        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern int SetForegroundWindow(int hWnd);

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {   
            bool createdNew;
            // createdNew is true only when no other process holds a mutex with this name.
            System.Threading.Mutex m = new System.Threading.Mutex(false,"TalnevanSelectPhotoFolder", out createdNew);
            if (createdNew)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new SelectFolderForm()); 
                // Keeps the mutex reachable until Run returns, so it cannot be collected while the
                // form is open.
                GC.KeepAlive(m);
            }
            else
            {
                try
                {
                    string settingFile = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\setting.ini";
                    IniTool settingTool = new IniTool(settingFile);
                    string showLanguage = "English";
                    showLanguage = settingTool.ReadIniFile("Common", "Language");
                    // Unlike the form's load handler, this does not check that the language file
                    // exists, so both lookups can produce different titles.
                    if (showLanguage == "" || showLanguage == null)
                    {
                        showLanguage = "English";
                    }
                    // The form sets its caption from the same key, and FindWindow needs an exact
                    // caption match; otherwise it returns zero and nothing is activated.
                    string title = IniTool.GetText("10000", showLanguage);

                    IntPtr hld = Program.FindWindow(null, title);//要操作的主窗口的类名和窗口名
                    if(hld!=IntPtr.Zero)
                    {
                        Program.SetForegroundWindow((int)hld);//激活窗口
                    }
                }
                catch (Exception ex)   
                {

                }
            }
             
        }
    }
}
