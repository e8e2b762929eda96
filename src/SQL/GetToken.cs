/*
 * Issues and checks access keys. Get asks LANTAVIAHelper.GetAuthkey for a token; when the result's
 * Code is not 0, it logs the message and returns null. Check signs the first ERP row's AppKey
 * joined with the given Type, using that row's AppSecret through DoSign, and compares the result
 * with the key.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Data.SqlClient;
using BrilaTro.ERPWMS.Entity;

namespace BrilaTro.ERPWMS.SQL
{
    public class GetToken
    {
        /// <summary>
        /// 获取token
        /// </summary>
        /// <param name="infos"></param>
        /// <returns></returns>
        public string Get(LANTAVIALogin infos)
        {
            TokenResult result = LANTAVIAHelper.GetAuthkey(infos.Secret, infos.LoginID, infos.Type);
            if (result.Code != 0)
            {
                Log.WriteLogFile(result.Message, "GetToken.txt");
                return null;
            }
            return result.Token;
        }

        /// <summary>
        /// 检查登录信息
        /// </summary>
        /// <param name="Authkey"></param>
        /// <param name="Type"></param>
        /// <returns></returns>
        public bool Check(string Authkey,string Type)
        {
            DataTable kserpData = LANTAVIAHelper.GetERPData();
            // With no ERP row, no key can match, so the check fails.
            if (kserpData == null || kserpData.Rows.Count == 0) return false;
            DataRow row = kserpData.Rows[0];
            // For AppKey k and Type V the signed text is k|V. The comparison is exact, so the key
            // must be the same uppercase hex.
            return Authkey == DoSign(row["AppKey"] + "|" + Type, row["AppSecret"].ToString());
        }

        /// <summary>
        /// 加密处理：以key签名content（HMAC-SHA256），返回十六进制文本
        /// </summary>
        /// <param name="content"></param>
        /// <param name="key"></param>
        /// <param name="charset"></param>
        /// <returns></returns>
        public static string DoSign(string content, string key, string charset = "UTF-8")
        {
            Encoding encoding = Encoding.GetEncoding(charset);
            using (HMACSHA256 hmac = new HMACSHA256(encoding.GetBytes(key)))
            {
                // Convert.ToHexString yields uppercase hex, 64 characters for the 32-byte SHA-256
                // digest.
                return Convert.ToHexString(hmac.ComputeHash(encoding.GetBytes(content)));
            }
        }

        public class LANTAVIALogin
        {
            public string Secret = "";
            public string LoginID = "";
            public string Type = "V";
        }
    }
}
