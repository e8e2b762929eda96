using System.Collections.Generic;
using Microsoft.Data.SqlClient;
using BrilaTro.ERPWMS.Entity;

namespace BrilaTro.ERPWMS.SQL
{
    /// <summary>
    /// Static entry point for a batch of stock lots; each item carries its own WorkPoint.
    /// </summary>
    public class CreateOrDeleteInventoryLot
    {
        /// <summary>
        /// 创建或删除现存量
        /// </summary>
        /// <param name="entityList">访问参数</param>
        /// <returns>JSON</returns>
        public static Result Create(List<CreateInventoryLotEntity> entityList)
        {
            // Callers get a null Result back, so any caller must check for null before reading it.
            return null;
        }
    }
}
