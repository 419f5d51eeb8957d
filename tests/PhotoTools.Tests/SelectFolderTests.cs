/*
 * Drives SelectFolderForm through reflection against a running PhotoSeeService. The service prints
 * "command <name>" only for a request whose password matches its own setting.ini, so its output
 * shows whether each request got through.
 */
using System.IO;
using SelectPhotoFolder;
using Xunit;

namespace PhotoTools.Tests
{
    public class SelectFolderTests
    {
        [Fact]
        public void OkSavesTheFolderAndTellsTheServiceWithItsPassword()
        {
            IniTool setting = new IniTool(Env.Setting);
            // The & and # must be escaped in the query string for the service to receive the whole
            // password, so a printed command shows that they were.
            setting.WriteIniFile("api", "admin", "s3cret&#");
            using (var service = Env.StartService())
            {
                SelectFolderForm form = new SelectFolderForm();
                form.Show();
                Assert.Equal("Select Photo Folder", form.Text);
                Env.SetField(form, typeof(SelectFolderForm), "photoRootPath", "/srv/photos");
                Env.Call(form, "buttonOK_Click", null, null);
                Assert.Equal("/srv/photos", setting.ReadIniFile("Common", "RootImageFolder"));
                // ReadLine blocks until the service prints its next line.
                Assert.Equal("command changerootfolder", service.StandardOutput.ReadLine());
                Env.Call(form, "ClearDB");
                Assert.Equal("command cleardb", service.StandardOutput.ReadLine());
                service.Kill();
            }
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            IniTool setting = new IniTool(Env.Setting);
            string serviceDir = Path.Combine(Env.Dir, "otherservice");
            Directory.CreateDirectory(serviceDir);
            // The service reads admin=other from its own folder, while the form reads wrong from
            // the test folder, so the service answers 403.
            File.WriteAllText(Path.Combine(serviceDir, "setting.ini"), "[api]\r\nadmin=other\r\n");
            setting.WriteIniFile("api", "admin", "wrong");
            using (var service = Env.StartService(serviceDir))
            {
                Env.Call(new SelectFolderForm(), "ChangeRootFolder");
                // Killing the process first ends its output stream; ReadToEnd on a live process
                // would block.
                service.Kill();
                Assert.DoesNotContain("command", service.StandardOutput.ReadToEnd());
            }
        }
    }
}
