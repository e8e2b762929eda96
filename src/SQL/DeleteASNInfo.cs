using System.Collections.Generic;
using Microsoft.Data.SqlClient;
using BrilaTro.ERPWMS.Entity;

namespace BrilaTro.ERPWMS.SQL
{
    /// <summary>
    /// The method is named Create although the class and its summary describe deleting notices.
    /// </summary>
    public class DeleteASNInfo
    {
        /// <summary>
        /// 删除发货单
        /// </summary>
        /// <param name="entityList"></param>
        /// <returns></returns>
        public static Result Create(List<DeleteASNInfoEntity> entityList)
        {
            // Callers get a null Result back, so any caller must check for null before reading it.
            return null;
        }
    }
}
