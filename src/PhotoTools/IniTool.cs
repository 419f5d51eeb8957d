/*
 * Reads and writes INI files through the Win32 private-profile functions. Instance methods act on
 * the FilePath given to the constructor. The static methods build their paths in the folder of the
 * running assembly: setting.ini for the language, Version.ini for the version, and
 * "<language>.ini" for translated text, all read from the "text" section except the language
 * setting.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Text;

namespace PhotoTools
{
    class IniTool
    {
        // 声明INI文件的写操作函数 WritePrivateProfileString()
        [DllImport("kernel32")]
        private static extern int WritePrivateProfileString(string section, 
                                                            string key, 
                                                            string val, 
                                                            string filePath);
        // 声明INI文件的读操作函数 GetPrivateProfileString()
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, 
                                                        string key,
                                                        string def, 
                                                        StringBuilder retVal,
                                                        int size, 
                                                        string filePath);
        /// <summary>
        /// The wide entry point with a Unicode charset writes UTF-16 into a raw byte buffer.
        /// GetText uses it so that translated text is not passed through the ANSI code page, which
        /// the imports above, declared without a charset, go through.
        /// </summary>
        [DllImport("KERNEL32.DLL",
        EntryPoint = "GetPrivateProfileStringW",
        CharSet = CharSet.Unicode)]
        private static extern UInt32 GetPrivateProfileStringByByteArray(
            string lpAppName,
            string lpKeyName,
            string lpDefault,
            byte[] lpReturnedString,
            UInt32 nSize,
            string lpFileName);

        /// <summary>
        /// Read on every instance call, so changing it later redirects all reads and writes.
        /// </summary>
        public string FilePath = "";
        public IniTool(string IniFilePath)
        {
            FilePath = IniFilePath;
        }


        public int WriteIniFile(string WantSetSection, string WantSetKey, string WantSetval)
        {
            // Passes on the Win32 result, which is nonzero on success.
            return WritePrivateProfileString(WantSetSection, WantSetKey, WantSetval, FilePath);
        }

        public string ReadIniFile(string WantGetSection, string WantGetkey)
        {
            StringBuilder temp=new StringBuilder(255);
            // A missing key or file returns the "" default. Values longer than the 255-character
            // buffer come back cut short.
            GetPrivateProfileString(WantGetSection, WantGetkey, "", temp, 255, FilePath);
            return temp.ToString();
        }
        public int IntReadIniFile(string WantGetSection, string WantGetkey,int DefaultReturn)
        {
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(WantGetSection, WantGetkey, "", temp, 255, FilePath);
            int ret = DefaultReturn;
            try
            {
                // An empty string for a missing key, or text like "abc", makes Parse throw, and
                // DefaultReturn is kept; "42" gives 42.
                ret = int.Parse(temp.ToString());
            }
            catch (Exception)
            { 
                
            }
            return ret;
        }

        #region IniTool for static use
        /// <summary>
        /// 设置程序语言
        /// </summary>
        /// <param name="language">语言</param>
        public static void SetLanguage(string language)
        {
            // The backslash is joined by hand, so the path uses the Windows separator.
            string iniPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\setting.ini";
            WritePrivateProfileString("Common",
                                    "Language",
                                    language,
                                    iniPath);
        }

        /// <summary>
        /// 获取程序版本
        /// </summary>
        /// <returns>版本号</returns>
        public static string GetVersion()
        {
            string iniPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\Version.ini";
            int size = 1000 ;
            StringBuilder temp = new StringBuilder(size);
            // If Version.ini or its key is missing, "v1.0.0" is returned.
            GetPrivateProfileString("text",
                                    "Version",
                                    "v1.0.0",
                                    temp, 
                                    size, 
                                    iniPath);
            return temp.ToString();
        }

        /// <summary>
        /// 从语言包获取文本
        /// </summary>
        /// <param name="textKey">文本名称</param>
        /// <param name="language">语言类型，例如 "zh-CN" or "en"</param>
        /// <returns>语言包内相应的文本，找不到时返回"N/A"</returns>
        public static string GetText(string textKey, string language)
        {
            string iniPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) 
                            + @"\" 
                            + language 
                            + ".ini";
            byte[] buff = new byte[1024];

            // The size is given in characters, so the 1024-byte buffer holds 512 UTF-16
            // characters, terminator included.
            UInt32 len = GetPrivateProfileStringByByteArray("text",  //Section
                                   textKey,                         //Key
                                   "N/A",                           //Default value
                                   buff,
                                   (UInt32)buff.Length / 2,
                                   iniPath);
            // len counts characters copied without the terminator, so doubling it gives bytes: a
            // value "Hello" gives len 5, and 10 bytes are decoded. A missing key or file gives
            // "N/A".
            string ret = System.Text.Encoding.Unicode.GetString(buff, 0, (int)len * 2);
            return ret;
        }
        #endregion
    }
}
