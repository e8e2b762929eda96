using Microsoft.Data.SqlClient;
using BrilaTro.ERPWMS.Entity;

namespace BrilaTro.ERPWMS.SQL
{
    /// <summary>
    /// The query is driven by an InventoryCondition passed in by the caller.
    /// </summary>
    public class GetInventoryInfo
    {
        /// <summary>
        /// 获取存货档案
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        public static Result Get(InventoryCondition condition)
        {
            // Callers get a null Result back, so any caller must check for null before reading it.
            return null;
        }
    }
}
