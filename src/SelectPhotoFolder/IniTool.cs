/*
 * Wraps the Win32 private-profile functions that read and write INI files. Instance methods work
 * on the file path given to the constructor. The static methods use fixed files in the
 * executable's folder: setting.ini for the display language, Version.ini for the version text, and
 * a file named after the language for UI text under section "text". When a key or file is missing,
 * reads return the supplied default instead of failing.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Text;

namespace SelectPhotoFolder
{
    class IniTool
    {
        /// <summary>
        /// With no CharSet given, the runtime binds the ANSI variant of this function.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern int WritePrivateProfileString(string section, string key,
string val, string filePath);
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string section, string key,
string def,
System.Text.StringBuilder retVal, int size, string filePath);
        /// <summary>
        /// Unicode entry point writing into a raw byte buffer, so GetText decodes the UTF-16 text
        /// itself.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringW", CharSet = CharSet.Unicode)]
        private static extern uint GetPrivateProfileStringByByteArray(
        string lpAppName,
        string lpKeyName,
        string lpDefault,
        byte[] lpReturnedString,
        uint nSize,
        string lpFileName
        );
        public string FilePath = "";

        public IniTool(string IniFilePath)
        {
            FilePath = IniFilePath;
        }

        public int WriteIniFile(string WantSetSection, string WantSetKey,
        string WantSetval)
        {
            // Returns zero when the write fails; the form's OK handler checks for this.
            return WritePrivateProfileString(WantSetSection, WantSetKey, WantSetval, FilePath);
        }

        public string ReadIniFile(string WantGetSection, string WantGetkey)
        {
            // Values longer than the 255-character buffer come back truncated.
            StringBuilder strReturn = new StringBuilder(255);
            GetPrivateProfileString(WantGetSection, WantGetkey, "", strReturn, 255, FilePath);
            return strReturn.ToString();
        }

        /// <summary>
        /// A missing key yields "", which fails to parse, so DefaultReturn is returned in that case
        /// as well as for non-numeric text.
        /// </summary>
        public int IntReadIniFile(string WantGetSection, string WantGetkey, int DefaultReturn)
        {
            StringBuilder strReturn = new StringBuilder(255);
            GetPrivateProfileString(WantGetSection, WantGetkey, "", strReturn, 255, FilePath);
            int tempReturn = DefaultReturn;
            try
            {
                tempReturn = int.Parse(strReturn.ToString());
            }
            catch (Exception)
            {
            }
            return tempReturn;
        }

        public static void SetLanguage(string language)
        {
            string globalPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string globalFileName = globalPath + @"\setting.ini";

            WritePrivateProfileString("Common", "Language", language, globalFileName);
        }

        public static string GetVersion()
        {
            string globalPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string fileName = globalPath + @"\Version.ini";

            int maxSize = 1000;
            StringBuilder tempStr = new StringBuilder(maxSize);
            // "v1.0.0" is returned when Version.ini or its key is absent.
            GetPrivateProfileString("text", "Version", "v1.0.0", tempStr, maxSize, fileName);

            return tempStr.ToString();
        }

        public static string GetText(string textKey, string language)
        {
            string globalPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string fileName = globalPath + "\\" + language + ".ini";

            byte[] bytes = new byte[1024];
            // nSize is counted in characters, so the 1024-byte buffer holds 512 UTF-16 characters;
            // "N/A" is the result for a missing key or file.
            uint len = GetPrivateProfileStringByByteArray("text", textKey, "N/A", bytes, (uint)bytes.Length / 2, fileName);
            // The returned length is in characters and excludes the terminator, so 5 characters
            // means decoding 10 bytes.
            string text = Encoding.Unicode.GetString(bytes, 0, (int)len * 2);

            return text;
        }
    }
}
