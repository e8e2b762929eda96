using System.Collections.Generic;
using System.Data.Common;
using Microsoft.Data.SqlClient;
using BrilaTro.ERPWMS.Entity;

namespace BrilaTro.ERPWMS.SQL
{
    /// <summary>
    /// Takes a batch of supplier update entities in a single call.
    /// </summary>
    public class UpdateVendorInfo
    {
        /// <summary>
        /// 更新供应商信息
        /// </summary>
        /// <param name="list">供应商信息</param>
        /// <returns></returns>
        public static Result Update(List<UpdateVendorEntity> list)
        {
            // Callers get a null Result back, so any caller must check for null before reading it.
            return null;
        }
    }
}
