/*
 * Runs the tray window that checks whether the photo web service on this PC can be reached, and
 * shows its address as text and as a QR code. Form1_Load binds a UDP listener on a background
 * thread. ReloadSetting then reads setting.ini and port.txt, picks an adapter IP, checks the
 * Windows service, broadcasts a UDP probe and starts a worker thread that requests the web API.
 * The listener thread and the worker set the shared flags UDPOK and APIOK, which the once-a-second
 * timer reads on the UI thread to report success or, after its countdown, the checks that failed.
 * Status text builds up in labelStatus, whose colour also records whether any problem has been
 * shown yet.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.ServiceProcess;
using System.Text;
using System.IO;
using System.Timers;
using System.Drawing.Imaging;
using System.Collections.Generic;
using PhotoTools;

using com.google.zxing;


namespace PhotoBridgeTray
{
    public partial class Form1 : Form
    {
        #region 私有变量
        /// <summary>
        /// UDP port the listener binds; CreateUDPServer switches it to 6854 when 5588 cannot be
        /// bound, and TestUDP sends the current value in its broadcast text.
        /// </summary>
        private string serverPort = "5588";
        /// <summary>
        /// True while ReloadSetting refills and selects items in comboBoxIP, so
        /// comboBoxIP_SelectedIndexChanged ignores those changes instead of writing forceMac and
        /// calling ReloadSetting again from inside itself.
        /// </summary>
        private bool formloading = true;
        /// <summary>
        /// Set false by ReloadSetting before each round of checks and true by the listener thread
        /// when the expected reply arrives; waitTm_Elapsed reads it.
        /// </summary>
        private bool UDPOK = true;
        /// <summary>
        /// Set false by ReloadSetting and again when GetServerInfo starts, and set true by
        /// GetServerInfo only on an OK response; waitTm_Elapsed reads it.
        /// </summary>
        private bool APIOK = true;
        /// <summary>
        /// Result of IPTool.CheckMultipleIPs: a value above 1 adds the multiple-address warning,
        /// and a value of 1 or more starts the UDP and web checks.
        /// </summary>
        private Int32 IPOK = 1;
        /// <summary>
        /// Address from the forceIP setting; when IPTool.IsRightIP accepts it, it replaces the
        /// adapter IP in textBoxIP and in the web address, while comboBoxIP still shows the adapter
        /// IP.
        /// </summary>
        private string forceIP = "";
        /// <summary>
        /// Filled by ReloadSetting from IPTool.GetAdapterInfo; comboBoxIP_SelectedIndexChanged uses
        /// it to find the MAC address of the chosen IP.
        /// </summary>
        private List<AdaptInfo> adapterList = new List<AdaptInfo>();
        /// <summary>
        /// Folder of the running assembly; port.txt and the language .ini files are looked up here.
        /// </summary>
        private string rootPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        private string settingFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\setting.ini";
        private string showLanguage = "English";
        /// <summary>
        /// Base address without a trailing slash, set just before the GetServerInfo thread starts,
        /// because that thread reads it from this field instead of taking an argument.
        /// </summary>
        private string globalURL = "";
        /// <summary>
        /// Web address with a trailing slash, built from the chosen IP and GetPort, so with the
        /// default port it ends in :8889/.
        /// </summary>
        private string webIP = "";
        /// <summary>
        /// Countdown in milliseconds, lowered by 1000 on every tick. ReloadSetting resets it when
        /// it starts the checks.
        /// </summary>
        private static int tmTime = 10000;
        /// <summary>
        /// Ticks every second; Form1_Load sets the form as its SynchronizingObject, so the ticks
        /// run on the UI thread.
        /// </summary>
        private System.Timers.Timer waitTm = new System.Timers.Timer(1000);

        /// <summary>
        /// Bound by CreateUDPServer on serverPort and used only by the UDPServer thread; it stays
        /// null when both binds fail, and then no listener thread is started.
        /// </summary>
        UdpClient server = null;
        Thread threadUDP = null;
        /// <summary>
        /// Stop flag for the UDPServer loop, set when closing is confirmed; because Receive blocks,
        /// the loop sees it only after the next datagram or error.
        /// </summary>
        bool _shouldStop;

        #endregion

        #region 代理
        // Cross Thread Function Delegate
        private delegate void CrossDelegateLabel(string text, Color color);
        /// <summary>
        /// Both delegates let LabelIt queue label updates through BeginInvoke; this one leaves the
        /// label colour unchanged.
        /// </summary>
        private delegate void CrossDelegateLabel2(string text);
        #endregion


        public Form1()
        {
            InitializeComponent();
       
        }

        /// <summary>
        /// 获取端口
        /// </summary>
        /// <returns></returns>
        private string GetPort()
        {
            // Default port, used when port.txt is missing, has no first line, holds no whole
            // number, or gives a number outside 5000 to 50000.
            string result = "8889";
            // The file is read again on every call, including by the listener thread for each
            // datagram, so a change to it shows up in later calls.
            string filename = rootPath + "\\port.txt";

            FileInfo fi = new FileInfo(filename);
            if (fi.Exists)
            {
                StreamReader sr = new StreamReader(filename);

                string temp;
                // Only the first line counts; later lines are ignored.
                if ((temp = sr.ReadLine()) != null)
                {
                    result = temp;
                }

                sr.Close();
            }
            //无效
            try
            {
                int p = Int32.Parse(result);
                // Both bounds are inclusive: 5000 and 50000 are kept, while 80 or 60000 become
                // 8889. A non-numeric line makes Parse throw, which also gives 8889.
                if (p < 5000 || p > 50000)
                {
                    result = "8889";
                }
            }
            catch (Exception)
            {
                result = "8889";
            }
            return result;
        }

        /// <summary>
        /// 再次加载设置
        /// </summary>
        private void ReloadSetting()
        {
            //读取设置
            formloading = true;

            //语言设定
            IniTool setting = new IniTool(settingFile);
            // Exceptions in this block are swallowed, so a failure while reading the language, the
            // folder or forceIP leaves the later fields at their previous values and the checks
            // below still run.
            try
            {
                //语言设置
                showLanguage = setting.ReadIniFile("Common", "Language");
                // An empty language name, or one with no matching .ini file beside the program,
                // falls back to English.
                if (showLanguage == "" || showLanguage == null)
                {
                    showLanguage = "English";
                }
                else
                {
                    string showLanguageFileName = rootPath + "\\" + showLanguage + ".ini";
                    FileInfo fi = new FileInfo(showLanguageFileName);
                    if (!fi.Exists)
                    {
                        showLanguage = "English";
                    }
                }

                // Green means no problem shown yet; each later check tests this colour to decide
                // whether to replace the status text or append to it.
                labelStatus.ForeColor = Color.Green;
                labelStatus.Text = IniTool.GetText("50012", showLanguage);

                //照片存放主目录
                string imageRootPath = setting.ReadIniFile("Common", "RootImageFolder");
                // An empty setting leaves the text box as it was.
                if (imageRootPath != "" && imageRootPath != null)
                {
                    textBoxPhotoRootPath.Text = imageRootPath;
                }

                //初始化UI
                InitUI();

                //显示当前照片存放主目录
                string sourcefolder = this.textBoxPhotoRootPath.Text;

                if (sourcefolder.Length == 0)
                {
                    labelStatus.ForeColor = Color.Red;
                    labelStatus.Text = IniTool.GetText("50010", showLanguage);
                }
                else
                    if (!Directory.Exists(sourcefolder))
                    {
                        labelStatus.ForeColor = Color.Red;
                        labelStatus.Text = IniTool.GetText("50011", showLanguage);
                    }


                forceIP = setting.ReadIniFile("Common", "forceIP");
            }
            catch (Exception)
            {
            }


            // Cleared before the checks below; only the listener thread and GetServerInfo set them
            // true again.
            UDPOK = false;
            APIOK = false;

            //读取ForceMac地址
            string forceMac = setting.ReadIniFile("Common", "forceMac");
            string theIP = "";
            string forcetheIP = "";

            //IP
            adapterList = IPTool.GetAdapterInfo();
            comboBoxIP.Items.Clear();
            // theIP ends as the IP of the last adapter whose MAC equals forceMac, and forcetheIP
            // as the last adapter's IP, with a MAC match winning. With adapters A then B and
            // forceMac equal to A's MAC, A's IP is chosen; with no match, B's IP is chosen.
            foreach (AdaptInfo item in adapterList)
            {
                comboBoxIP.Items.Add(item.ip);
                if (forceMac == item.mac)
                {
                    theIP = item.ip;
                }
                forcetheIP = item.ip;
            }

            if (theIP.Length > 0)
            {
                forcetheIP = theIP;
            }
            // Selects the matching entry of the drop-down list and raises SelectedIndexChanged,
            // which the handler ignores because formloading is true.
            comboBoxIP.Text = forcetheIP;

            // No adapter was found: status 50000 in red, and textBoxIP and textBoxWebAddress keep
            // whatever they held before.
            if (forcetheIP.Length == 0)
            {
                if (labelStatus.ForeColor == Color.Green)
                {
                    labelStatus.Text = IniTool.GetText("50000", showLanguage);
                }
                else
                {
                    labelStatus.Text = labelStatus.Text + " " + IniTool.GetText("50000", showLanguage);
                }

                labelStatus.ForeColor = Color.Red;
            }
            else
            {

                if (forceIP.Length > 0)
                {
                    if (IPTool.IsRightIP(forceIP))
                    {
                        forcetheIP = forceIP;
                    }
                }

                // textBoxIP holds the host the UDP listener expects in the reply and the host used
                // for the web check below.
                textBoxIP.Text = forcetheIP;

                webIP = "http://" + forcetheIP + ":" + GetPort() + "/";
                textBoxWebAddress.Text = webIP;
            }



            //服务
            bool isServiceOK = false;

            // The service counts as OK only when one named PhotoSeeService is in the Running
            // state; stopped, paused or absent all add message 50008.
            ServiceController[] services = ServiceController.GetServices();

            for (int i = 0; i < services.Length; i++)
            {

                string serviceName = services[i].ServiceName;

                if (serviceName == "PhotoSeeService")
                {
                    if (services[i].Status == ServiceControllerStatus.Running)
                    {
                        isServiceOK = true;
                    }
                }
            }
            if (!isServiceOK)
            {
                if (labelStatus.ForeColor == Color.Green)
                {
                    labelStatus.Text = IniTool.GetText("50008", showLanguage);
                }
                else
                {
                    labelStatus.Text = labelStatus.Text + " " + IniTool.GetText("50008", showLanguage);
                }

                labelStatus.ForeColor = Color.Red;
            }

            //IP重复
            IPOK = IPTool.CheckMultipleIPs();

            // Warns when CheckMultipleIPs returns more than 1 or more than one adapter is listed;
            // the text ends with 50013 if a valid forceIP is set, otherwise with 50014. It is
            // appended without a separating space, and the yellow colour makes later messages
            // append too.
            if ((IPOK > 1) || (comboBoxIP.Items.Count > 1))
            {
                string temp = GetText("50006") + GetText("50014");
                if (forceIP.Length > 0)
                {
                    if (IPTool.IsRightIP(forceIP))
                    {
                        temp = GetText("50006") + GetText("50013");
                    }
                }

                if (labelStatus.ForeColor == Color.Green)
                {
                    labelStatus.Text = temp;
                }
                else
                {
                    labelStatus.Text = labelStatus.Text + temp;
                }

                labelStatus.ForeColor = Color.Yellow;
            }

            //发送UDP测试广播，并监听
            if (IPOK >= 1)
            {
                // The broadcast goes out before the worker starts, and the listener started by
                // Form1_Load is already waiting for the reply.
                TestUDP();
                //用多线程方式检测网站是否启动
                Thread t = new Thread(GetServerInfo);
                // Set after the thread object is created but before Start, so GetServerInfo reads
                // the new value.
                globalURL = "http://" + textBoxIP.Text + ":" + GetPort();
                t.Start();
                // Restarts the countdown that waitTm_Elapsed uses to decide when to give up.
                tmTime = 10000;
                waitTm.Enabled = true;
            }

            //生成二维码
            string qrurl = textBoxWebAddress.Text;
            if (qrurl.Length > 0)
            {
                ShowQR(qrurl);
            }

            formloading = false;
        }

        /// <summary>
        /// 等待结果
        /// </summary>
        private void waitTm_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Whole seconds left, taken before the decrement below. After a reset to 10000 the
            // ticks see 10, 9, and so on down to 0, so the timeout branch runs on the 11th tick
            // unless both flags were set earlier and the timer stopped.
            int totCount = tmTime / 1000;

            // Both checks passed: stop the timer and report success. The text becomes 50002, 50003
            // and 50001 if no problem was shown; otherwise 50002 and 50003 are appended to the
            // problems. With IPOK below 1 only the colour changes.
            if (UDPOK && APIOK)
            {
                waitTm.Enabled = false;
                string temp = labelStatus.Text;
                if (IPOK >= 1)
                {
                    string msg = temp + GetText("50002") + GetText("50003");
                    if (labelStatus.ForeColor == Color.Green)
                    {
                        msg = GetText("50002") + GetText("50003") + GetText("50001");
                    }

                    // LabelIt posts the update, so it applies after this handler returns, while
                    // the colour set below changes at once.
                    LabelIt(msg);
                }

                labelStatus.ForeColor = Color.Green;
            }

            tmTime = tmTime - 1000;



            // Countdown over: append 50004 if no UDP reply came and 50005 if the web check failed,
            // then show the text in red.
            if (totCount == 0)
            {
                waitTm.Enabled = false;
                string temp = labelStatus.Text;
                string msg = temp;

                if (!UDPOK)
                {
                    msg = msg + GetText("50004");
                }

                if (!APIOK)
                {
                    msg = msg + GetText("50005");
                }
                LabelIt(msg, Color.Red);
            }
        }

        /// <summary>
        /// 在主线程中赋值给控件的控制器委托
        /// </summary>
        /// <param name="logcontent">要赋值的所需请求错误提示值</param>
        /// <param name="color">文字颜色</param>
        /// <remarks>
        /// 使用invoke创建委托对象，更改控件的属性信息
        /// </remarks>
        private void LabelIt(string logcontent, Color color)
        {
            // BeginInvoke queues SetLabel on the UI thread and returns at once, so callers on any
            // thread do not wait for the label to change.
            this.BeginInvoke(new CrossDelegateLabel(SetLabel), new object[] { logcontent, color });
        }

        private void LabelIt(string logcontent)
        {
            this.BeginInvoke(new CrossDelegateLabel2(SetLabel2), new object[] { logcontent });
        }


        /// <summary>
        /// Invoke设置控件值
        /// </summary>
        /// <param name="msg"></param>
        private void SetLabel(string msg, Color color)
        {
            labelStatus.ForeColor = color;
            labelStatus.Text = msg;
        }

        private void SetLabel2(string msg)
        {
            labelStatus.Text = msg;
        }

        /// <summary>
        /// 获取服务器端信息
        /// </summary>
        private void GetServerInfo()
        {

            // Runs on its own worker thread and copies globalURL once at the start, so a later
            // ReloadSetting cannot change the address of a request already under way.
            string url = this.globalURL;
            this.APIOK = false;

            try
            {
                string actionurl = url + "/home/getserverinfo";
                Uri u = new Uri(actionurl);
                System.Net.WebRequest req = System.Net.WebRequest.Create(u);
                req.Credentials = System.Net.CredentialCache.DefaultCredentials;
                // GetResponse throws for error status codes, so those responses end in the catch
                // with APIOK left false.
                System.Net.HttpWebResponse resp = (System.Net.HttpWebResponse)req.GetResponse();
                Stream stream = resp.GetResponseStream();
                StreamReader sr = new StreamReader(stream);
                // The body is read and discarded; only the status code decides the result.
                sr.ReadToEnd();
                sr.Close();
                stream.Close();
                if (resp.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    this.APIOK = true;
                }
                else
                {
                    this.APIOK = false;
                }
                resp.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 创建UDP服务器
        /// </summary>
        /// <returns></returns>
        private bool CreateUDPServer()
        {
            // Tries serverPort first, then 6854; after the fallback serverPort stays 6854, so
            // later broadcasts carry 6854. Returns false only when both binds fail.
            bool preResult = true;

            try
            {
                server = new UdpClient(int.Parse(serverPort));
            }
            catch (Exception)
            {
                preResult = false;
            }

            //以防万一，去掉冲突
            if (!preResult)
            {
                preResult = true;
                try
                {
                    serverPort = "6854";
                    server = new UdpClient(int.Parse(serverPort));
                }
                catch (Exception)
                {
                    preResult = false;
                }
            }
            return preResult;
        }


        private void Form1_Load(object sender, EventArgs e)
        {

            //UDP监听
            if (!CreateUDPServer())
            {
                // Shown before ReloadSetting has read the language, so this text uses English; no
                // listener runs in this case, and the UDP check can only time out.
                MessageBox.Show(GetText("50009"));
            }
            else
            {
                // The listener starts before ReloadSetting so that it is already receiving when
                // TestUDP broadcasts; as a background thread it does not keep the process alive at
                // exit.
                threadUDP = new Thread(new ThreadStart(UDPServer));
                //设置为背景线程
                threadUDP.IsBackground = true;
                threadUDP.Start();
            }
            //读取配置
            ReloadSetting();

            //间隔时间
            waitTm.AutoReset = true;
            waitTm.SynchronizingObject = this;
            waitTm.Enabled = false;
            waitTm.Elapsed += new ElapsedEventHandler(waitTm_Elapsed);
            // Start enables the timer whatever Enabled was set to above, so it ticks from here on.
            waitTm.Start();
            formloading = false;
        }

        /// <summary>
        /// 生成二维码
        /// </summary>
        /// <param name="url"></param>
        private void ShowQR(string url)
        {
            try
            {
                // Encodes the address as a 300 by 300 QR code and converts it to a Bitmap, which
                // the picture box zooms into 125 by 125. An encoding error is shown in a message
                // box and the old image stays.
                MultiFormatWriter writer = new MultiFormatWriter();

                com.google.zxing.common.ByteMatrix result = writer.encode(url, com.google.zxing.BarcodeFormat.QR_CODE, 300, 300);
                Bitmap map = result.ToBitmap();

                pictureBoxQR.Image = map;
            }
            catch (Exception ec)
            {
                MessageBox.Show(ec.Message);
            }
        }

        /// <summary>
        /// 发送UDP监测广播
        /// </summary>
        private void TestUDP()
        {
            UdpClient client = null;
            try
            {
                client = new UdpClient();
                // Sends one datagram to the limited broadcast address on port 9989 with the text
                // KPHChecker: followed by serverPort, for example KPHChecker:5588. Nothing waits
                // for an answer here; UDPServer watches for it.
                IPEndPoint ip = new IPEndPoint(IPAddress.Broadcast, 9989); // 配置发送的目标IP和端口

                string sendString = "KPHChecker:" + serverPort;
                byte[] sendBytes = Encoding.ASCII.GetBytes(sendString);

                client.Send(sendBytes, sendBytes.Length, ip);
                client.Close();
            }
            catch (Exception exc)
            {
                if (client != null)
                {
                    client.Close();
                }
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// UDP服务器
        /// </summary>
        private void UDPServer()
        {
            while (!_shouldStop)
            {
                try
                {
                    // Accepts a datagram from any sender; Receive fills in remote, but the sender
                    // is not checked.
                    IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                    // Blocks until a datagram arrives.
                    Byte[] recData = server.Receive(ref remote);
                    string returnStr = Encoding.ASCII.GetString(recData,
                        0,
                        recData.Length);

                    // The text box is read on the UI thread.
                    string theIP = (string)this.Invoke(new Func<string>(() => textBoxIP.Text));
                    // The reply must equal the web address exactly, rebuilt from textBoxIP and
                    // port.txt at this moment; any other datagram is ignored. Exceptions,
                    // including a failed Invoke once the form is gone, are swallowed and the loop
                    // goes on.
                    if (("http://" + theIP + ":" + GetPort() + "/") == returnStr)
                    {
                        this.UDPOK = true;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// 初始化UI
        /// </summary>
        private void InitUI()
        {
            // Called by ReloadSetting after the language is chosen; text ids 40000 to 40005 and
            // 50007 fill the window title, the labels and the tray menu.
            this.Text = this.GetText("40000");
            this.labelInfo.Text = this.GetText("50007");
            this.labelIP.Text = this.GetText("40001");
            this.labelWeb.Text = this.GetText("40002");
            this.labelPhotoPath.Text = this.GetText("40003");
            this.ViewToolStripMenuItem.Text = this.GetText("40004");
            this.ExitToolStripMenuItem.Text = this.GetText("40005");
        }

        /// <summary>
        /// 根据ID获取文字
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private string GetText(string id)
        {
            return IniTool.GetText(id, showLanguage);
        }

        /// <summary>
        /// 退出
        /// </summary>
        private void ExitMainForm()
        {
            // Close raises FormClosing, which asks the user to confirm. On No the form is not
            // disposed and the program keeps running, with its listener and tray icon.
            this.Close();
            if (!this.IsDisposed)
            {
                return;
            }
            // Reached only after the user confirmed; FormClosing has already done these two steps.
            _shouldStop = true;
            notifyIcon1.Visible = false;
            //释放资源
            this.Dispose();
            Application.Exit();
        }

        /// <summary>
        /// 隐藏主窗口
        /// </summary>
        private void HideMainForm()
        {
            this.Hide();
        }

        /// <summary>
        /// 显示主窗口
        /// </summary>
        private void ShowMainForm()
        {
            this.Show();
            // Normal restores a minimised window, and Activate brings it to the front.
            this.WindowState = FormWindowState.Normal;
            this.Activate();
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExitMainForm();
        }

        private void Form1_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Every close, from the title bar or from the tray menu, asks for confirmation with No
            // as the default button. Yes stops the listener loop and hides the tray icon before
            // the form closes; No cancels the close.
            if (MessageBox.Show(this.GetText("40006"), this.GetText("40007"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
            {
                _shouldStop = true;
                notifyIcon1.Visible = false;
                return;
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void ViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reloads first, so each time the window is opened the settings are read again and
            // every check runs again.
            ReloadSetting();
            ShowMainForm();
        }

        private void Form1_MinimumSizeChanged(object sender, EventArgs e)
        {
            // Hides the window; the tray menu item or a double-click on the tray icon shows it
            // again.
            HideMainForm();
        }



        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ReloadSetting();
            ShowMainForm();
        }



        private void linkLabelWeb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the fixed address in the default browser, not the address in
            // textBoxWebAddress.
            Process.Start("http://photo.example");
        }

        private void comboBoxIP_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changes made by ReloadSetting itself are ignored.
            if (formloading)
            {
                return;
            }
            var theValue = comboBoxIP.Text;
            foreach (AdaptInfo item in adapterList)
            {
                // Saves the chosen adapter's MAC as forceMac so later reloads keep this adapter,
                // shows the new address, then reruns every check through ReloadSetting.
                if (item.ip == theValue)
                {
                    IniTool setting = new IniTool(settingFile);
                    setting.WriteIniFile("common", "forceMac", item.mac);

                    string webAddress = "http://" + theValue + ":" + GetPort() + "/";
                    textBoxWebAddress.Text = webAddress;

                    textBoxIP.Text = theValue;

                    ReloadSetting();
                }
            }


        }

    }

}
