using System.Collections.Generic;
using Microsoft.Data.SqlClient;
using BrilaTro.ERPWMS.Entity;

namespace BrilaTro.ERPWMS.SQL
{
    /// <summary>
    /// Each entry names the lot by LotNo together with its WorkPoint.
    /// </summary>
    public class DeleteInventoryLot
    {
        /// <summary>
        /// 删除现存量
        /// </summary>
        /// <param name="entityList">访问参数</param>
        /// <returns>JSON</returns>
        public static Result Delete(List<DeleteInventoryEntity> entityList)
        {
            // Callers get a null Result back, so any caller must check for null before reading it.
            return null;
        }
    }
    }
