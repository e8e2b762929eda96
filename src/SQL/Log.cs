/*
 * Appends timestamped lines to named text files in a Log folder under the application's base
 * directory. Each call creates the folder if it is missing and adds one line stamped yyyy-MM-dd
 * HH:mm:ss.
 */
using System;
using System.IO;

namespace BrilaTro.ERPWMS.SQL
{
    public class Log
    {
        /// <summary>
        /// 写入文本：在程序目录的Log文件夹中的txtName后追加一行时间和内容
        /// </summary>
        /// <param name="input"></param>
        /// <param name="txtName"></param>
        public static void WriteLogFile(string input, string txtName)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            Directory.CreateDirectory(folder);
            File.AppendAllText(Path.Combine(folder, txtName), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + input + Environment.NewLine);
        }
    }
}
