using System.Collections.Generic;
using Microsoft.Data.SqlClient;
using BrilaTro.ERPWMS.Entity;

namespace BrilaTro.ERPWMS.SQL
{
    /// <summary>
    /// Static entry point that takes a batch of shipment notices with their detail lines under each
    /// header.
    /// </summary>
    public class CreateOrDeleteASNInfo
    {
        /// <summary>
        /// 创建或删除发货单信息
        /// </summary>
        /// <param name="entityList">发货单信息</param>
        /// <returns></returns>
        public static Result Create(List<CreateASNEntity> entityList)
        {
            // Callers get a null Result back, so any caller must check for null before reading it.
            return null;
        }
    }
}
