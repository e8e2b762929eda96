namespace BrilaTro.ERPWMS.SQL
{
    /// <summary>
    /// Static helper, so it can be called without creating a logger instance.
    /// </summary>
    public class Log
    {
        /// <summary>
        /// 写入文本
        /// </summary>
        /// <param name="input"></param>
        /// <param name="txtName"></param>
        public static void WriteLogFile(string input, string txtName)
        {
        }
    }
}
