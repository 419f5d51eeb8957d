/*
 * Checks IniTool in both programs and SelectPhotoFolder's IPTool.GetPort. Written settings read
 * back whatever the case of the section name, and missing keys or files give the default. Texts
 * come from the file named after the language in the test folder, or read N/A, and long texts are
 * cut to 511 characters. The port comes from port.txt only when it lies within its range.
 */
using System.IO;
using Xunit;

namespace PhotoTools.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void WrittenSettingIsReadBackWhateverTheCaseOfTheSection()
        {
            IniTool tray = new IniTool(Env.Setting);
            // A nonzero result marks a successful write.
            Assert.NotEqual(0, tray.WriteIniFile("common", "forceIP", "192.0.2.99"));
            Assert.Equal("192.0.2.99", tray.ReadIniFile("Common", "forceIP"));
            Assert.Equal("English", tray.ReadIniFile("COMMON", "Language"));
            // Blanking forceIP keeps later tests from seeing this value, and reading it through
            // SelectPhotoFolder's IniTool shows that both programs read the file alike.
            tray.WriteIniFile("Common", "forceIP", "");
            Assert.Equal("", new SelectPhotoFolder.IniTool(Env.Setting).ReadIniFile("Common", "forceIP"));
        }

        [Fact]
        public void MissingKeyOrFileGivesTheDefault()
        {
            Assert.Equal("", new IniTool(Env.Setting).ReadIniFile("Common", "NoSuchKey"));
            Assert.Equal(7, new IniTool(Env.Dir + "\\missing.ini").IntReadIniFile("Common", "Language", 7));
            Assert.Equal("v1.0.0", IniTool.GetVersion());
        }

        [Fact]
        public void TextsComeFromTheLanguageFileOrAreNotAvailable()
        {
            Assert.Equal("Exit", IniTool.GetText("40005", "English"));
            Assert.Equal("N/A", IniTool.GetText("99999", "English"));
            Assert.Equal("N/A", SelectPhotoFolder.IniTool.GetText("40005", "NoLanguage"));
            // The window title is found by this text, so both programs must read it alike.
            Assert.Equal("Select Photo Folder", SelectPhotoFolder.IniTool.GetText("10000", "English"));
        }

        [Fact]
        public void LongTextIsCutToTheBufferOfGetText()
        {
            // GetText with the language Long reads Long.ini beside the tests, and its
            // 600-character entry comes back as 511 in both programs.
            File.WriteAllText(Path.Combine(Env.Dir, "Long.ini"), "[text]\r\n1=" + new string('x', 600) + "\r\n");
            Assert.Equal(511, IniTool.GetText("1", "Long").Length);
            Assert.Equal(511, SelectPhotoFolder.IniTool.GetText("1", "Long").Length);
        }

        [Fact]
        public void PortComesFromPortTxtWithinItsRange()
        {
            string portFile = Path.Combine(Env.Dir, "port.txt");
            try
            {
                // No port.txt exists at this point, because every test that writes one deletes it
                // afterwards, so the default 8889 comes back.
                Assert.Equal("8889", SelectPhotoFolder.IPTool.GetPort());
                File.WriteAllText(portFile, "9000\n");
                Assert.Equal("9000", SelectPhotoFolder.IPTool.GetPort());
                // 50001 is one above the top of 5000-50000, and web is not a number, so both fall
                // back to 8889.
                File.WriteAllText(portFile, "50001\n");
                Assert.Equal("8889", SelectPhotoFolder.IPTool.GetPort());
                File.WriteAllText(portFile, "web\n");
                Assert.Equal("8889", SelectPhotoFolder.IPTool.GetPort());
            }
            finally
            {
                File.Delete(portFile);
            }
        }
    }
}
