using System.Collections.Generic;
using System.Data.Common;
using Microsoft.Data.SqlClient;
using BrilaTro.ERPWMS.Entity;

namespace BrilaTro.ERPWMS.SQL
{
    /// <summary>
    /// Takes a batch of supplier headers, each of which may carry a list of bank accounts.
    /// </summary>
    public class CreateVendorInfo
    {
        /// <summary>
        /// 创建供应商信息
        /// </summary>
        /// <param name="entitylist">供应商信息</param>
        /// <returns></returns>
        public static Result Create(List<CreateVendorEntity> entitylist)
        {
            // Callers get a null Result back, so any caller must check for null before reading it.
            return null;
        }
    }
}
