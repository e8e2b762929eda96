using Microsoft.Data.SqlClient;
using BrilaTro.ERPWMS.Entity;

namespace BrilaTro.ERPWMS.SQL
{
    /// <summary>
    /// The query is driven by a GetPurchaseReturnCondition passed in by the caller.
    /// </summary>
    public class GetPurchaseReturnInfo
    {
        /// <summary>
        /// 获取采购退库单
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        public static Result Get(GetPurchaseReturnCondition condition)
        {
            // Callers get a null Result back, so any caller must check for null before reading it.
            return null;
        }
    }
}
