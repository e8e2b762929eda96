using System;
using System.Security.Cryptography;
using Microsoft.Data.SqlClient;

namespace BrilaTro.ERPWMS.SQL
{
    /// <summary>
    /// Get and Check are instance methods, so callers need an object; only DoSign is static.
    /// </summary>
    public class GetToken
    {
        /// <summary>
        /// 获取token
        /// </summary>
        /// <param name="infos"></param>
        /// <returns></returns>
        public string Get(LANTAVIALogin infos)
        {
            // The token comes back as null, so callers must not assume a usable string.
            return null;
        }

        /// <summary>
        /// 检查登录信息
        /// </summary>
        /// <param name="Authkey"></param>
        /// <param name="Type"></param>
        /// <returns></returns>
        public bool Check(string Authkey,string Type)
        {
            // This always returns false, so every login check currently fails.
            return false;
        }

        /// <summary>
        /// 加密处理
        /// </summary>
        /// <param name="content"></param>
        /// <param name="key"></param>
        /// <param name="charset"></param>
        /// <returns></returns>
        public static string DoSign(string content, string key, string charset = "UTF-8")
        {
            // Callers get null back whatever content, key or charset they pass.
            return null;
        }

        /// <summary>
        /// Nested login payload; its fields start as empty strings rather than null.
        /// </summary>
        public class LANTAVIALogin
        {
            public string Secret = "";
            public string LoginID = "";
            /// <summary>
            /// Type defaults to "V" whenever the caller leaves it unset.
            /// </summary>
            public string Type = "V";
        }
    }
}
