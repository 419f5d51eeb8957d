/*
 * Lets the user choose the photo root folder, saves it to setting.ini, and sends commands to an
 * HTTP service on localhost at the port from IPTool.GetPort. On load, the form reads the language
 * and the saved folder. Browse picks a folder and, if it differs from the current one and the user
 * confirms, sends a cleardb request on a separate thread. OK writes the folder and then sends
 * changerootfolder, waits briefly and closes. photoRootPath is the state shared between Browse and
 * OK, and the text box mirrors it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Net;
using System.IO;
using System.Threading; 

namespace SelectPhotoFolder
{
    public partial class SelectFolderForm : Form
    {
        private string rootPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        private string settingFile = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\setting.ini";
        private string showLanguage = "English";
        /// <summary>
        /// Stays empty until load finds a saved folder or Browse sets one; OK writes whatever it
        /// holds, even empty.
        /// </summary>
        private string photoRootPath = "";

        public SelectFolderForm()
        {
            InitializeComponent();
        }

        private void SelectFolderForm_Load(object sender, EventArgs e)
        {
            try
            {
                IniTool settingTool = new IniTool(settingFile);
                showLanguage = settingTool.ReadIniFile("Common", "Language");
                if (showLanguage == "" || showLanguage == null)
                {
                    showLanguage = "English";
                }
                else
                {
                    // A language with no matching .ini file next to the executable falls back to
                    // English.
                    string languageFile = this.rootPath + "\\" + showLanguage + ".ini";
                    System.IO.FileInfo fi = new System.IO.FileInfo(languageFile);
                    if (!fi.Exists)
                    {
                        showLanguage = "English";
                    }
                }

                string rootPhotoPath = settingTool.ReadIniFile("Common", "RootImageFolder");
                if (rootPhotoPath != "" && rootPhotoPath != null)
                {
                    textBoxPhotoRootPath.Text = rootPhotoPath;
                    photoRootPath = rootPhotoPath;
                }
                // An exception earlier in the try skips this, leaving the designer placeholder
                // texts.
                InitUI();
            }
            catch (Exception)
            {
            }
            // Outside the try, so the caption is set even when loading fails; Program finds the
            // running window by this caption.
            this.Text = IniTool.GetText("10000", showLanguage);
        }

        private void InitUI()
        {
            labelInfo.Text = IniTool.GetText("20001", showLanguage);
            buttonBrowse.Text = IniTool.GetText("20002", showLanguage);
            buttonOK.Text = IniTool.GetText("20003", showLanguage);
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // Captured before the dialog so a change of folder can be detected.
            string oldPhotoRootPath = textBoxPhotoRootPath.Text;

            FolderBrowserDialog folderDialog = new FolderBrowserDialog();
            folderDialog.Description = IniTool.GetText("20000", showLanguage);
            folderDialog.ShowNewFolderButton = false;

            // The preselected folder comes from setting.ini, not the text box, and is used only if
            // the directory still exists.
            IniTool settingTool = new IniTool(settingFile);
            string rootPhotoPath = settingTool.ReadIniFile("Common", "RootImageFolder");
            if (rootPhotoPath != "" && rootPhotoPath != null)
            {
                DirectoryInfo di = new DirectoryInfo(rootPhotoPath);
                if (di.Exists)
                {
                    folderDialog.SelectedPath = rootPhotoPath;
                }
            }
            
            if (folderDialog.ShowDialog() == DialogResult.OK)            
            {
                // Case-insensitive comparison; the first pick, when the box is empty, never
                // prompts.
                if (oldPhotoRootPath.Length > 0 && oldPhotoRootPath.ToLower() != folderDialog.SelectedPath.ToLower())
                {
                    DialogResult result = MessageBox.Show(IniTool.GetText("20004", showLanguage), IniTool.GetText("20005", showLanguage), MessageBoxButtons.YesNo);
                    if (result != DialogResult.No)
                    {
                        try
                        {
                            // Runs off the UI thread; any failure of the request is swallowed
                            // inside RunCommand.
                            Thread thread = new Thread(new ThreadStart(ClearDB));
                            thread.Start();
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
                // The new path is taken whether or not the user agreed to clearing.
                photoRootPath = folderDialog.SelectedPath;
                textBoxPhotoRootPath.Text = photoRootPath;
            }
            folderDialog.Dispose();
        }

        private void RunCommand(string command)
        {
            try
            {
                string address = "http://";
                address += "localhost:" + IPTool.GetPort();
                string url = address + "/Home/" + command;

                Uri httpURL = new Uri(url);

                WebRequest webRequest = WebRequest.Create(httpURL);
                webRequest.Method = "Get";
                webRequest.Credentials = CredentialCache.DefaultCredentials;
                // GetResponse throws for error status codes and unreachable hosts; the catch below
                // makes every failure silent.
                HttpWebResponse httpWebResponse = (HttpWebResponse)webRequest.GetResponse();
                Console.WriteLine(httpWebResponse.StatusDescription);

                Stream receiveStream = httpWebResponse.GetResponseStream();
                StreamReader reader = new StreamReader(receiveStream);
                // The body is read and discarded; only the request itself matters.
                reader.ReadToEnd();
                reader.Close();

                receiveStream.Close();
                httpWebResponse.Close();
            }
            catch (Exception ex)
            {
            }
        }

        private void ClearDB()
        {
            IniTool settingTool = new IniTool(settingFile);
            string password = settingTool.ReadIniFile("api", "admin");
            // Escaping keeps characters such as & or + in the stored value from splitting the
            // query string.
            string command = "run?command=cleardb&password=admin:" + Uri.EscapeDataString(password);
            RunCommand(command);       
        }

        private void ChangeRootFolder()
        {
            IniTool settingTool = new IniTool(settingFile);
            string password = settingTool.ReadIniFile("api", "admin");
            string command = "run?command=changerootfolder&password=admin:" + Uri.EscapeDataString(password);
            RunCommand(command);      
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                IniTool settingTool = new IniTool(settingFile);
                // The folder is written to setting.ini before the reload request starts. When it
                // cannot be written, the user is told and the window stays open.
                if (settingTool.WriteIniFile("Common", "RootImageFolder", photoRootPath) == 0)
                {
                    // This message is what the MessageBox below shows to the user.
                    throw new IOException("Cannot write " + settingFile);
                }

                // The thread is not a background thread, so the process stays alive until the
                // request finishes even after the form closes.
                Thread thread = new Thread(new ThreadStart(ChangeRootFolder));
                thread.Start();                      
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            // Blocks the UI thread for half a second after starting the request, then closes the
            // form.
            System.Threading.Thread.Sleep(500);
            Close();
        }
    }
}
